/*
 * Drives the TaiGu prop. PlayAction answers id 156 through ConstainIdOver with the ShowDanGong
 * losing sequence, and answers id 157 once by opening TaiGuSha and moving this prop into ItemPack.
 * Action, gated on isGameStart, plays a separate losing sequence.
 */
using UnityEngine;

public class TaiGu : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();

        ConstainIdOver(156, ShowDanGong);

        ConstainIdOnce(157, () =>{
            OpenObj("TaiGuSha");
            // The object is deactivated right after PutIn, so the prop leaves the scene once it is
            // in ItemPack.
            Singleton<ItemPack>.Instance.PutIn(gameObject.GetComponent<Prop>());
            gameObject.SetActive(false);
        });
    }

    private void ShowDanGong()
    {
        // ShowDanGong does not clear isGameStart, so other gated handlers stay usable during its
        // two 0.5f steps.
        CloseObj("XiaoHuang");
        OpenObj("XiaoHuangTakeDan");
        OpenObj("Stone2");
        StartDelety(0.5f, () => {
            GetComponent<UnityEngine.UI.Image>().enabled = false;
            OpenObj("TaiGuTake");
            StartDelety(0.5f, () =>{
                CloseObj("XiaoHuangTakeDan");
                OpenObj("XiaoHuangCry2");
                GameOver("全垒打");
            });
        });
    }

    public void Action(){
        if(!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        Singleton<UIGameManager>.Instance.isGameStart = false;
        CloseObj("XiaoHuang");
        FadeOpen(GetObj("XiaoHuangBack"), ()=>{
            StartDelety(0.5f, ()=>{
                GetComponent<UnityEngine.UI.Image>().enabled = false;
                OpenObj("TaiGuTake");
                StartDelety(1f, ()=>{
                    CloseObj("TaiGuTake");
                    CloseObj("XiaoHuangBack");
                    OpenObj("XiaoHuang2");
                    OpenObj("TaiGuTake2");
                    GameOver("鼓锯鸡");
                });
            });
        });
    }
}
