/*
 * Mirror prop: for the item id passed to ConstainIdOnce it plays the ghost ending when Black is
 * active and otherwise reveals Key and Key2.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 镜子
/// </summary>
public class JingZi : BaseProp {

    public override void PlayAction()
    {
        base.PlayAction();
        //经过180程度显示幽灵
        ConstainIdOnce(101, ShowJing);
    }

    public void ShowJing()
    {
        // The active state of Black picks the branch; the ending path returns early, so Key and
        // Key2 stay hidden when it plays.
        if (GetObj("Black").activeSelf)
        {
            //经过180度
            UIGameManager.Instance.isGameStart = false;
            CloseObj("XiaoHuang");
            FadeOpen(GetObj("XiaoHuangBack3"),()=>{
                // Nested inside the first fade, so YouLing2 fades in only after XiaoHuangBack3 has
                // finished.
                FadeOpen("YouLing2", () => {
                    StartDelety(1f, () =>
                    {
                        CloseObj("XiaoHuangBack3");
                        OpenObj("XiaoHuangCry3");
                        GameOver("幽灵");
                    });
                },1);
            },1);
            return;
        }
        OpenObj("Key");
        OpenObj("Key2");
    }

}
