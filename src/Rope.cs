/*
 * Handles the rope prop. PlayAction passes ShowXiangPi to ConstainIdRepeat for id 106, Action
 * responds to direct clicks, and ActionS13 plays the RopeNo pull sequence. ShowXiangPi and Action
 * only act while TiZi is active, the object Windows.ShowTiZi opens. Action swaps bgWindows for
 * bgWindows2, which Windows.ActionS6 checks to pick its outcome.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class Rope : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdRepeat(106, ShowXiangPi);
    }
    private void ShowXiangPi()
    {
        // Unlike the click handlers, this method has no isGameStart check. Input is locked for the
        // animation, restored at its end, and then the rope object is deactivated.
        if (GetObj("TiZi").activeSelf)
        {
            TakeAway();
            Singleton<UIGameManager>.Instance.isGameStart = false;
            CloseObj("XiaoHuang");
            OpenObj("XiaoHuangTakeXiang");
            StartDelety(1f, () =>
            {
                CloseImage(GetObj("Rope"));
                CloseObj("XiaoHuangTakeXiang");
                OpenObj("XiaoHuang");
                Singleton<UIGameManager>.Instance.isGameStart = true;
                this.gameObject.SetActive(false);
            });
        }
    }
    public void Action()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        if (GetObj("TiZi").activeSelf)
        {
            Singleton<UIGameManager>.Instance.isGameStart = false;
            CloseObj("XiaoHuang");
            OpenObj("XiaoHuangTake");
            StartDelety(1, () =>
            {
                CloseImage(GetObj("Rope"));
                // Windows.ActionS6 reads this background swap later. Once bgWindows2 is active and
                // the Rope CanvasGroup alpha is 0, opening the window there takes the GameOver
                // branch instead of GameCompelete.
                CloseObj("bgWindows");
                CloseObj("Tree");
                OpenObj("bgWindows2");
                CloseObj("XiaoHuangTake");
                OpenObj("XiaoHuang");
                Singleton<UIGameManager>.Instance.isGameStart = true;
            });
        }
    }
    public void ActionS13()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        Singleton<UIGameManager>.Instance.isGameStart = false;
        // Vector3 is a struct, so temp keeps the start position while the tween moves RopeNo. The
        // second tween returns it there: the pull takes 1 second out and 0.5 back.
        var temp = GetObj("RopeNo").transform.position;
        GetObj("RopeNo").transform.DOMove(GetObj("RopeNoEnd").transform.position, 1).OnComplete(() =>
          {
              GetObj("RopeNo").transform.DOMove(temp, 0.5f).OnComplete(() =>
               {
                   if (Singleton<SoundManager>.Instance != null)
                   {
                       Singleton<SoundManager>.Instance.PlayEffect(SoundType.ChongMaTong);
                   }
                   //水箱
                   OpenObj("Water");
                   StartDelety(1, () =>
                   {
                       GetComponent<Image>().enabled = false;
                       //漩涡
                       OpenObj("XuanWo");
                       OpenObj("Key");
                       CloseObj("XiaoBai");
                       // With RopeNo3 inactive the click ends in GameOver after the delay.
                       // Otherwise the outcome depends on which XiaoHuang variant is active.
                       if (!GetObj("RopeNo3").activeSelf)
                       {
                           //游戏失败
                           CloseObj("XiaoHuang");
                           CloseObj("XiaoHuangPao");
                           StartDelety(2, () =>
                           {
                               GameOver("抽水马桶");
                           });
                       }
                       else
                       {
                           CloseObj("XiaoHuangChong");
                           CloseObj("XiaoHuangChong2");
                           CloseObj("XiaoHuangChong3");
                           if (GetObj("RopeNo3").activeSelf)
                           {
                               // These two checks are independent ifs. An active XiaoHuang ends in
                               // GameOver, and an active XiaoHuangPao only sets isGameStart back
                               // after a StartDelety of 3.
                               if (GetObj("XiaoHuang").activeSelf)
                               {
                                   CloseObj("XiaoHuang");
                                   OpenObj("XiaoHuangDie");
                                   StartDelety(1, () =>
                                   {
                                       GameOver("窒息");
                                   });
                               }
                               if (GetObj("XiaoHuangPao").activeSelf)
                               {
                                   StartDelety(3, () =>
                                   {
                                       Singleton<UIGameManager>.Instance.isGameStart = true;
                                   });
                               }
                           }
                       }
                       // This cleanup is scheduled on every path above: XuanWo closes after one
                       // delay and Water after a further delay of 2.
                       StartDelety(1, () =>
                       {
                           CloseObj("XuanWo");
                           StartDelety(2, () =>
                           {
                               CloseObj("Water");
                           });
                       });
                   });
               });
          });
    }
}
