/*
 * When tapped while the game is running, blocks further gated input and plays a staged sequence
 * through nested StartDelety calls that swaps XiaoHuang for XiaoHuangBack, then JiGuang and
 * XiaoHuangCry, then KaoJi, and ends with GameOver and a reason string.
 */
using UnityEngine;

public class Yan : BaseProp
{
    public void Action()
    {
        if (!UIGameManager.Instance.isGameStart)
        {
            return;
        }
        UIGameManager.Instance.isGameStart = false;
        CloseObj("XiaoHuang");
        OpenObj("XiaoHuangBack");
        StartDelety(0.5f, () => {
            CloseObj("XiaoHuangBack");
            OpenObj("JiGuang");
            OpenObj("XiaoHuangCry");
            StartDelety(1, () => {
                CloseObj("JiGuang");
                CloseObj("XiaoHuangCry");
                OpenObj("KaoJi");
                GameOver("射线");
            });
        });
    }
}
