/*
 * Plays a flight attempt chosen by UIGameManager.currentPosition (0, 1 or 2) and by which
 * XiaoHuang variant is active. Every step is chained through OnComplete or StartDelety, so each
 * sprite appears only for its own leg of the path. GameCompelete is reached only at position 2
 * with XiaoHuangFly and Ta2 both active; every other branch ends in GameOver with a title.
 * isGameStart is cleared on entry and is not set back anywhere in this file.
 */
using DG.Tweening;

public class Fly : BaseProp
{
	public void Action()
	{
		if (Singleton<UIGameManager>.Instance.isGameStart)
		{
			// Cleared before any branching, so further taps are ignored once a sequence starts.
			Singleton<UIGameManager>.Instance.isGameStart = false;
			if (Singleton<UIGameManager>.Instance.currentPosition == 0)
			{
				// At position 0, the walking variant runs for 1.5 s to XiaoHuangBack4's spot and
				// ends the game 0.5 s later.
				if (GetObj("XiaoHuang").activeSelf)
				{
					CloseObj("XiaoHuang");
					OpenObj("XiaoHuangRun");
					GetObj("XiaoHuangRun").transform.DOMove(GetObj("XiaoHuangBack4").transform.position, 1.5f).OnComplete(delegate
					{
						CloseObj("XiaoHuangRun");
						OpenObj("XiaoHuangBack4");
						StartDelety(0.5f, delegate
						{
							CloseObj("XiaoHuangBack4");
							OpenObj("XiaoHuangYun");
							GameOver("鸡不会飞");
						});
					});
				}
				else if (GetObj("XiaoHuangFly").activeSelf)
				{
					CloseObj("XiaoHuangFly");
					OpenObj("XiaoHuangFly2");
					StartDelety(0.5f, delegate
					{
						CloseObj("XiaoHuangFly2");
						OpenObj("XiaoHuangFlyRun");
						// Three 1 s legs: to XiaoHuangQiFly, to XiaoHuangZhuang, then a
						// vertical-only drop to XiaoHuangZhuangYun's y. Each target's position is
						// read as the destination before that object is shown.
						GetObj("XiaoHuangFlyRun").transform.DOMove(GetObj("XiaoHuangQiFly").transform.position, 1f).OnComplete(delegate
						{
							CloseObj("XiaoHuangFlyRun");
							OpenObj("XiaoHuangQiFly");
							GetObj("XiaoHuangQiFly").transform.DOMove(GetObj("XiaoHuangZhuang").transform.position, 1f).OnComplete(delegate
							{
								CloseObj("XiaoHuangQiFly");
								OpenObj("XiaoHuangZhuang");
								GetObj("XiaoHuangZhuang").transform.DOMoveY(GetObj("XiaoHuangZhuangYun").transform.position.y, 1f).OnComplete(delegate
								{
									CloseObj("XiaoHuangZhuang");
									OpenObj("XiaoHuangZhuangYun");
									GameOver("坠机");
								});
							});
						});
					});
				}
			}
			else if (Singleton<UIGameManager>.Instance.currentPosition == 1)
			{
				// Position 1 hides both variants whatever was active, so this branch runs
				// regardless of which one was shown.
				CloseObj("XiaoHuang");
				CloseObj("XiaoHuangFly");
				FadeOpen(GetObj("XiaoHuangBack3"), delegate
				{
					CloseObj("XiaoBai");
					OpenObj("XiaoBaiTakeDao");
					StartDelety(1f, delegate
					{
						CloseObj("XiaoHuangBack3");
						OpenObj("XiaoHuangCry");
						GameOver("飘香四溢");
					});
				});
			}
			else if (Singleton<UIGameManager>.Instance.currentPosition == 2)
			{
				if (GetObj("XiaoHuang").activeSelf)
				{
					CloseObj("XiaoHuang");
					OpenObj("XiaoHuangRun");
					GetObj("XiaoHuangRun").transform.DOMove(GetObj("XiaoHuangRunEnd").transform.position, 2f).OnComplete(delegate
					{
						CloseObj("XiaoHuangRun");
						CloseObj("XiaoBai");
						OpenObj("XiaoBaiTakeDao");
						OpenObj("XiaoHuangCry");
						StartDelety(0.5f, delegate
						{
							// The background moves to position 1 only after the 2 s run and a 0.5
							// s pause, right before GameOver.
							Singleton<UIGameManager>.Instance.ChangeBgPosition(1);
							GameOver("飘香四溢");
						});
					});
				}
				else if (GetObj("XiaoHuangFly").activeSelf)
				{
					// Ta2 decides the outcome: active leads to the completed flight, inactive
					// leads to the Kong/Kong2 failure.
					if (GetObj("Ta2").activeSelf)
					{
						CloseObj("XiaoHuangFly");
						OpenObj("XiaoHuangFlyRun");
						GetObj("XiaoHuangFlyRun").transform.DOMove(GetObj("XiaoHuangRunEnd").transform.position, 2f).OnComplete(delegate
						{
							CloseObj("XiaoHuangFlyRun");
							OpenObj("XiaoHuangQiFly2");
							StartDelety(1f, delegate
							{
								// The background returns to position 0, and the flight tween
								// starts 0.2 s later.
								Singleton<UIGameManager>.Instance.ChangeBgPosition(0);
								StartDelety(0.2f, delegate
								{
									GetObj("XiaoHuangQiFly2").transform.DOMove(GetObj("XiaoHuangQiFly2End").transform.position, 1f).OnComplete(delegate
									{
										CloseObj("XiaoHuangQiFly2");
										OpenObj("XiaoHuangQiFlyCe");
										GetObj("XiaoHuangQiFlyCe").transform.DOMove(GetObj("XiaoHuangQiFlyCeEnd").transform.position, 1f).OnComplete(delegate
										{
											CloseObj("XiaoHuangQiFlyCe");
											// Called with an empty string. This is the only
											// completion path in this file.
											GameCompelete("");
										});
									});
								});
							});
						});
					}
					else
					{
						CloseObj("XiaoHuangFly");
						OpenObj("XiaoHuangFlyRun");
						GetObj("XiaoHuangFlyRun").transform.DOMove(GetObj("XiaoHuangRunEnd").transform.position, 2f).OnComplete(delegate
						{
							CloseObj("XiaoHuangFlyRun");
							// Kong is swapped for Kong2 at the end of the 2 s run, 0.5 s before
							// the background resets and the game ends.
							CloseObj("Kong");
							OpenObj("Kong2");
							StartDelety(0.5f, delegate
							{
								Singleton<UIGameManager>.Instance.ChangeBgPosition(0);
								GameOver("指挥失误");
							});
						});
					}
				}
			}
		}
	}
}
