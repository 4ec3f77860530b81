/*
 * Character prop. The item id passed to ConstainIdOnce swaps XiaoHuang for bird frames for 0.5 s
 * and leaves XiaoHuangDianBird active, which is the state YuGang branches on. ActionS13 takes the
 * rope while RopeNo3 is active and turns on the left and right buttons.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 小黄
/// </summary>
public class XiaoHuang : BaseProp {

    public override void PlayAction()
    {
        base.PlayAction();
        //小黄飞走
        ConstainIdOnce(129, () => {
            UIGameManager.Instance.isGameStart = false;
            // The image is hidden through the 0.5 s frame and restored before XiaoHuang itself is
            // closed, so the object is deactivated with its image enabled.
            CloseImage(GetObj("XiaoHuang"));
            OpenObj("XiaoHuangDianBirdBai");
            StartDelety(0.5f, () =>
            {
                UIGameManager.Instance.isGameStart = true;
                CloseObj("XiaoHuangDianBirdBai");
                OpenObj("XiaoHuangDianBird");
                OpenImage(GetObj("XiaoHuang")); 
                CloseObj("XiaoHuang");

            });
        });
    }
    
    public void ActionS13(){
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }

        // Acts only while RopeNo3 is active; closing it is what lets Hole.Action go ahead.
        if(!GetObj("RopeNo3").activeSelf){
            return;
        }
        
        ItemPack.Instance.PutIn(GetObj("Rope").GetComponent<Prop>());
        CloseObj("RopeNo3");
        UIGameManager.Instance.rightBtn.SetActive(true);
        UIGameManager.Instance.leftBtn.SetActive(true);
    }
}
