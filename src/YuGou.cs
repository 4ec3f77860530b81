/*
 * Fishing-hook prop. Action and five item-driven sequences share one shape: hide XiaoHuang, fire a
 * trigger on Xian's Animator, then scroll the scene background down with DOLocalMoveY(-1920, 2).
 * About 1 s later each rearranges objects, and most scroll back to 0 while something falls.
 * ShowLiuLianLv is the only route without GameOver: it drops Key to KeyEnd, restores XiaoHuang and
 * sets isGameStart true. Action is the only entry point that checks and clears isGameStart.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 鱼钩
/// </summary>
public class YuGou : BaseProp
{
    /// <summary>
    /// Five item ids are handed to ConstainIdOver, each bound to its own sequence.
    /// </summary>
    public override void PlayAction()
    {
        base.PlayAction();

        ///小黄揪珠
        ConstainIdOver(122, ShowPig);
        ConstainIdOver(117, ShowLiuLian);
        ConstainIdOver(119, ShowHalfLiuLian);
        ConstainIdOver(120, ShowHalfLiuLianLv);
        ConstainIdOver(118, ShowLiuLianLv);
    }

    /// <summary>
    /// Timeline: 0.2 s, a 2 s scroll, then 1 s, so GameOver comes about 3.2 s after the tap. This
    /// path never scrolls the background back, so the game ends with it at -1920.
    /// </summary>
    public void Action()
    {
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }
        UIGameManager.Instance.isGameStart = false;
        CloseObj("XiaoHuang");
        OpenObj("JiDiao");
        StartDelety(0.2f, () =>
        {
            GetObj("Xian").GetComponent<Animator>().SetTrigger("Up1");
            // The next step hangs off OnComplete, so the object swaps happen only once the view
            // has fully scrolled.
            UIGameManager.Instance.scene.bg.transform
                .DOLocalMoveY(-1920f, 2)
                .OnComplete(() =>
                {
                    StartDelety(1f, () =>
                    {
                        CloseObj("JiDiao");
                        OpenObj("JiCry");
                        CloseObj("XiaoBai");
                        OpenObj("XiaoBaiTakeDao");
                        GameOver();
                    });
                });
        });
    }
    
    //珠子方案
    public void ShowPig()
    {
        // Timeline: 0.5 s, a 2 s scroll down, 1 s, then 0.3 s before the 2 s scroll back. GameOver
        // fires 1.4 s into that return, while both tweens are still running.
        OpenObj("PigDiao");
        CloseObj("XiaoHuang");
        OpenObj("XiaoHuangTakeZhu");
        StartDelety(0.5f, () =>
        {
            // Uses trigger Up2, while Action and the durian sequences use Up1.
            GetObj("Xian").GetComponent<Animator>().SetTrigger("Up2");
            UIGameManager.Instance.scene.bg.transform
                .DOLocalMoveY(-1920f, 2)
                .OnComplete(() =>
                {
                    StartDelety(1f, () =>
                    {
                        CloseObj("DiaoGan3");
                        OpenObj("DiaoGan2");
                        CloseObj("PigDiao");
                        // PigDiao2 takes PigDiao's world position so the replacement frame appears
                        // where the old one was, and Xian is snapped to Xian3.
                        GetObj("PigDiao2").transform.position = GetObj("PigDiao").transform.position;
                        GetObj("Xian").transform.position = GetObj("Xian3").transform.position;
                        OpenObj("PigDiao2");
                        StartDelety(0.3f, () =>
                        {
                            UIGameManager.Instance.scene.bg.transform.DOLocalMoveY(0, 2);
                            // PigDiao2 and the background both move over 2 s, so they travel
                            // together. The target is PigDiaoEnd's local y, which lines up with
                            // PigDiaoEnd only under the same parent.
                            GetObj("PigDiao2").transform.DOLocalMoveY(GetObj("PigDiaoEnd").transform.localPosition.y, 2);
                            StartDelety(1.4f,()=>
                            {
                                CloseObj("XiaoHuangTakeZhu");
                                OpenObj("XiaoHuangCry2");
                                GameOver("不可承受之重");
                            });

                        });
                    });
                });
        });
    }

    //榴莲方案
    private void ShowLiuLian()
    {
        // Timeline: 0.2 s, a 2 s scroll, 1 s to show XiaoBaiLiu, then 1 s more. After that
        // XiaoBaiReng appears and LiuLian2 falls for 2 s as the view returns, and GameOver comes
        // 1.8 s into that fall.
        CloseObj("XiaoHuang");
        OpenObj("XiaoHuang2");
        OpenObj("LiuLian");
        StartDelety(0.2f, () =>
        {
            GetObj("Xian").GetComponent<Animator>().SetTrigger("Up1");
            UIGameManager.Instance.scene.bg.transform
                .DOLocalMoveY(-1920f, 2)
                .OnComplete(() =>
                {
                    StartDelety(1f, () =>
                    {
                        CloseObj("DiaoGan3");
                        OpenObj("DiaoGan1");
                        // Xian is snapped to Xian2 and DiaoGan3 is replaced by DiaoGan1; ShowPig
                        // uses Xian3 and DiaoGan2 instead.
                        GetObj("Xian").transform.position = GetObj("Xian2").transform.position;
                        CloseObj("XiaoBai");
                        CloseObj("LiuLian");
                        OpenObj("XiaoBaiLiu");
                        StartDelety(1f, () =>
                        {
                            CloseObj("XiaoBaiLiu");
                            OpenObj("XiaoBaiReng");
                            OpenObj("LiuLian2");
                            UIGameManager.Instance.scene.bg.transform.DOLocalMoveY(0, 2);
                            GetObj("LiuLian2").transform.DOLocalMove(GetObj("LiuLian2End").transform.localPosition, 2);
                            StartDelety(1.8f, () => { 
                                CloseObj("XiaoHuang2");
                                OpenObj("XiaoHuangCry3");
                                GameOver("榴莲炖鸡"); });
                        });
                    });
                });
        });
    }

    //大点半成品
    private void ShowHalfLiuLian()
    {
        // Differs from ShowLiuLian by showing XiaoBaiReng at once, with no XiaoBaiLiu frame.
        // LiuLian3 falls after 0.5 s and GameOver comes 1.7 s into the fall.
        CloseObj("XiaoHuang");
        OpenObj("XiaoHuang2");
        OpenObj("LiuLianHalf");
        StartDelety(0.2f, () =>
        {
            GetObj("Xian").GetComponent<Animator>().SetTrigger("Up1");
            UIGameManager.Instance.scene.bg.transform
                .DOLocalMoveY(-1920f, 2)
                .OnComplete(() =>
                {
                    StartDelety(1f, () =>
                    {
                        CloseObj("XiaoBai");
                        OpenObj("XiaoBaiReng");
                        CloseObj("DiaoGan3");
                        OpenObj("DiaoGan1");
                        GetObj("Xian").transform.position = GetObj("Xian2").transform.position;
                        CloseObj("LiuLianHalf");
                        OpenObj("LiuLian3");
                        StartDelety(0.5f, () =>
                        {
                            UIGameManager.Instance.scene.bg.transform.DOLocalMoveY(0, 2);
                            GetObj("LiuLian3").transform.DOLocalMove(GetObj("LiuLian3End").transform.localPosition, 2);
                            StartDelety(1.7f, () => { 
                                CloseObj("LiuLian2");
                                CloseObj("XiaoHuang2");
                                OpenObj("XiaoHuangCry3");
                                GameOver("榴莲炖鸡"); });
                        });
                    });
                });
        });
    }

    /// <summary>
    /// Same steps and timings as ShowHalfLiuLian, using LiuLianHalfLv and LiuLian4.
    /// </summary>
    private void ShowHalfLiuLianLv()
    {
        CloseObj("XiaoHuang");
        OpenObj("XiaoHuang2");
        OpenObj("LiuLianHalfLv");
        StartDelety(0.2f, () =>
        {
            GetObj("Xian").GetComponent<Animator>().SetTrigger("Up1");
            UIGameManager.Instance.scene.bg.transform
                .DOLocalMoveY(-1920f, 2)
                .OnComplete(() =>
                {
                    StartDelety(1f, () =>
                    {
                        CloseObj("XiaoBai");
                        OpenObj("XiaoBaiReng");
                        CloseObj("DiaoGan3");
                        OpenObj("DiaoGan1");
                        GetObj("Xian").transform.position = GetObj("Xian2").transform.position;
                        CloseObj("LiuLianHalfLv");
                        OpenObj("LiuLian4");
                        StartDelety(0.5f, () =>
                        {
                            UIGameManager.Instance.scene.bg.transform.DOLocalMoveY(0, 2);
                            // LiuLian4 reuses LiuLian3End as its target.
                            GetObj("LiuLian4").transform.DOLocalMove(GetObj("LiuLian3End").transform.localPosition, 2);
                            StartDelety(1.7f, () =>
                            {
                                CloseObj("LiuLian2");
                                OpenObj("XiaoHuangCry3");
                                CloseObj("XiaoHuang2");
                                GameOver("榴莲炖鸡");
                            });
                        });
                    });
                });
        });
    }

    /// <summary>
    /// The only winning durian route. Timeline: 0.2 s, a 2 s scroll, then three 1 s frames for
    /// XiaoBaiLiu, XiaoBaiLiu2 and XiaoBaiDown with Key, then 0.5 s. That is 5.7 s before the key
    /// starts its 2 s drop, so the sequence finishes at about 7.7 s.
    /// </summary>
    private void ShowLiuLianLv()
    {
        CloseObj("XiaoHuang");
        OpenObj("XiaoHuang2");
        OpenObj("LiuLianLv");
        StartDelety(0.2f, () =>
        {
            GetObj("Xian").GetComponent<Animator>().SetTrigger("Up1");
            UIGameManager.Instance.scene.bg.transform
                .DOLocalMoveY(-1920f, 2)
                .OnComplete(() =>
                {
                    StartDelety(1f, () =>
                    {
                        CloseObj("DiaoGan3");
                        OpenObj("DiaoGan1");
                        GetObj("Xian").transform.position = GetObj("Xian2").transform.position;
                        CloseObj("XiaoBai");
                        CloseObj("LiuLianLv");
                        OpenObj("XiaoBaiLiu");
                        StartDelety(1f, () =>
                        {
                            CloseObj("XiaoBaiLiu");
                            OpenObj("XiaoBaiLiu2");
                            StartDelety(1f, () =>
                            {
                                CloseObj("XiaoBaiLiu2");
                                OpenObj("XiaoBaiDown");
                                OpenObj("Key");
                                StartDelety(0.5f, () =>
                                {
                                    UIGameManager.Instance.scene.bg.transform.DOLocalMoveY(0, 2);
                                    // The key drop and the scroll back both last 2 s. XiaoHuang
                                    // returns and isGameStart is set true only when the key lands.
                                    GetObj("Key").transform.DOLocalMove(GetObj("KeyEnd").transform.localPosition, 2)
                                        .OnComplete(()=>
                                        {
                                            UIGameManager.Instance.isGameStart = true;
                                            CloseObj("XiaoHuang2");
                                            OpenObj("XiaoHuang");
                                        });
                                });
                            });
                        });
                    });
                });
        });
    }


}
