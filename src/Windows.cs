/*
 * Drives the window prop and most of the XiaoHuang outcomes around it. PlayAction registers four
 * trigger handlers for ids 105, 106, 109 and 114. Rope and FengShan also pass ids 106 and 109, so
 * one id can set off handlers on several props. The Action methods are click handlers: they ignore
 * input while UIGameManager.isGameStart is false, lock it during their tweens, and branch on which
 * scene objects are active to end in GameCompelete or GameOver.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class Windows : BaseProp
{
    private bool isClick;

    public override void PlayAction()
    {
        base.PlayAction();
        //启动机关1——出现梯子
        ConstainIdOnce(105, ShowTiZi);
        //启动机关2——出现橡皮
        ConstainIdOver(106, ShowXiangPi);
        //启动机关3——杠杆 重复使用
        ConstainIdRepeat(109, ShowGangGuan);
        //启动机关4——出现锤子 一次
        ConstainIdOnce(114, ShowChui);
    }
    public void ActionS6()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        //与绳子互动 显示 妖怪显灵
        if (GetObj("Rope").GetComponent<CanvasGroup>().alpha > 0)
        {
            Singleton<UIGameManager>.Instance.isGameStart = false;
            CloseObj("XiaoHuang");
            FadeOpen("XiaoHuangYin");
            FadeOpen(GetObj("XiaoHuangYin2"), () =>
            {
                GetObj("XiaoHuangYin2").transform.DOMove(GetObj("XiaoHuangYinEnd").transform.position, 2).OnComplete(() =>
                 {
                     CloseObj("XiaoHuangYin2");
                     OpenObj("XiaoHuangYun");
                     GameOver("假窗子");
                 });
            });
        }
        //打开
        else if (!GetObj("bgWindows2").activeSelf)
        {
            Singleton<UIGameManager>.Instance.isGameStart = false;
            GetObj("WindowsRight").transform.DOMove(GetObj("WindowsRightEnd").transform.position, 1).OnComplete(() =>
             {
                 CloseObj("XiaoHuang");
                 FadeOpen(GetObj("XiaoHuangBack"), () =>
                 {
                     StartDelety(0.5f, () =>
                     {
                         FadeClose(GetObj("XiaoHuangBack"), () =>
                         {
                             //成就 另辟蹊径
                             GameCompelete("另辟蹊径");
                         });
                     });
                 });
             });
        }
        else
        {
            // This branch is reached only with bgWindows2 active and the rope alpha at 0.
            // XiaoHuangBack is shown at once rather than faded, and the 1 second window slide runs
            // before XiaoBai2 fades in.
            Singleton<UIGameManager>.Instance.isGameStart = false;
            CloseObj("XiaoHuang");
            OpenObj("XiaoHuangBack");
            GetObj("WindowsRight").transform.DOMove(GetObj("WindowsRightEnd").transform.position, 1).OnComplete(() =>
            {
                StartDelety(0.5f, () =>
                {
                    FadeOpen("XiaoBai2", () =>
                    {
                        CloseObj("XiaoHuangBack");
                        OpenObj("XiaoHuangCry2");
                        GameOver("震慑");
                    });
                });
            });
        }

    }
    public void ShowTiZi()
    {
        // Opens TiZi, which Rope.Action and Rope.ShowXiangPi require before they do anything.
        // Input is locked for the fade and restored when TiZi appears.
        Singleton<UIGameManager>.Instance.isGameStart = false;
        CloseObj("XiaoHuang");
        FadeOpen(GetObj("XiaoHuangBack3"), () =>
        {
             StartDelety(0.5f, () =>
             {
                 CloseObj("XiaoHuangBack3");
                 OpenObj("TiZi");
                 OpenObj("XiaoHuang");
                 Singleton<UIGameManager>.Instance.isGameStart = true;
             });
        });

    }
    /// <summary>
    /// This method does not touch isGameStart, and it ends in GameOver after the Windows object
    /// fades out. ShowChui is the path that opens Windows again.
    /// </summary>
    public void ShowXiangPi()
    {
        CloseObj("XiaoHuang");
        OpenObj("XiaoHuangBack4");
        OpenObj("XiangPi2");
        OpenObj("WhiteBu");
        FadeClose(GetObj("Windows"), () =>
        {
            CloseObj("XiangPi2");
            StartDelety(0.5f, () =>
            {
                FadeOpen("XiaoBai", () =>
                {
                    CloseObj("XiaoHuangBack4");
                    OpenObj("XiaoHuangCry");
                    GameOver();
                });
            });
        }, 3, false);
    }
    //打开机关
    private void ShowGangGuan()
    {
        // The method is skipped while XiaoHuangFly is active; ActionS8 and ActionS20 have their
        // own branches for that state. Otherwise the sequence always ends in GameOver.
        if (GetObj("XiaoHuangFly").activeSelf)
            return;
        TakeAway();
        CloseObj("XiaoHuang");
        OpenObj("XiaoHuangTake");
        StartDelety(0.5f, () =>
          {
              CloseObj("XiaoHuangTake");
              OpenObj("GuanZi");
              OpenObj("XiaoHuangJump");
              StartDelety(0.7f, () =>
                 {
                     CloseObj("XiaoHuangJump");
                     OpenObj("XiaoHuangBack3");
                     // XiaoHuangCry is still inactive here, but its transform serves as the end
                     // point. XiaoHuangBack3 therefore stops where XiaoHuangCry is then shown.
                     GetObj("XiaoHuangBack3").transform.DOMove(GetObj("XiaoHuangCry").transform.position, 2).OnComplete(() =>
                     {
                         CloseObj("XiaoHuangBack3");
                         OpenObj("XiaoHuangCry");
                         GameOver("撑杆跳");
                     });
                 });
          });
    }
    public void ActionS8()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        Singleton<UIGameManager>.Instance.isGameStart = false;
        if (GetObj("XiaoHuangFly").activeSelf)
        {
            CloseObj("XiaoHuangFly");
            OpenObj("XiaoHuangFlyBack");
            // The scale to 0.5 and the move below both last 2 seconds and start together, so the
            // figure shrinks as it travels to XiaoHuangFlyBack2.
            GetObj("XiaoHuangFlyBack").transform.DOScale(0.5f, 2);
            if (Singleton<SoundManager>.Instance != null)
            {
                Singleton<SoundManager>.Instance.PlayEffect(SoundType.ZhiShengJi);
            }
            GetObj("XiaoHuangFlyBack").transform.DOMove(GetObj("XiaoHuangFlyBack2").transform.position, 2).OnComplete(() =>
            {
                FadeClose(GetObj("XiaoHuangFlyBack"), () =>
                {
                    //成就 直升鸡
                    GameCompelete("直升鸡");
                });
            });
        }
        else
        {
            // Without XiaoHuangFly, CI slides to CIEnd over 1 second after XiaoHuangBack4 has
            // faded in, and the click ends in GameOver.
            CloseObj("XiaoHuang");
            FadeOpen(GetObj("XiaoHuangBack4"), () =>
            {
                OpenObj("CI");
                GetObj("CI").transform.DOMove(GetObj("CIEnd").transform.position, 1).OnComplete(() =>
                  {
                      CloseObj("XiaoHuangBack4");
                      OpenObj("XiaoHuangCry2");
                      GameOver("措不及防");
                  });
            });
        }
    }
    public void ShowChui()
    {
        // Opens Windows and removes WindowsArea, reversing the Windows fade in ShowXiangPi. Input
        // stays locked until XiaoHuangChui3 has faded in and the delay has passed.
        Singleton<UIGameManager>.Instance.isGameStart = false;
        CloseObj("XiaoHuang");
        FadeOpen(GetObj("XiaoHuangChui3"), () =>
        {
            StartDelety(1f, () =>
            {
                OpenObj("Windows");
                CloseObj("WindowsArea");
                CloseObj("XiaoHuangChui3");
                OpenObj("XiaoHuang");
                Singleton<UIGameManager>.Instance.isGameStart = true;
            });
        });
    }


    public void AcitonS10()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        Singleton<UIGameManager>.Instance.isGameStart = false;
        CloseObj("XiaoHuang");
        OpenObj("XiaoHuangBack3");
        // This 0.5 second slide is half the length used in ActionS6, and it runs before XiaoBai
        // fades in and the click ends in GameOver.
        GetObj("WindowsRight").transform.DOMove(GetObj("WindowsRightEnd").transform.position, 0.5f).OnComplete(() =>
        {
            FadeOpen("XiaoBai", () =>
            {
                CloseObj("XiaoHuangBack3");
                OpenObj("XiaoHuangCry2");
                GameOver("");
            });
        });
    }
    public void ActionS12()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        Singleton<UIGameManager>.Instance.isGameStart = false;
        CloseObj("XiaoHuang");
        // With a null callback the fade runs unchained. The window tween uses SetDelay of 0.6
        // seconds instead of waiting on the fade.
        FadeOpen(GetObj("XiaoHuangBack"), null);
        GetObj("WindowsRight").transform.DOMove(GetObj("WindowsRightEnd").transform.position, 0.5f).SetDelay(0.6f).OnComplete(() =>
        {
            // OneL is checked before TwoL, and each leads to its own figure fading in and then
            // GameOver.
            if (GetObj("OneL").activeSelf)
            {
                FadeOpen("XiaoBai", () =>
                {

                    StartDelety(1, () =>
                    {
                        CloseObj("XiaoHuangBack");
                        OpenObj("XiaoHuangCry");
                        GameOver();
                    });
                });
            }
            else if (GetObj("TwoL").activeSelf)
            {
                FadeOpen("YouLing", () =>
                {
                    StartDelety(1, () =>
                    {
                        CloseObj("XiaoHuangBack");
                        OpenObj("XiaoHuangCry2");
                        GameOver("幽灵");
                    });
                });
            }
        });
    }
    public void ActionS20()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        // XiaoHuangFly takes priority, then CIDown, then XiaoHuang. With CIDown active the click
        // returns before isGameStart is cleared, so input stays open.
        if (GetObj("XiaoHuangFly").activeSelf)
        {
            CloseObj("XiaoHuangFly");
            OpenObj("XiaoHuangFlyBack");
            GetObj("XiaoHuangFlyBack").transform.DOScale(0.5f, 2);
            if (Singleton<SoundManager>.Instance != null)
            {
                Singleton<SoundManager>.Instance.PlayEffect(SoundType.ZhiShengJi);
            }
            GetObj("XiaoHuangFlyBack").transform.DOMove(GetObj("XiaoHuangFlyBack2").transform.position, 2).OnComplete(() =>
             {
                 // After the 2 second flight, CIUp moves to CIUpEnd over 1 second before GameOver,
                 // unlike the GameCompelete flight in ActionS8.
                 GetObj("CIUp").transform.DOMove(GetObj("CIUpEnd").transform.position, 1).OnComplete(() =>
                  {
                      CloseObj("XiaoHuangFlyBack");
                      OpenObj("XiaoHuangCry2");
                      GameOver("意外的刺刺");
                  });
             });
        }
        else if (GetObj("CIDown").activeSelf)
        {
            return;
        }
        else if (GetObj("XiaoHuang").activeSelf)
        {
            Singleton<UIGameManager>.Instance.isGameStart = false;
            // The early return means CIDown is inactive here, so this test is true exactly when
            // CIUp is also inactive. For example, an active CIUp sends CIUp to CIUpEnd2 over 1.5
            // seconds and the click ends in GameOver.
            if (!GetObj("CIUp").activeSelf && !GetObj("CIDown").activeSelf)
            {
                //成就
                CloseObj("XiaoHuang");
                OpenObj("XiaoHuangBack4");
                FadeClose(GetObj("XiaoHuangBack4"), () =>
                 {
                     GameCompelete();
                 });
            }
            else
            {
                CloseObj("XiaoHuang");
                OpenObj("XiaoHuangBack4");
                GetObj("CIUp").transform.DOMove(GetObj("CIUpEnd2").transform.position, 1.5f).OnComplete(() =>
                 {
                     CloseObj("XiaoHuangBack4");
                     OpenObj("XiaoHuangCry3");
                     GameOver("坠落");
                 });
            }
        }

    }


    public void ActionS21()
    {
        if (!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        Singleton<UIGameManager>.Instance.isGameStart = false;
        CloseObj("XiaoHuang");
        FadeOpen(GetObj("XiaoHuangBack"), () =>
         {
             StartDelety(0.5f, () =>
             {
                 // The People Animator is switched on only after XiaoHuangBack has faded in and
                 // the delay has passed, just before the 0.5 second window slide.
                 GetObj("People").GetComponent<Animator>().enabled = true;
                 GetObj("WindowsRight").transform.DOMove(GetObj("WindowsRightEnd").transform.position, 0.5f).OnComplete(() =>
                  {
                      CloseObj("XiaoHuangBack");
                      OpenObj("XiaoHuangCry2");
                      GameOver();
                  });
             });
         });
    }

}
