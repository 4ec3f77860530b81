/*
 * Plays one of two scripted sequences when the box is activated during play. It clears the shared
 * isGameStart flag first, so nothing else reacts while the tweens run. If XiaoHuang and XiaoBai
 * are both active, or XiaoBaiErJi is, Quan4 turns and flies to Quan5, a one-second-per-step 3-2-1
 * countdown runs, and the game ends. Otherwise Quan drops, and what follows depends on which
 * XiaoHuang object is active. Scene objects are addressed by string keys through GetObj, OpenObj
 * and CloseObj.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Box : BaseProp
{
	private bool isClick;

	public void Action()
	{
		if (Singleton<UIGameManager>.Instance.isGameStart)
		{
			Singleton<UIGameManager>.Instance.isGameStart = false;
			GetComponent<Image>().enabled = false;
			OpenObj("BoxOpen");
			OpenObj("Key");
			// Parentheses group the pair: both XiaoHuang and XiaoBai must be active, or
			// XiaoBaiErJi alone suffices.
			if ((GetObj("XiaoHuang").activeSelf && GetObj("XiaoBai").activeSelf) || GetObj("XiaoBaiErJi").activeSelf)
			{
				OpenObj("Quan4");
				// Each step starts only in the previous step's OnComplete, so the chain is
				// sequential: 1 s rotate + 1 s move + three 1 s delays ≈ 5 s before GameOver.
				GetObj("Quan4").transform.DORotate(new Vector3(0f, 0f, 115.58f), 1f).OnComplete(delegate
				{
					GetObj("Quan4").transform.DOMove(GetObj("Quan5").transform.position, 1f).OnComplete(delegate
					{
						OpenObj("3");
						StartDelety(1f, delegate
						{
							CloseObj("3");
							OpenObj("2");
							StartDelety(1f, delegate
							{
								CloseObj("2");
								OpenObj("1");
								StartDelety(1f, delegate
								{
									CloseObj("1");
									CloseObj("Quan4");
									OpenObj("Boom");
									CloseObj("XiaoHuang2");
									OpenObj("XiaoHuangCry3");
									GameOver("惊喜礼物");
								});
							});
						});
					});
				});
				// Without this return, the Quan sequence below would start in parallel with the
				// countdown.
				return;
			}
			OpenObj("Quan");
			GetObj("Quan").transform.DOMoveY(GetObj("Quan2").transform.position.y, 1f).OnComplete(delegate
			{
				CloseObj("Quan");
				// If neither XiaoHuang2 nor XiaoHuang is active, only Quan closes and isGameStart
				// stays false.
				if (GetObj("XiaoHuang2").activeSelf)
				{
					StartDelety(1f, delegate
					{
						OpenObj("Quan2");
						GetObj("Quan2").transform.DOMove(GetObj("Quan2End").transform.position, 1f).OnComplete(delegate
						{
							GameOver("天马流星拳");
						});
						// Started alongside the Quan2 move, so at 0.8 s XiaoHuang2 becomes
						// XiaoHuangQuan, 0.2 s before the 1 s move completes and GameOver fires.
						StartDelety(0.8f, delegate
						{
							CloseObj("XiaoHuang2");
							OpenObj("XiaoHuangQuan");
						});
					});
				}
				else if (GetObj("XiaoHuang").activeSelf)
				{
					Singleton<UIGameManager>.Instance.ChangeBgPosition(1);
					StartDelety(1f, delegate
					{
						OpenObj("Quan3");
						GetObj("QuanXiaoBai").GetComponent<Animator>().enabled = true;
						StartDelety(1f, delegate
						{
							CloseObj("XiaoBaiErJiDingWei");
							// This is the only branch in this method that hands input back by
							// setting isGameStart to true.
							Singleton<UIGameManager>.Instance.isGameStart = true;
						});
					});
				}
			});
		}
	}
}
