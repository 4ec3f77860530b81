using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class PanZi : BaseProp
{

    public void Action()
    {
        if (!Singleton1<UIGameManager>.Instance.isGameStart)
            return;
        GetComponent<Image>().enabled = false;
        OpenObj("PanZi2");
        OpenObj("PanZi3");
        GetObj("PanZi3").transform.DOLocalMove(GetObj("PanZi3Down").transform.localPosition, 1).SetEase(Ease.InExpo).OnComplete(() =>
        {
            if (Singleton1<SoundManager>.Instance != null)
            {
                Singleton1<SoundManager>.Instance.PlayEffect(SoundType.PanZiSui);
            }
            CloseObj("PanZi3");
            OpenObj("PanZiSui");
            GetComponent<Image>().enabled = false;
            StartDelety(5, () =>
            {
                if (Singleton1<UIGameManager>.Instance.scene.num >= 1)
                    return;
                Singleton1<UIGameManager>.Instance.ChangeBgPosition(2);
                StartDelety(0.2f, () =>
                {
                    Singleton1<UIGameManager>.Instance.isGameStart = false;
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
