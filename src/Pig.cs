/*
 * Runs the pig prop's story branches. PlayAction registers one handler per id through
 * ConstainIdOnce or ConstainIdOver, and each handler swaps named scene objects, plays DOTween
 * moves and StartDelety waits, and ends in GameOver in most paths. In the chase branch, two extra
 * buttons move PigPao or PigXiangSu2 left or right while scrolling the background, and
 * OnTriggerEnter2D decides the outcome from the collider's name and whether Hole is active.
 * UIGameManager.Instance.scene holds the shared state: num blocks further button presses once a
 * collision has counted, and currentTweener1 and currentTweener2 hold the background and pig
 * tweens that each press pauses and replaces.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Pig : BaseProp {

    //挖洞
    //移动中
    //再挖洞继续挖，已挖洞猪直接过去
    public override void PlayAction()
    {
        base.PlayAction();


        // Ids 108, 107 and 146 go through ConstainIdOnce, and ids 137 and 144 go through
        // ConstainIdOver. The 146 handler shows PigXiangSu and hides this object, and that
        // object's name selects the second block of ShowDiaoHuLuoBu.
        ConstainIdOnce(108, ShowZhen);
        ConstainIdOnce(107, ShowShuZhi);
        ConstainIdOver(137, ShowHuLuoBu);
        ConstainIdOver(144, ShowDiaoHuLuoBu);
        //转像素猪棒
        ConstainIdOnce(146, () => {
            OpenObj("PigXiangSu");
            gameObject.SetActive(false);
        });
    }

    //猪没正常黄拿不到针然后猪钻洞
    void ShowZhen()
    {
        CloseObj("Pig");
        OpenObj("PigNo");//猪没的
        OpenObj("Zhen3");
    }

    //输入数值 直接输数值猪钻洞
    void ShowShuZhi()
    {
        // ShowZhen is what shows Zhen3, so whether it ran first decides the outcome. If it did, a
        // 0.5 s sequence sends Zhen4 to Zhen4End and swaps XiaoBai for XiaoBaiDao. If it did not,
        // a 1 s sequence sends PenTi2 there and ends in GameOver.
        if (GetObj("Zhen3").activeSelf)
        {
            // Input stays blocked for the whole sequence and is restored only when Zhen4 arrives;
            // the other branch leaves isGameStart false and ends the game.
            UIGameManager.Instance.isGameStart = false;
            CloseImage(gameObject);
            OpenObj("PigPenOpen");//猪拿针
            if (SoundManager.Instance != null)
            {
                SoundManager.Instance.PlayEffect(SoundType.PenTi);
            }
            StartDelety(0.5f, () =>
            {
                CloseObj("PigPenOpen");
                OpenObj("PigPenClose");//猪拿针后拿扎到了
                OpenObj("PenTi");//喷发液体
                // This nested wait runs alongside the 2 s needle tween, so PenTi closes at 0.5 s
                // while Zhen4 is still moving.
                StartDelety(0.5f, () =>
                {
                    CloseObj("PenTi");//关闭液体
                });
                OpenObj("Zhen4");
                GetObj("Zhen4").transform.DOMove(GetObj("Zhen4End").transform.position, 2).OnComplete(() => {

                    UIGameManager.Instance.isGameStart = true;
                    CloseObj("XiaoBai");
                    OpenObj("XiaoBaiDao");//好的小白出现
                    if (SoundManager.Instance != null)
                    {
                        SoundManager.Instance.PlayEffect(SoundType.ChuShiSuai);
                    }
                    CloseObj("Zhen4");
                });
            });
        }
        else
        {
            UIGameManager.Instance.isGameStart = false;
            CloseImage(gameObject);
            OpenObj("PigPenOpen");
            if (SoundManager.Instance != null)
            {
                SoundManager.Instance.PlayEffect(SoundType.PenTi);
            }
            StartDelety(1, () =>
            {
                CloseObj("PigPenOpen");
                OpenObj("PigPenClose");
                OpenObj("PenTi");
                // PenTi closes one second into the 2.5 s PenTi2 tween, not after it.
                StartDelety(1, () =>
                {
                    CloseObj("PenTi");
                });
                OpenObj("PenTi2");
                GetObj("PenTi2").transform.DOMove(GetObj("Zhen4End").transform.position, 2.5f).OnComplete(() => {
                    UIGameManager.Instance.ChangeBgPosition(1);
                    CloseObj("PenTi2");
                    CloseObj("XiaoBai");
                    OpenObj("XiaoBaiPen");
                    // Counted from the call, this is a 1 s delay, a 2.5 s spray and 0.2 s more, so
                    // XiaoBaiTakeDao2 and GameOver come about 3.7 s in.
                    StartDelety(0.2f, () => {

                        CloseObj("XiaoBaiPen");
                        OpenObj("XiaoBaiTakeDao2");
                        CloseObj("XiaoHuang");
                        OpenObj("XiaoHuangCry2");
                        GameOver(null);
                        
                });
                });
            });
        }


    }

    //猪挂小黄拿走葫芦
    void ShowHuLuoBu()
    {
        CloseObj("XiaoHuang");
        // XiaoHuangBack fades in with argument 1. At 1 s, PigEat replaces the pig image and
        // HuLuoBu. At 3 s, PigPa and XiaoHuangCry appear and GameOver follows.
        FadeOpen(GetObj("XiaoHuangBack"), null, 1);

        StartDelety(1, () =>
        {
            GetComponent<Image>().enabled = false;
            CloseObj("HuLuoBu");

            OpenObj("PigEat");

            StartDelety(2, () =>
            {
                CloseObj("PigEat");
                OpenObj("PigPa");
                CloseObj("XiaoHuangBack");
                OpenObj("XiaoHuangCry");
                GameOver(null);
            });
        });
    }

    //钓到小黄，走路时出现猪执行攻击手势
    void ShowDiaoHuLuoBu()
    {
        // This object's name picks the body, so the same component behaves differently on Pig and
        // on PigXiangSu; an object with neither name does nothing here.
        if (gameObject.name.Equals("Pig"))
        {
            CloseObj("XiaoHuang");
            FadeOpen(GetObj("XiaoHuangBack3"), () => {

                // The scene's own arrows are hidden and leftBtn2 and rightBtn2 take over. Both
                // buttons are shown and wired inside the fade callback, so they act only after the
                // fade.
                UIGameManager.Instance.leftBtn.SetActive(false);
                UIGameManager.Instance.rightBtn.SetActive(false);
                OpenObj("rightBtn2");
                OpenObj("leftBtn2");
                GetObj("leftBtn2").transform.GetComponent<Button>().onClick.AddListener(() => {

                    // Every counted collision in OnTriggerEnter2D raises scene.num, so after the
                    // first one any further press is ignored.
                    if (UIGameManager.Instance.scene.num > 0)
                    {
                        return;
                    }
                    // The buttons toggle: pressing left leaves only right showing, and pressing
                    // right leaves only left showing.
                    CloseObj("leftBtn2");
                    OpenObj("rightBtn2");

                    // On the first press the still pig image is hidden and PigPao takes its place,
                    // with XiaoHuangBack3 parented to it so it rides along.
                    if (GetObj("Pig").GetComponent<Image>().enabled)
                    {
                        GetComponent<Image>().enabled = false;
                        OpenObj("PigPao");
                        GetObj("PigPao").transform.position = transform.position;
                        GetObj("XiaoHuangBack3").transform.SetParent(GetObj("PigPao").transform);

                    }

                    // Going left flips PigPao to Y 180. PigPaoEnd gets the same parent so both
                    // localPosition.x values share one space and the tween target lines up.
                    GetObj("PigPao").transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
                    GetObj("PigPao").transform.SetParent(GetObj("Pig2").transform);
                    GetObj("PigPaoEnd").transform.SetParent(GetObj("Pig2").transform);

                  
                    // If the background is short of 1440, both running tweens are paused and
                    // replaced. The background then scrolls to 1440 at the GetTime rate, and only
                    // after that does PigPao walk 2 s to PigPaoEnd.
                    if (UIGameManager.Instance.scene.bg.transform.localPosition.x < 1440)
                    {
                        
                        UIGameManager.Instance.scene.currentTweener1.Pause();
                        UIGameManager.Instance.scene.currentTweener2.Pause();
                        UIGameManager.Instance.scene.currentTweener1 = UIGameManager.Instance.scene.bg.transform.DOLocalMoveX(1440, GetTime(1440)).SetEase(Ease.Linear).OnComplete(() => {

                            // With Hole active, PigPao and PigPaoEnd move under ShowPig before the
                            // walk; this is the case where CloderL rather than CloderL2 counts.
                            if (GetObj("Hole").activeSelf)
                            {

                                GetObj("PigPao").transform.SetParent(GetObj("ShowPig").transform);
                                GetObj("PigPaoEnd").transform.SetParent(GetObj("ShowPig").transform);
                            }

                            UIGameManager.Instance.scene.currentTweener2 = GetObj("PigPao").transform.DOLocalMoveX(GetObj("PigPaoEnd").transform.localPosition.x, 2).SetEase(Ease.Linear);

                        });

                    }
                    else
                    {

                        // The background is already at 1440, so there is no scrolling and only the
                        // pig tween is replaced, here with a 4 s walk.
                        if (GetObj("Hole").activeSelf)
                        {
                            GetObj("PigPao").transform.SetParent(GetObj("ShowPig").transform);
                            GetObj("PigPaoEnd").transform.SetParent(GetObj("ShowPig").transform);
                        }

                        UIGameManager.Instance.scene.currentTweener2.Pause();

                        UIGameManager.Instance.scene.currentTweener2 = GetObj("PigPao").transform.DOLocalMoveX(GetObj("PigPaoEnd").transform.localPosition.x, 4).SetEase(Ease.Linear);
                    }
                });

                GetObj("rightBtn2").transform.GetComponent<Button>().onClick.AddListener(() => {

                    if (UIGameManager.Instance.scene.num > 0)
                    {
                        return;
                    }
                    CloseObj("rightBtn2");
                    OpenObj("leftBtn2");
                    if (GetObj("Pig").GetComponent<Image>().enabled)
                    {
                        GetComponent<Image>().enabled = false;
                        OpenObj("PigPao");
                        GetObj("PigPao").transform.position= transform.position;
                        GetObj("XiaoHuangBack3").transform.SetParent(GetObj("PigPao").transform);
                    }
                    GetObj("PigPao").transform.SetParent(GetObj("Pig2").transform);

                    // The right side mirrors the left: Y 0, a limit of -1440 and target
                    // PigPaoEnd3, with a 2 s walk either way.
                    GetObj("PigPao").transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));

                    if (UIGameManager.Instance.scene.bg.transform.localPosition.x > -1440)
                    {
                        UIGameManager.Instance.scene.currentTweener1.Pause();
                        UIGameManager.Instance.scene.currentTweener2.Pause();
                        UIGameManager.Instance.scene.currentTweener1 = UIGameManager.Instance.scene.bg.transform.DOLocalMoveX(-1440, GetTime(-1440)).SetEase(Ease.Linear).OnComplete(() => {
                            UIGameManager.Instance.scene.currentTweener2 = GetObj("PigPao").transform.DOLocalMoveX(GetObj("PigPaoEnd3").transform.localPosition.x, 2).SetEase(Ease.Linear);


                        });
                    }
                    else
                    {
                        UIGameManager.Instance.scene.currentTweener2.Pause();
                        UIGameManager.Instance.scene.currentTweener2 = GetObj("PigPao").transform.DOLocalMoveX(GetObj("PigPaoEnd3").transform.localPosition.x, 2).SetEase(Ease.Linear);
                    }
                });
            }, 1);
        }

        //跳向小黄得妹妹，验证妹妹会见光死
        //验证右边错误情况
        if (gameObject.name.Equals("PigXiangSu"))
        {
            // In the pixel variant, its own image is hidden and PigXiangSu2 carries
            // XiaoHuangBack5, parented before the fade so it moves with the pig from the start.
            GetComponent<Image>().enabled = false;

            OpenObj("PigXiangSu2");
            CloseObj("XiaoHuang");
            GetObj("XiaoHuangBack5").transform.SetParent(GetObj("PigXiangSu2").transform);
            FadeOpen(GetObj("XiaoHuangBack5"), () => {

                UIGameManager.Instance.leftBtn.SetActive(false);
                UIGameManager.Instance.rightBtn.SetActive(false);
                OpenObj("rightBtn2");
                OpenObj("leftBtn2");
                GetObj("rightBtn2").transform.GetComponent<Button>().onClick.AddListener(() => {

                    if (UIGameManager.Instance.scene.num > 0)
                    {
                        return;
                    }
                    CloseObj("rightBtn2");
                    OpenObj("leftBtn2");

                    GetObj("PigXiangSu2").transform.SetParent(GetObj("Pig2").transform);

                    // Here going right sets Y 180 and going left sets Y 0, the reverse of the
                    // PigPao block.
                    GetObj("PigXiangSu2").transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));

                    if (UIGameManager.Instance.scene.bg.transform.localPosition.x > -1440)
                    {

                        UIGameManager.Instance.scene.currentTweener1.Pause();
                        UIGameManager.Instance.scene.currentTweener2.Pause();

                        UIGameManager.Instance.scene.currentTweener1 = UIGameManager.Instance.scene.bg.transform.DOLocalMoveX(-1440, GetTime(-1440)).SetEase(Ease.Linear).OnComplete(() => {


                            UIGameManager.Instance.scene.currentTweener2 = GetObj("PigXiangSu2").transform.DOLocalMoveX(GetObj("PigPaoEnd3").transform.localPosition.x, 2).SetEase(Ease.Linear);

                        });

                    
                    }
                    else
                    {
                        UIGameManager.Instance.scene.currentTweener2.Pause();
                        GetObj("PigPao").transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
                        UIGameManager.Instance.scene.currentTweener2 = GetObj("PigXiangSu2").transform.DOLocalMoveX(GetObj("PigPaoEnd3").transform.localPosition.x, 2).SetEase(Ease.Linear);
                    }
                });

                GetObj("leftBtn2").transform.GetComponent<Button>().onClick.AddListener(() => {

                    if (UIGameManager.Instance.scene.num > 0)
                    {
                        return;
                    }
                    OpenObj("rightBtn2");
                    CloseObj("leftBtn2");


                    GetObj("PigXiangSu2").transform.SetParent(GetObj("Pig2").transform);

                    GetObj("PigXiangSu2").transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));

                    if (UIGameManager.Instance.scene.bg.transform.localPosition.x < 1440)
                    {
                        UIGameManager.Instance.scene.currentTweener1.Pause();
                        UIGameManager.Instance.scene.currentTweener2.Pause();
                        UIGameManager.Instance.scene.currentTweener1 = UIGameManager.Instance.scene.bg.transform.DOLocalMoveX(1440, GetTime(1440)).SetEase(Ease.Linear).OnComplete(() => {
                            // Only the left side moves PigXiangSu2 under ShowPig, and it does so
                            // with no Hole check, unlike the PigPao block.
                            GetObj("PigXiangSu2").transform.SetParent(GetObj("ShowPig").transform);

                            GetObj("PigPaoEnd").transform.SetParent(GetObj("ShowPig").transform);
                            UIGameManager.Instance.scene.currentTweener2 = GetObj("PigXiangSu2").transform.DOLocalMoveX(GetObj("PigPaoEnd").transform.localPosition.x, 2).SetEase(Ease.Linear);

                        });
                    }
                    else
                    {
                        GetObj("PigXiangSu2").transform.SetParent(GetObj("ShowPig").transform);

                        print(UIGameManager.Instance.scene.bg.transform.localPosition.x);
                        UIGameManager.Instance.scene.currentTweener2.Pause();
                        UIGameManager.Instance.scene.currentTweener2 = GetObj("PigXiangSu2").transform.DOLocalMoveX(GetObj("PigPaoEnd").transform.localPosition.x, 2).SetEase(Ease.Linear);
                    }
                });
            }, 1);
        }
    }

    /// <summary>
    /// Holds the last end position passed to GetTime, which MovPos reads.
    /// </summary>
    float lastPos = 0;

    /// <summary>
    /// The background scrolls at 15 s per 2880 units, the span from -1440 to 1440. With it at 0,
    /// GetTime(1440) = 1440 / 2880 * 15 = 7.5 s; from -1440 it is 15 s.
    /// </summary>
    float GetTime(float endPos)
    {
        lastPos = endPos;
        return Mathf.Abs(endPos - UIGameManager.Instance.scene.bg.transform.localPosition.x)/2880*15;
    }


    /// <summary>
    /// Seconds at 144 units per second over the difference of magnitudes: start -100 and end 388
    /// give |388 - 100| / 144 = 2.
    /// </summary>
    float GetTime2(float start,float end)
    {
        return (Mathf.Abs(Mathf.Abs(end) -Mathf.Abs(start)))/144;
    }

    /// <summary>
    /// Uses magnitudes only: with lastPos 1440, the background at -400 and endPos 2000, the result
    /// is 2000 - |1440 - 400| = 960.
    /// </summary>
    float MovPos(float endPos)
    {
        return endPos - Mathf.Abs(lastPos - Mathf.Abs(UIGameManager.Instance.scene.bg.transform.localPosition.x));
    }

    /// <summary>
    /// The outcome is picked by the collider's name. Hole makes CloderL2 and CloderL exclusive, and
    /// each branch that proceeds raises scene.num, which freezes leftBtn2 and rightBtn2.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.gameObject.name.Equals("CloderL2"))
        {
            // CloderL2 counts only while Hole is inactive.
            if (GetObj("Hole").activeSelf)
            {
                return;
            }
            UIGameManager.Instance.scene.num++;
            GetComponent<Image>().enabled = false;
            OpenObj("PigYun");
            GetObj("XiaoHuangBack3").transform.SetParent(GetObj("PigYun").transform);
            GetObj("PigYun").transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
            // PigYun takes PigPao's position, facing Y 180. XiaoHuangBack3, now its child, drops
            // over 1 s to XiaoHuangCry3's height, where XiaoHuangCry3 replaces it before GameOver.
            GetObj("PigYun").transform.position = GetObj("PigPao").transform.position;
            GetObj("XiaoHuangBack3").transform.DOMoveY(GetObj("XiaoHuangCry3").transform.position.y, 1).OnComplete(() => {
                GetObj("XiaoHuangCry3").transform.position = GetObj("XiaoHuangBack3").transform.position;
                GetObj("XiaoHuangCry3").transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
                CloseObj("XiaoHuangBack3");
                OpenObj("XiaoHuangCry3");

                GameOver("此路不通");
            });
        }

        if (collision.gameObject.name.Equals("CloderL"))
        {

            // CloderL counts only while Hole is active. There PigPao ends in GameOver and
            // PigXiangSu2 reaches GameCompelete.
            if (!GetObj("Hole").activeSelf)
            {
                return;
            }
            UIGameManager.Instance.scene.num++;
            if (gameObject.name.Equals("PigPao"))
            {
                GetComponent<Image>().enabled = false;
                CloseObj("XiaoHuangBack3");
                OpenObj("XiaoHuangBack4");
                // Passing false keeps XiaoHuangBack3's local offset, so it snaps into place
                // relative to XiaoHuangBack4 instead of keeping its world position.
                GetObj("XiaoHuangBack3").transform.SetParent(GetObj("XiaoHuangBack4").transform, false);
                GetObj("XiaoHuangBack4").transform.DOMoveY(GetObj("XiaoHuangCry2").transform.position.y, 1).OnComplete(() => {
                    CloseObj("XiaoHuangBack4");
                    OpenObj("XiaoHuangCry2");
                    GameOver("限高");

                });
            }
            if (gameObject.name.Equals("PigXiangSu2"))
            {
                GetComponent<Image>().enabled = false;
                CloseObj("XiaoHuangBack5");
                GameCompelete("");

            }
        }

        if (collision.gameObject.name.Equals("CloderR"))
        {
            // CloderR counts regardless of Hole and of which object hit it, so num rises even when
            // neither name below matches.
            UIGameManager.Instance.scene.num++;
            //加载喷
            if (gameObject.name.Equals("PigPao"))
            {
                GetComponent<Image>().enabled = false;
                OpenObj("PigYun");
                GetObj("XiaoHuangBack3").transform.SetParent(GetObj("PigYun").transform);
                GetObj("PigYun").transform.rotation = Quaternion.Euler(Vector3.zero);
                GetObj("PigYun").transform.position = GetObj("PigPao").transform.position;
                GetObj("XiaoHuangBack3").transform.DOMoveY(GetObj("XiaoHuangCry3").transform.position.y, 1).OnComplete(() => {
                    GetObj("XiaoHuangCry3").transform.position = GetObj("XiaoHuangBack3").transform.position;
                    GetObj("XiaoHuangCry3").transform.rotation = Quaternion.Euler(Vector3.zero);
                    CloseObj("XiaoHuangBack3");
                    OpenObj("XiaoHuangCry3");
                    GameOver("");
                });
            }
            if (gameObject.name.Equals("PigXiangSu2"))
            {
                GetComponent<Image>().enabled = false;
                OpenObj("PigXiangSuYun");
                GetObj("PigXiangSuYun").transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
                // This is the same drop as on the left, but PigXiangSuYun is then swapped for
                // PigXiangSuRou at the same spot before GameOver.
                GetObj("PigXiangSuYun").transform.position = GetObj("PigXiangSu2").transform.position;
                GetObj("XiaoHuangBack5").transform.SetParent(GetObj("PigXiangSuYun").transform);
                GetObj("XiaoHuangBack5").transform.DOMoveY(GetObj("XiaoHuangCry3").transform.position.y, 1).OnComplete(() => {
                    GetObj("XiaoHuangCry3").transform.position = GetObj("XiaoHuangBack5").transform.position;
                    GetObj("XiaoHuangCry3").transform.rotation = Quaternion.Euler(Vector3.zero);
                    CloseObj("PigXiangSuYun");
                    OpenObj("PigXiangSuRou");
                    GetObj("PigXiangSuRou").transform.position = GetObj("PigXiangSuYun").transform.position;
                    CloseObj("XiaoHuangBack5");
                    OpenObj("XiaoHuangCry3");
                    GameOver("此路不通像素版");
                });
            }
        }
    }
}
