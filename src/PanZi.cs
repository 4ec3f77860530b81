/*
 * Clicking hides this Image, drops PanZi3 onto PanZi3Down and swaps in PanZiSui with a sound
 * effect. A delayed follow-up then changes the background, swaps DoorClose for DoorOpen and ends
 * in GameOver, but only while UIGameManager.scene.num is below 1.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class PanZi : BaseProp
{

    public void Action()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        GetComponent<Image>().enabled = false;
        OpenObj("PanZi2");
        OpenObj("PanZi3");
        // DOLocalMove uses PanZi3Down's local position, so the two objects must share a parent for
        // PanZi3 to land on it. Ease.InExpo makes the 1 second fall accelerate.
        GetObj("PanZi3").transform.DOLocalMove(GetObj("PanZi3Down").transform.localPosition, 1).SetEase(Ease.InExpo).OnComplete(() =>
        {
            if (Singleton<SoundManager>.Instance != null)
            {
                Singleton<SoundManager>.Instance.PlayEffect(SoundType.PanZiSui);
            }
            CloseObj("PanZi3");
            OpenObj("PanZiSui");
            GetComponent<Image>().enabled = false;
            StartDelety(5, () =>
            {
                // Input stays unlocked during this wait. With scene.num 0 the sequence runs; with
                // 1 or more the callback returns and nothing further happens.
                if (Singleton<UIGameManager>.Instance.scene.num >= 1)
                    return;
                Singleton<UIGameManager>.Instance.ChangeBgPosition(2);
                StartDelety(0.2f, () =>
                {
                    Singleton<UIGameManager>.Instance.isGameStart = false;
                    CloseObj("DoorClose");
                    OpenObj("DoorOpen");
                    OpenObj("XiaoBai");
                    StartDelety(1, () =>
                    {
                        CloseObj("XiaoHuang");
                        OpenObj("XiaoHuangCry");
                        GameOver();
                    });
                });
            });
        }
              );
    }
}
