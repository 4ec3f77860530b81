/*
 * Holds three click handlers for the Key prop, and each ignores clicks while
 * UIGameManager.isGameStart is false. Action and ActionS9 choose between a GameOver animation and
 * a pickup by checking which scene objects are active, and a pickup hands this Prop to ItemPack.
 * Input is locked before each multi-step animation and set back to true only at the end of
 * Action's DaHuang chain, so the GameOver paths leave it false.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class Key : BaseProp
{

    public void Action()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        Singleton<UIGameManager>.Instance.isGameStart = false;
        // XiaoHuang is checked before DaHuang, so if both are active the GameOver path is taken.
        if (GetObj("XiaoHuang").activeSelf)
        {
            CloseObj("XiaoHuang");
            FadeOpen(GetObj("XiaoHuangBack"), () =>
            {
                StartDelety(0.5f, () =>
                {
                    CloseObj("XiaoBai");
                    OpenObj("XiaoBaiTakeDao");
                    StartDelety(1, () =>
                    {
                        CloseObj("XiaoHuangBack");
                        OpenObj("XiaoHuangCry2");
                        GameOver("飘香四溢");
                    });
                });
            });
        }
        else if (GetObj("DaHuang").activeSelf)
        {
            CloseObj("DaHuang");
            FadeOpen(GetObj("DaHuang1"), () =>
            {
                StartDelety(0.5f, () =>
                {
                    CloseObj("DaHuang1");
                    OpenObj("DaHuang2");
                    StartDelety(0.5f, () =>
                    {
                        OpenObj("HuChou");
                        // Shakes XiaoBai around z only: strength 3, vibrato 10, randomness 90,
                        // fading out over 1 second after a 0.2 second delay. The rest of the
                        // pickup waits for this tween's OnComplete.
                        GetObj("XiaoBai").transform.DOShakeRotation(1, new Vector3(0, 0, 3), 10, 90, true).SetDelay(0.2f).OnComplete(() =>
                        {
                            CloseObj("XiaoBai");
                            if (Singleton<SoundManager>.Instance != null)
                            {
                                Singleton<SoundManager>.Instance.PlayEffect(SoundType.ChuShiSuai);
                            }
                            OpenObj("XiaoBaiDao");
                            // The Prop goes into ItemPack and CloseImage is applied to the Key
                            // object, but this GameObject is not deactivated on this path.
                            Singleton<ItemPack>.Instance.PutIn(GetComponent<Prop>());
                            CloseImage(GetObj("Key"));
                            CloseObj("DaHuang2");
                            FadeOpen(GetObj("DaHuang"), () =>
                            {
                                StartDelety(0.5f, () =>
                                {
                                    CloseObj("DaHuang");
                                    OpenObj("XiaoHuang");
                                    // This is the only place in this file that hands input back.
                                    Singleton<UIGameManager>.Instance.isGameStart = true;
                                });
                            });
                        });
                    });
                });
            });
        }
    }
    public void ActionS9()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        // With Black active the click ends in GameOver; otherwise the key is stored and
        // deactivated at once, so input is never locked on that path.
        if (GetObj("Black").activeSelf)
        {
            Singleton<UIGameManager>.Instance.isGameStart = false;
            CloseObj("XiaoHuang");
            OpenObj("XiaoHuangBack3");
            StartDelety(1, () =>
            {
                CloseObj("XiaoHuangBack3");
                OpenObj("XiaoHuangBack4");
                StartDelety(2, () =>
                {
                    CloseObj("XiaoHuangBack4");
                    GameOver("黑洞呀");
                });
            });
        }
        else
        {
            Singleton<ItemPack>.Instance.PutIn(GetComponent<Prop>());
            this.gameObject.SetActive(false);
        }
    }

    public void ActionS25()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        // This is the same immediate pickup as ActionS9, followed by Tutorial.Next once the Prop
        // is stored.
        Singleton<ItemPack>.Instance.PutIn(GetComponent<Prop>());
        this.gameObject.SetActive(false);
        Singleton<Tutorial>.Instance.Next();
    }
}
