/*
 * Handles a tap on the Water prop. With XiaoBaiDao active, the prop goes into ItemPack and hides;
 * otherwise input is locked and a losing sequence plays that ends in GameOver.
 */
using UnityEngine;
using System;

public class Water : BaseProp
{
    public void Action(){
        if(!Singleton<UIGameManager>.Instance.isGameStart)
            return;
        // The pickup branch leaves isGameStart set, so play continues after collecting.
        if(GetObj("XiaoBaiDao").activeSelf){
            Singleton<ItemPack>.Instance.PutIn(gameObject.GetComponent<Prop>());
            gameObject.SetActive(false);
            return;
        }
        Singleton<UIGameManager>.Instance.isGameStart = false;
        CloseObj("YinYing1");
        CloseObj("XiaoHuang");
        FadeOpen("YinYing4");
        FadeOpen("XiaoHuangBack", ()=>{
            StartDelety(0.2f, ()=>{
                CloseObj("XiaoBai");
                OpenObj("XiaoBaiTakeDao");
                StartDelety(0.2f, ()=>{
                    CloseObj("YinYing4");
                    CloseObj("XiaoHuangBack");
                    OpenObj("YinYing3");
                    OpenObj("XiaoHuangCry");
                    GameOver();
                });
            });
        });
    }
}
