/*
 * Drives a tutorial door. PlayAction reacts to id 101 once through ConstainIdOnce by swapping
 * MenBa for MenBa2 and calling Tutorial Next and StopMove. Action, gated on isGameStart, plays a
 * door sequence that stores QBTutorial as 1 and then calls GameCompelete.
 */
using UnityEngine;

public class DoorS25 : BaseProp
{
    public override void PlayAction()
    {
        base.PlayAction();
        ConstainIdOnce(101, ()=>{
            CloseObj("MenBa");
            OpenObj("MenBa2");
            Singleton<Tutorial>.Instance.Next();
            Singleton<Tutorial>.Instance.StopMove();
        });
    }
    public void Action(){
        if(!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        // Cleared before the sequence starts, so repeat taps and any handler that checks the flag
        // return early.
        Singleton<UIGameManager>.Instance.isGameStart = false;
        Singleton<Tutorial>.Instance.Next();
        CloseObj("XiaoHuang");
        CloseImage(gameObject);
        OpenObj("DoorOpen");
        OpenObj("XiaoHuangBack2");
        StartDelety(0.5f, ()=>{
            FadeClose(GetObj("XiaoHuangBack2"), ()=>{
                CloseObj("DoorOpen");
                OpenImage(gameObject);
                PlayerPrefs.SetInt("QBTutorial", 1);
                StartDelety(2, ()=>{
                    Singleton<UIGameManager>.Instance.GameCompelete();
                });
            }, isHide:true);
        });
    }
}
