/*
 * Plays fall endings. Action runs only while isGameStart is true and RopeNo3 is inactive. It then
 * chooses its animation set by whether XiaoHuang or XiaoHuangPao is active. XiaoHuang.ActionS13 is
 * what closes RopeNo3. ActionS18 is a separate variant in which a second object falls alongside.
 * Both entry points clear isGameStart before animating.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Hole:BaseProp{

    public void Action(){
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }
            
        // While RopeNo3 is active the tap is ignored without touching isGameStart.
        if(GetObj("RopeNo3").activeSelf){
            return;
        }

        // The flag is cleared before the branch check, so if neither XiaoHuang nor XiaoHuangPao is
        // active no ending plays and isGameStart stays false.
        UIGameManager.Instance.isGameStart = false;

        if(GetObj("XiaoHuang").activeSelf){
            CloseObj("XiaoHuang");
            FadeOpen(GetObj("XiaoHuangBack"),()=>{
                StartDelety(1f, () =>
                {
                    CloseObj("XiaoHuangBack");
                    OpenObj("XiaoHuangBack3");
                    GetObj("XiaoHuangBack3").transform.DOMove(GetObj("XiaoHuangBack3End").transform.position,1)
                        .OnComplete(()=>{
                            CloseObj("XiaoHuangBack3");
                            GameOver("深坑");
                        });
                });
            },1);
        } else if(GetObj("XiaoHuangPao").activeSelf){
            CloseObj("XiaoHuangPao");
            FadeOpen(GetObj("XiaoHuangBack4"),()=>{
                StartDelety(1f, () =>
                {
                    CloseObj("XiaoHuangBack4");
                    OpenObj("XiaoHuangBack5");
                    GetObj("XiaoHuangBack5").transform.DOMove(GetObj("XiaoHuangBack3End").transform.position,1)
                        .OnComplete(()=>{
                            CloseObj("XiaoHuangBack5");
                            GameOver("深坑");
                        });
                });
            },1);
        }
    }

    /// <summary>
    /// Two tweens start at once: XiaoHuang2 takes 1 s to reach XiaoHuang2ENd and TieZhan takes 1.2
    /// s to reach TieZhanEnd. GameOver hangs off the 1 s tween, so it fires 0.2 s before TieZhan
    /// arrives.
    /// </summary>
    public void ActionS18(){
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }
        
        UIGameManager.Instance.isGameStart = false;
        CloseObj("XiaoHuang");
        OpenObj("XiaoHuang2");
        OpenObj("TieZhan");

        GetObj("XiaoHuang2").transform.DOMove(GetObj("XiaoHuang2ENd").transform.position,1).OnComplete(()=>{
            CloseObj("XiaoHuang2");
            OpenObj("XiaoHuang2ENd");
            GameOver("高空坠物");
        });
        GetObj("TieZhan").transform.DOMove(GetObj("TieZhanEnd").transform.position,1.2f);
    }

}
