/*
 * Reacts to ids that reach the ground prop. Id 103 plays the PanZiSui break and disables this
 * Image, then ends in GameOver unless UIGameManager's scene.num is 1 or more by then. Id 105 plays
 * a TiZi sequence for whichever of XiaoHuang or DaHuang is active, and each of those sequences
 * ends in GameOver.
 */
using UnityEngine;

public class Ground : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();

        ConstainIdOnce(103, ShowBreakPanZi);

        ConstainIdOnce(105, ShowTiZi);
    }

    void ShowBreakPanZi(){
        // SoundManager can be absent, so the effect is skipped rather than dereferencing null.
        if(Singleton<SoundManager>.Instance != null)
            Singleton<SoundManager>.Instance.PlayEffect(SoundType.PanZiSui);
        OpenObj("PanZiSui");
        GetComponent<UnityEngine.UI.Image>().enabled = false;
        StartDelety(5f, ()=>{
            // The check runs only after the 5f wait, so a scene.num of 1 or more reached during
            // that wait cancels the losing sequence; at 0 it goes ahead.
            if(Singleton<UIGameManager>.Instance.scene.num >= 1)
                return;
            Singleton<UIGameManager>.Instance.ChangeBgPosition(2);
            StartDelety(0.2f, ()=>{
                Singleton<UIGameManager>.Instance.isGameStart = false;
                CloseObj("DoorClose");
                OpenObj("DoorOpen");
                OpenObj("XiaoBai");
                StartDelety(1f, ()=>{
                    CloseObj("XiaoHuang");
                    OpenObj("XiaoHuangCry");
                    GameOver();
                });
            });
        });
    }

    void ShowTiZi(){
        if(GetObj("XiaoHuang").activeSelf){
            CloseObj("XiaoHuang");
            FadeOpen(GetObj("XiaoHuangTakeTi"));
            StartDelety(0.5f, ()=>{
                CloseObj("XiaoBai");
                OpenObj("XiaoBaiTakeDao");
                StartDelety(1f, ()=>{
                    CloseObj("XiaoHuangTakeTi");
                    OpenObj("XiaoHuangCry");
                    GameOver("飘香四溢");
                });
            });
        }
        // This check is independent of the XiaoHuang one above, so if both characters are active,
        // both sequences start.
        if(GetObj("DaHuang").activeSelf){
            CloseObj("DaHuang");
            FadeOpen("TiZi");
            FadeOpen(GetObj("DaHuang1"), ()=>{
                StartDelety(0.5f, ()=>{
                    CloseObj("XiaoBai");
                    OpenObj("XiaoBaiTakeDao");
                    StartDelety(1f, ()=>{
                        CloseObj("DaHuang1");
                        OpenObj("DaHuangCry");
                        GameOver("飘香四溢");
                    });
                });
            });
        }
    }
}
