/*
 * Fish-tank prop with two entry points: ShowYuWang, passed to ConstainIdRepeat, and the tap
 * Action. Both branch on whether XiaoHuang or XiaoHuangDianBird is active. With XiaoHuang active
 * each plays its own shock ending with a sound. With XiaoHuangDianBird active, the state
 * XiaoHuang's bird sequence leaves, each moves Key into ItemPack.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 鱼缸
/// </summary>
public class YuGang : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();

        //弹鱼网出现,注意这里是多次执行直到通关条件不成立，特殊情况
        ConstainIdRepeat(126, ShowYuWang);
    }

    private void ShowYuWang(){
        // This path does not check isGameStart but clears it, and calls TakeAway before animating.
        if(GetObj("XiaoHuang").activeSelf){
            UIGameManager.Instance.isGameStart = false;
            TakeAway();
            CloseObj("XiaoHuang");
            FadeOpen(GetObj("XiaoHuangBack"),()=>{
                StartDelety(1f, () =>
                {
                    CloseObj("XiaoHuangBack");
                    CloseObj("PiKaQiu");
                    OpenObj("PiKaQiuDian");
                    OpenObj("XiaoHuangDian");
                    // The sound is skipped when no SoundManager instance exists, so the ending
                    // still runs without one.
                    if(SoundManager.Instance != null)
                        SoundManager.Instance.PlayEffect(SoundType.JiCanJiao);
                    GameOver("导电啦");
                }); 
            },1);

        }else if(GetObj("XiaoHuangDianBird").activeSelf){
            //可以看到钥匙->取走
            if(!GetObj("Key").activeSelf)
                return;
            TakeAway();
            ItemPack.Instance.PutIn(GetObj("Key").GetComponent<Prop>());
            CloseObj("Key");
        }
    }

    /// <summary>
    /// Unlike ShowYuWang this requires isGameStart, never clears it, calls no TakeAway, and uses
    /// XiaoHuangBack4, PiKaQiuDian2 and XiaoHuangDian3 for its ending.
    /// </summary>
    public void Action()
    {
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }

        if(GetObj("XiaoHuang").activeSelf){

            CloseObj("XiaoHuang");
            FadeOpen(GetObj("XiaoHuangBack4"),()=>{
                StartDelety(1f, () =>
                {
                    CloseObj("PiKaQiu");
                    OpenObj("PiKaQiuDian2");
                    CloseObj("XiaoHuangBack4");
                    OpenObj("XiaoHuangDian3");
                    if(SoundManager.Instance != null)
                        SoundManager.Instance.PlayEffect(SoundType.JiCanJiao);
                    GameOver("皮~卡~丘！");
                });
            },1);

        }else if(GetObj("XiaoHuangDianBird").activeSelf){
            //触电后在把鸟赶走->进行通关
            if(GetObj("Key").activeSelf){
                ItemPack.Instance.PutIn(GetObj("Key").GetComponent<Prop>());
                CloseObj("Key");
            }
        }
    }



}
