/*
 * Reacts to trigger id 109: PlayAction passes ShowGangGuan to ConstainIdOnce, and ShowGangGuan
 * picks one of two animations by whether FengShanStop is active. Both lock input through
 * UIGameManager.isGameStart while they play; only the FengShanStop path sets it back, stores this
 * Prop in ItemPack and deactivates this object.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class FengShan : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();
        //启动机关3——杠杆
        ConstainIdOnce(109, ShowGangGuan);
    }
    private void ShowGangGuan()
    {
        // With FengShanStop active the prop is picked up; otherwise the XiaoHuangZhuan animation
        // ends in GameOver and isGameStart stays false.
        if (GetObj("FengShanStop").activeSelf)
        {
            Singleton<UIGameManager>.Instance.isGameStart = false;
            CloseObj("XiaoHuang");
            OpenObj("XiaoHuangJu");
            StartDelety(1, () =>
             {
                 CloseObj("XiaoHuangJu");
                 OpenObj("XiaoHuang");
                 Singleton<UIGameManager>.Instance.isGameStart = true;
                 Singleton<ItemPack>.Instance.PutIn(GetComponent<Prop>());
                 CloseImageRaycast(GetObj("BtnOffArea"));
                 CloseObj("FengShanStop");
                 CloseObj("Top");
                 OpenObj("DIanXian");
                 this.gameObject.SetActive(false);

             });
        }
        else
        {
            Singleton<UIGameManager>.Instance.isGameStart = false;
            CloseObj("XiaoHuang");
            OpenObj("XiaoHuangJu");
            StartDelety(0.5f, () =>
               {
                   CloseObj("XiaoHuangJu");
                   OpenObj("XiaoHuangZhuan");
                   GameOver("螺旋鸡");
               });
        }
    }
}
