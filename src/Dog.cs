/*
 * Runs the dog prop's cutscenes: one tapped Action and three sequences started by item ids, each
 * built from nested StartDelety callbacks that switch named scene objects on and off. Action,
 * ShowMuGun and ShowGangGuan always finish in GameOver with the same title. ShowJingLing first
 * slides Key to KeyEnd, marks it PICK and sets isGameStart true. It reaches that same GameOver
 * only later, either at once or after a leftBtn click. UIGameManager.Instance.isGameStart is the
 * shared input flag: Action refuses to start while it is false and clears it for its whole chain.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 狗子
/// </summary>
public class Dog : BaseProp {

    /// <summary>
    /// Base behaviour runs first, then three item ids are handed to ConstainIdOver, each paired
    /// with the sequence it starts.
    /// </summary>
    public override void PlayAction()
    {
        base.PlayAction();

        //弃置金陵球吓走小狗
        ConstainIdOver(130, ShowMuGun);
        ConstainIdOver(109, ShowGangGuan);
        ConstainIdOver(133, ShowJingLing);
    }

    /// <summary>
    /// A tap while isGameStart is false is ignored, so it cannot overlap a running sequence; this
    /// chain clears the flag and never sets it back before GameOver.
    /// </summary>
    public void Action()
    {
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }
        UIGameManager.Instance.isGameStart = false;
        CloseObj("XiaoHuang");
        // Everything after the swap waits for FadeOpen's callback, so the delays count from the
        // end of the fade: 1 s, then three 0.5 s steps, so GameOver comes 2.5 s after the fade.
        FadeOpen(GetObj("XiaoHuang2"),()=> {
            StartDelety(1f, () => {
                CloseObj("XiaoHuang2");
                OpenObj("XiaoHuangCry");
                StartDelety(0.5f, () => {
                    // The prop's own Image is hidden while the Dog2 and Dog3 frames stand in for
                    // it, and re-enabled just before GameOver; dropping either line leaves the dog
                    // missing or drawn twice.
                    GetComponent<Image>().enabled = false;
                    OpenObj("Dog2");
                    StartDelety(0.5f, () => {
                        CloseObj("Dog2");
                        // Key is swapped for Key2 only for the Dog3 frame and swapped back in the
                        // last step, so Key is active again when the game ends.
                        CloseObj("Key");
                        OpenObj("Key2");
                        OpenObj("Dog3");
                        StartDelety(0.5f, () => {
                            CloseObj("Dog3");
                            CloseObj("XiaoHuangCry");
                            CloseObj("Key2");
                            OpenObj("Key");
                            GetComponent<Image>().enabled = true;
                            GameOver("生态链");
                        });
                    });
                });
            });
        },1);
    }

    /// <summary>
    /// Same frame pattern as Action but starting from XiaoHuang3, with Gun2 shown after 1 s. It has
    /// no isGameStart guard and does not clear the flag. Timeline: 1 s + 0.5 s + 0.5 s, so GameOver
    /// comes 2 s after the call.
    /// </summary>
    public void ShowMuGun()
    {
        CloseObj("XiaoHuang");
        OpenObj("XiaoHuang3");
        GetComponent<Image>().enabled = false;
        OpenObj("Dog2");
        StartDelety(1f,()=> {
            OpenObj("Gun2");
            CloseObj("XiaoHuang3");
            OpenObj("XiaoHuangCry");
            StartDelety(0.5f, () => {
                CloseObj("Gun2");
                CloseObj("Dog2");
                CloseObj("Key");
                OpenObj("Key2");
                OpenObj("Dog3");
                StartDelety(0.5f, () => {
                    CloseObj("XiaoHuangCry");
                    CloseObj("Dog3");
                    CloseObj("Key2");
                    OpenObj("Key");
                    GetComponent<Image>().enabled = true;
                    GameOver("生态链");
                });
            });
        });
    }

    /// <summary>
    /// Step-for-step copy of ShowMuGun using XiaoHuang4 and GangGuan; a timing change made in one
    /// copy is not reflected in the other.
    /// </summary>
    public void ShowGangGuan()
    {
        CloseObj("XiaoHuang");
        OpenObj("XiaoHuang4");
        GetComponent<Image>().enabled = false;
        OpenObj("Dog2");
        StartDelety(1f, () => {
            OpenObj("GangGuan");
            CloseObj("XiaoHuang4");
            OpenObj("XiaoHuangCry");
            StartDelety(0.5f, () => {
                CloseObj("GangGuan");
                CloseObj("Dog2");
                CloseObj("Key");
                OpenObj("Key2");
                OpenObj("Dog3");
                StartDelety(0.5f, () => {
                    CloseObj("XiaoHuangCry");
                    CloseObj("Dog3");
                    CloseObj("Key2");
                    OpenObj("Key");
                    GetComponent<Image>().enabled = true;
                    GameOver("生态链");
                });
            });
        });
    }

    ///应对两种情况
    //1 小黄寻求狗子帮助
    //2 小黄被狗子吓走
    private void ShowJingLing()
    {
        // Timeline: JingLingQiu, then JingLingQiu2 after 1 s, then DogRed after another 1 s, then
        // at 3 s the key slide and the shake start together.
        OpenObj("JingLingQiu");
        StartDelety(1f,()=> {
            CloseObj("JingLingQiu");
            OpenObj("JingLingQiu2");
            StartDelety(1f, () => {
                GetComponent<Image>().enabled = false;
                OpenObj("DogRed");
                StartDelety(1f, () =>
                {
                    CloseObj("DogRed");
                    CloseObj("JingLingQiu2");
                    OpenObj("JingLingQiu3");
                    // The 1 s key slide completes well before the 4.5 s shake, so isGameStart
                    // becomes true and Key becomes pickable while the shake is still running.
                    GetObj("Key").transform.DOMove(GetObj("KeyEnd").transform.position, 1f)
                    .OnComplete(() => {
                        UIGameManager.Instance.isGameStart = true;
                        GetObj("Key").GetComponent<Prop>().propType = PropType.PICK;
                    });
                    // DOShakePosition arguments: 4.5 s duration, strength 20 on x only, vibrato
                    // 10, randomness 90, no snapping, fade out; the rest of the ending waits for
                    // this tween.
                    GetObj("JingLingQiu3").transform.DOShakePosition(4.5f, new Vector3(20, 0, 0), 10, 90, false, true)
                    .OnComplete(() => {
                        CloseObj("JingLingQiu3");
                        OpenObj("JingLingQiu2");
                        OpenObj("DogRed");
                        StartDelety(1f, () => {
                            CloseObj("DogRed");
                            GetComponent<Image>().enabled = true;
                            // A currentPosition of 0 plays the ending straight away; any other
                            // value defers the same ending until leftBtn is clicked. Unlike
                            // Action, neither copy touches Key or Key2, since Key has already
                            // moved to KeyEnd.
                            if (UIGameManager.Instance.currentPosition == 0)
                            {
                                CloseObj("XiaoHuang");
                                FadeOpen(GetObj("XiaoHuang2"), () => {
                                    StartDelety(1f, () => {
                                        CloseObj("XiaoHuang2");
                                        OpenObj("XiaoHuangCry");
                                        StartDelety(0.5f, () => {
                                            GetComponent<Image>().enabled = false;
                                            OpenObj("Dog2");
                                            StartDelety(0.5f, () => {
                                                CloseObj("Dog2");
                                                OpenObj("Dog3");
                                                StartDelety(0.5f, () => {
                                                    CloseObj("Dog3");
                                                    CloseObj("XiaoHuangCry");
                                                    GetComponent<Image>().enabled = true;
                                                    GameOver("生态链");
                                                });
                                            });
                                        });
                                    });
                                });
                                // Returning here keeps the leftBtn listener from being added once
                                // the ending has already played.
                                return;
                            }
                            // The variable is declared first so the lambda can refer to itself; it
                            // is assigned inside the AddListener call.
                            UnityEngine.Events.UnityAction scare = null;
                            UIGameManager.Instance.leftBtn.GetComponent<Button>().onClick.AddListener(scare = ()=> {
                                // The handler removes itself on its first run, making it one-shot;
                                // without this, every later leftBtn click would replay the ending.
                                // The ending then starts 0.2 s after the click.
                                UIGameManager.Instance.leftBtn.GetComponent<Button>().onClick.RemoveListener(scare);
                                StartDelety(0.2f, () => {
                                    CloseObj("XiaoHuang");
                                    FadeOpen(GetObj("XiaoHuang2"), () => {
                                        StartDelety(1f, () => {
                                            CloseObj("XiaoHuang2");
                                            OpenObj("XiaoHuangCry");
                                            StartDelety(0.5f, () => {
                                                GetComponent<Image>().enabled = false;
                                                OpenObj("Dog2");
                                                StartDelety(0.5f, () => {
                                                    CloseObj("Dog2");
                                                    OpenObj("Dog3");
                                                    StartDelety(0.5f, () => {
                                                        CloseObj("Dog3");
                                                        CloseObj("XiaoHuangCry");
                                                        GetComponent<Image>().enabled = true;
                                                        GameOver("生态链");
                                                    });
                                                });
                                            });
                                        });
                                    });
                                });
                            });
                        });
                    });
                });
            });
        });
    }
}
