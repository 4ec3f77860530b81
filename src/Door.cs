/*
 * Gives one scene object its scripted reactions. PlayAction maps interaction ids to handlers, and
 * the Action, ActionS* and AcitonS21 tap handlers play exit or failure sequences. Each tap handler
 * returns at once if UIGameManager.Instance.isGameStart is false, and most then clear it so no
 * other gated handler can run while a sequence plays. The active states of MenBa, MenBa2, MenBa3
 * and MenBa4 hold the door state: ShowMenBa and id 115 switch them, and the exit handlers read
 * them to decide whether the door opens. Steps are chained through nested StartDelety and fade
 * callbacks, and each sequence ends in GameCompelete or GameOver.
 */
using UnityEngine;
using DG.Tweening;

public class Door : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();

        
        // BadGui also registers id 114 for its own sequence. On this object the id leads to
        // ShowChui, which ends the game.
        ConstainIdOver(114, ShowChui);
        // Id 115 makes the same MenBa to MenBa2 switch as ShowMenBa's first branch, but it has no
        // level check and does not call TakeAway.
        ConstainIdOnce(115, () => {
            CloseObj("MenBa");
            OpenObj("MenBa2");
        });

        ConstainIdRepeat(101, ShowMenBa);
        ConstainIdOnce(151, ShowTuDou);
        ConstainIdOnce(152, ShowGu);
        // Id 158 shows OuCao2 and then fades this object out. DoorArea is revealed only in the
        // fade's completion callback.
        ConstainIdOnce(158, () => {
            OpenObj("OuCao2");
            StartDelety(0.5f, () => {

                FadeClose(gameObject, () => {

                    OpenObj("DoorArea");
                });
            });
        });
    }

    

    public void ShowMenBa()
    {
        // This runs only on level 12. Because of the else-if, each call switches at most one pair.
        // With MenBa and MenBa3 both active, the first call turns MenBa into MenBa2, and a second
        // call is needed to turn MenBa3 into MenBa4, which is the state ActionS12 needs.
        if (UIGameManager.Instance.currentLevel == 12)
        {
            TakeAway();
            if (GetObj("MenBa").activeSelf)
            {
                CloseObj("MenBa");
                OpenObj("MenBa2");
            }else if (GetObj("MenBa3").activeSelf)
            {
                CloseObj("MenBa3");
                OpenObj("MenBa4");
            }
        }
    }

    public void ShowChui()
    {
        CloseObj("XiaoHuang");
        // The delay and the GameOver with its reason string are nested inside the fade callback,
        // so they start only after XiaoHuangChui2 has faded in.
        FadeOpen(GetObj("XiaoHuangChui2"), () => {
            StartDelety(1, () => {

                CloseObj("XiaoHuangChui2");
                OpenObj("XiaoHuangDian");
                GameOver("不听劝告");
            });

        });
    }

    public void Action()
    {
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }
        UIGameManager.Instance.isGameStart = false;
        // The Image component is switched off directly instead of through CloseImage, and nothing
        // in this method switches it back on.
        GetComponent<UnityEngine.UI.Image>().enabled = false;

        OpenObj("Dooropen");
        OpenObj("Hand");
        StartDelety(2, () => {
            CloseObj("Hand");
            CloseObj("XiaoHuang");
            OpenObj("XiaoHuangZhua");
            FadeClose("XiaoHuangZhua");
            GameCompelete("被抓住");
        });

    }

    public void ActionS2()
    {
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }

        // While MenBa is still active, the exit is blocked. This check runs before isGameStart is
        // cleared, so a blocked tap leaves input enabled.
        if (GetObj("MenBa").activeSelf)
        {
            return;
        }
        UIGameManager.Instance.isGameStart = false;

        // Only the MenBa2 state opens the door. CloseImage hides this object for the sequence, and
        // OpenImage shows it again before GameCompelete.
        if (GetObj("MenBa2").activeSelf)
        {
            OpenObj("DoorOpen");
            CloseObj("YinYing1");
            CloseObj("XiaoHuang");
            CloseImage(gameObject);
            FadeOpen("YinYing4");
            FadeOpen("XiaoHuangBack2", () => {
                StartDelety(0.5f, () => {

                    FadeClose("YinYing4");
                    FadeClose("XiaoHuangBack2", () => {

                        CloseObj("DoorOpen");
                        OpenImage(gameObject);
                        GameCompelete("逃脱");
                    });
                });
            });
        }
    }

    /// <summary>
    /// This is the same flow as ActionS2, except that the shadow overlay faded in and out is
    /// YinYing5 instead of YinYing4.
    /// </summary>
    public void ActionS3()
    {
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }
        if (GetObj("MenBa").activeSelf)
        {
            return;
        }
        UIGameManager.Instance.isGameStart = false;

        if (GetObj("MenBa2").activeSelf)
        {
            OpenObj("DoorOpen");
            CloseObj("YinYing1");
            CloseObj("XiaoHuang");
            CloseImage(gameObject);
            FadeOpen("YinYing5");
            FadeOpen("XiaoHuangBack2", () => {
                StartDelety(0.5f, () => {

                    FadeClose("YinYing5");
                    FadeClose("XiaoHuangBack2", () => {

                        CloseObj("DoorOpen");
                        OpenImage(gameObject);
                        GameCompelete("逃脱");
                    });
                });
            });
            
        }
    }

    public void ActionS4()
    {
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }
        if (GetObj("MenBa").activeSelf)
        {
            return;
        }



        // With MenBa2 active there are two outcomes. If scene.num is 1 or more, the character
        // leaves and the level completes. If it is 0 or less, the else branch plays a failure
        // sequence ending in GameOver. isGameStart is cleared only inside a branch, so with MenBa2
        // inactive the tap changes nothing.
        if (GetObj("MenBa2").activeSelf && UIGameManager.Instance.scene.num >= 1)
        {
            UIGameManager.Instance.isGameStart = false;

            OpenObj("DoorOpen");
            CloseObj("YinYing1");
            CloseObj("XiaoHuang");
            CloseImage(gameObject);
            FadeOpen("YinYing4");
            FadeOpen("XiaoHuangBack2", () => {
                StartDelety(0.5f, () => {

                    FadeClose("YinYing4");
                    FadeClose("XiaoHuangBack2", () => {

                        CloseObj("DoorOpen");
                        OpenImage(gameObject);
                        GameCompelete();
                    });
                });
            });
        }
        else if (GetObj("MenBa2").activeSelf)
        {
            // The failure path shows XiaoHuangBack3, YinYing6 and XiaoBaiDao together, then swaps
            // them for YinYing7 and XiaoHuangCry2 in the delayed step.
            UIGameManager.Instance.isGameStart = false;

            OpenObj("DoorOpen");
            CloseObj("YinYing1");
            CloseObj("XiaoHuang");
            CloseImage(gameObject);
            OpenObj("XiaoHuangBack3");
            OpenObj("YinYing6");
            OpenObj("XiaoBaiDao");
            StartDelety(1, () => {
                CloseObj("YinYing6");
                CloseObj("XiaoBai2");
                CloseObj("XiaoHuangBack3");
                OpenObj("YinYing7");
                OpenObj("XiaoHuangCry2");
                GameOver();
            });



        }


    }

    public void ActionS5()
    {
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }
        if (GetObj("MenBa").activeSelf)
        {
            return;
        }
        // Unlike ActionS2, isGameStart is cleared only once MenBa2 is confirmed active, so a tap
        // in any other state leaves input on.
        if (GetObj("MenBa2").activeSelf)
        {
            UIGameManager.Instance.isGameStart = false;
            // Sign is hidden for the sequence and shown again at the end. Each time, it is touched
            // only if GetObj returns an object for it.
            if (GetObj("Sign") != null)
            {
                CloseObj("Sign");
            }
            OpenObj("DoorOpen");
            CloseObj("XiaoHuang");
            CloseImage(gameObject);
            FadeOpen(GetObj("XiaoHuangBack2"), () => {
                StartDelety(0.5f, () => {

                    FadeClose(GetObj("XiaoHuangBack2"), () => {

                        CloseObj("DoorOpen");
                        OpenImage(gameObject);
                        if (GetObj("Sign") != null)
                        {
                            OpenObj("Sign");
                        }
                        GameCompelete();
                    });
                });
            });
        }


    }

    public void ActionS12()
    {
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }

        // If either MenBa or MenBa3 is still active, the method returns before isGameStart is
        // cleared.
        if (GetObj("MenBa").activeSelf ||　GetObj("MenBa3").activeSelf)
        {
            return;
        }
        UIGameManager.Instance.isGameStart = false;

        // The level completes only when both switches made by ShowMenBa have happened, so MenBa2
        // and MenBa4 are active together.
        if (GetObj("MenBa2").activeSelf && GetObj("MenBa4").activeSelf )
        {
            OpenObj("DoorOpen");

            CloseObj("XiaoHuang");
            CloseImage(gameObject);
            FadeOpen(GetObj("XiaoHuangBack2"), () => {
                StartDelety(0.5f, () => {

                    FadeClose(GetObj("XiaoHuangBack2"), () => {

                        CloseObj("DoorOpen");
                        OpenImage(gameObject);
                        GameCompelete();
                    });
                });
            });
        }
    }


    public void ActionS24()
    {
        // A longer staged sequence follows, with StartDelety arguments of 1, 2, 2 and 0.7.
        // isGameStart is not changed in this method.
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }
        CloseImage(gameObject);
        OpenObj("DoorOpen");
        CloseObj("XiaoHuang");
        OpenObj("XiaoHuangBack2");
        StartDelety(1, () => {
            OpenObj("S24");
            OpenObj("Black");
            StartDelety(2, () => {
                OpenObj("CG");
                StartDelety(2, () => {
                    OpenObj("Door2");
                    StartDelety(0.7f, () => {

                        // This is a DOTween shake with duration 1, strength 20 on x and y, vibrato
                        // 5, randomness 90, snapping off and fade-out on. GameCompelete with an
                        // empty reason runs from OnComplete, so only after the shake ends.
                        GetObj("Door2").transform.DOShakePosition(1, new Vector3(20, 20), 5, 90, false, true).OnComplete(delegate
                        {
                            GameCompelete("");
                        });
                    });

                });
            });
        });
    }


    public void AcitonS21()
    {
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }
        // If Black is already active, the door just opens and nothing else happens. Otherwise the
        // character walks to the door and the level fails through GameOver.
        if (GetObj("Black").activeSelf)
        {
            CloseImage(gameObject);
            OpenObj("DoorOpen");
        }
        else
        {
            CloseObj("XiaoHuang");
            FadeOpen(GetObj("XiaoHuangBack2"), () => {
                StartDelety(0.5f, () => {
                    CloseImage(gameObject);
                    OpenObj("DoorOpen");
                    StartDelety(0.5f, () => {

                        CloseObj("XiaoHuangBack2");
                        OpenObj("XiaoHuangCry");
                        GameOver();
                    });
                });
            });
        }
    }

    public void ActionS22()
    {
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }
        // Once past the gate, this always ends in GameOver, with no check of the handle objects.
        UIGameManager.Instance.isGameStart = false;
        CloseObj("XiaoHuang");
        FadeOpen(GetObj("XiaoHuangBack2"), () => {
            StartDelety(0.5f, () => {

                CloseObj("XiaoHuangBack2");
                OpenObj("XiaoHuangDian");
                GameOver();
            });
        });
    }

    void ShowTuDou()
    {
        // Reached once through id 151. TuDou is shown first, then replaced by TuDouShow in the
        // StartDelety callback.
        OpenObj("TuDou");
        StartDelety(1, () => {
            CloseObj("TuDou");
            OpenObj("TuDouShow");
        });
    }

    void ShowGu()
    {
        // Reached once through id 152.
        OpenObj("GuClose");
    }


    public void ActionS22_2()
    {
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }
        // This starts like ActionS22, but it fades XiaoHuangBack2 back out and completes the level
        // instead of failing.
        UIGameManager.Instance.isGameStart = false;
        CloseObj("XiaoHuang");
        FadeOpen(GetObj("XiaoHuangBack2"), () => {
            StartDelety(0.5f, () => {

                FadeClose(GetObj("XiaoHuangBack2"), () => {

                    GameCompelete();
                });

            });
        });
    }

    public void ActionS14()
    {
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }
        if (GetObj("MenBa").activeSelf)
        {
            return;
        }



        // The handle rules match ActionS5. Here the hidden character object is XiaoHuangDianBird
        // and the faded sprite is XiaoHuangBack5.
        if (GetObj("MenBa2").activeSelf)
        {
            UIGameManager.Instance.isGameStart = false;

            OpenObj("DoorOpen");
            CloseObj("XiaoHuangDianBird");
            CloseImage(gameObject);
            FadeOpen(GetObj("XiaoHuangBack5"), () => {
                StartDelety(0.5f, () => {

                    FadeClose(GetObj("XiaoHuangBack5"), () => {

                        CloseObj("DoorOpen");
                        OpenImage(gameObject);
                        GameCompelete();
                    });
                });
            });
        }
    }

    public void ActionS13()
    {
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }
        if (GetObj("MenBa").activeSelf)
        {
            return;
        }



        // This is the same as ActionS5, including the Sign handling, except that the hidden
        // character object is XiaoHuangPao.
        if (GetObj("MenBa2").activeSelf)
        {
            UIGameManager.Instance.isGameStart = false;
            if (GetObj("Sign") != null)
            {
                CloseObj("Sign");
            }
            OpenObj("DoorOpen");
            CloseObj("XiaoHuangPao");
            CloseImage(gameObject);
            FadeOpen(GetObj("XiaoHuangBack2"), () => {
                StartDelety(0.5f, () => {

                    FadeClose(GetObj("XiaoHuangBack2"), () => {

                        CloseObj("DoorOpen");
                        OpenImage(gameObject);
                        GameCompelete();
                    });
                });
            });
        }
    }
}
