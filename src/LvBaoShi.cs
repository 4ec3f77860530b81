/*
 * Gem prop: when Dian1 is inactive a tap puts it into ItemPack and hides it; otherwise it plays a
 * losing animation and calls GameOver without a title.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LvBaoShi:BaseProp{

    public void Action(){
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }

        // The pick-up path leaves isGameStart untouched; only the losing path clears it.
        if(!GetObj("Dian1").activeSelf){
            ItemPack.Instance.PutIn(GetComponent<Prop>());
            gameObject.SetActive(false);
            return;
        }

        UIGameManager.Instance.isGameStart = false;
        CloseObj("XiaoHuang");

        FadeOpen(GetObj("XiaoHuangBack3"),()=>{
            StartDelety(1f, () =>
            {
                CloseObj("XiaoHuangBack3");
                OpenObj("XiaoHuangDian2");
                GameOver();

            });
        },1);
    }
}
