/*
 * Holds one entry point per scene layout of the ice box (S2, S4 upper and lower, S5, S7). Each
 * does nothing unless isGameStart is set, and otherwise clears it before animating. The two S4
 * methods share a one-time path gated by PanZiSui and the shared scene.num: the first to run
 * raises the counter, so later calls take the plain path. ActionS4Up's paths hand input back,
 * while ActionS4Down's always end the game. S5 and S7 play the same Zhangyu capture ending; S5
 * plays it only when XiaoHuang is active.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class IceBox : BaseProp
{
	public void ActionS2Down()
	{
		if (!Singleton<UIGameManager>.Instance.isGameStart)
		{
			return;
		}
		Singleton<UIGameManager>.Instance.isGameStart = false;
		CloseObj("XiaoHuang");
		CloseObj("YinYing1");
		OpenObj("YinYing3");
		OpenObj("XiaoHuangBack");
		// Two nested 0.5 s waits: the box opens at 0.5 s and the game ends at 1.0 s.
		StartDelety(0.5f, delegate
		{
			GetComponent<Image>().enabled = false;
			OpenObj("IceBoxDownOpen");
			OpenObj("XiaoBai");
			StartDelety(0.5f, delegate
			{
				CloseObj("YinYing3");
				CloseObj("XiaoHuangBack");
				OpenObj("YinYing2");
				OpenObj("XiaoHuangCry");
				GameOver("好奇心");
			});
		});
	}

	public void ActionS4Up()
	{
		if (!Singleton<UIGameManager>.Instance.isGameStart)
		{
			return;
		}
		// One-time path. num goes from 0 to 1 here, so a second call, from either S4 method, falls
		// through to the plain path.
		if (GetObj("PanZiSui").activeSelf && Singleton<UIGameManager>.Instance.scene.num <= 0)
		{
			Singleton<UIGameManager>.Instance.isGameStart = false;
			Singleton<UIGameManager>.Instance.scene.num++;
			// Guarded close, since the lid may already be shown open.
			if (GetObj("IceBoxUpClose").activeSelf)
			{
				CloseObj("IceBoxUpClose");
			}
			OpenObj("IceBoxUpOpen");
			CloseObj("YinYing1");
			CloseObj("XiaoHuang");
			FadeOpen("XiaoHuang2");
			// Two timers start together: the lid closes at 0.5 s, and the door sequence starts
			// independently at 1 s.
			StartDelety(0.5f, delegate
			{
				CloseObj("IceBoxUpOpen");
				OpenObj("IceBoxUpClose");
			});
			StartDelety(1f, delegate
			{
				CloseObj("DoorClose");
				OpenObj("DoorOpen");
				FadeOpen("XiaoBaiRun", delegate
				{
					CloseObj("DoorOpen");
					OpenObj("DoorClose");
					GetObj("XiaoBaiRun").GetComponent<Animator>().enabled = true;
					// Moves in local coordinates over 3 s, with the Animator on only while
					// XiaoBaiRun travels and switched off on arrival.
					GetObj("XiaoBaiRun").transform.DOLocalMove(GetObj("XiaoBaiRunEnd").transform.localPosition, 3f).OnComplete(delegate
					{
						GetObj("XiaoBaiRun").GetComponent<Animator>().enabled = false;
						// A 180° Y rotation mirrors XiaoBaiRun once it reaches XiaoBaiRunEnd.
						GetObj("XiaoBaiRun").transform.rotation = Quaternion.Euler(new Vector3(0f, 180f, 0f));
						CloseObj("IceBoxUpClose");
						OpenObj("IceBoxUpOpen");
						StartDelety(0.2f, delegate
						{
							CloseObj("XiaoHuang2");
							FadeOpen("YinYing1");
							FadeOpen("XiaoHuang");
							// Input returns only 0.2 s after the box reopens, once XiaoHuang and
							// YinYing1 have started fading back in.
							Singleton<UIGameManager>.Instance.isGameStart = true;
						});
					});
				});
			});
			return;
		}
		// Plain path timeline: the box opens at 0 s, closes at 0.5 s and reopens at 1.5 s; at 2.0
		// s everything resets and input returns.
		Singleton<UIGameManager>.Instance.isGameStart = false;
		CloseObj("IceBoxUpClose");
		OpenObj("IceBoxUpOpen");
		CloseObj("YinYing1");
		CloseObj("XiaoHuang");
		FadeOpen("XiaoHuang2");
		StartDelety(0.5f, delegate
		{
			CloseObj("IceBoxUpOpen");
			OpenObj("IceBoxUpClose");
		});
		StartDelety(1.5f, delegate
		{
			CloseObj("IceBoxUpClose");
			OpenObj("IceBoxUpOpen");
			StartDelety(0.5f, delegate
			{
				CloseObj("XiaoHuang2");
				OpenObj("XiaoHuang");
				OpenObj("YinYing1");
				// Leaves the box closed, matching the state before the tap.
				OpenObj("IceBoxUpClose");
				CloseObj("IceBoxUpOpen");
				Singleton<UIGameManager>.Instance.isGameStart = true;
			});
		});
	}

	public void ActionS4Down()
	{
		if (!Singleton<UIGameManager>.Instance.isGameStart)
		{
			return;
		}
		// Same guard and same shared scene.num as ActionS4Up, so whichever S4 method runs first
		// uses up this path.
		if (GetObj("PanZiSui").activeSelf && Singleton<UIGameManager>.Instance.scene.num <= 0)
		{
			Singleton<UIGameManager>.Instance.isGameStart = false;
			Singleton<UIGameManager>.Instance.scene.num++;
			if (GetObj("IceBoxDownClose").activeSelf)
			{
				CloseObj("IceBoxDownClose");
			}
			OpenObj("IceBoxDownOpen");
			CloseObj("YinYing1");
			CloseObj("XiaoHuang");
			FadeOpen("XiaoHuang3");
			StartDelety(0.5f, delegate
			{
				CloseObj("IceBoxDownOpen");
				OpenObj("IceBoxDownClose");
			});
			StartDelety(1f, delegate
			{
				CloseObj("DoorClose");
				OpenObj("DoorOpen");
				FadeOpen("XiaoBaiRun", delegate
				{
					CloseObj("DoorOpen");
					OpenObj("DoorClose");
					GetObj("XiaoBaiRun").GetComponent<Animator>().enabled = true;
					GetObj("XiaoBaiRun").transform.DOLocalMove(GetObj("XiaoBaiRunEnd").transform.localPosition, 3f).OnComplete(delegate
					{
						GetObj("XiaoBaiRun").GetComponent<Animator>().enabled = false;
						CloseObj("IceBoxDownClose");
						OpenObj("IceBoxDownOpen");
						// Both S4 lower paths end the same way, with XiaoHuang3 swapped for
						// XiaoHuang3Ice and the same GameOver title.
						CloseObj("XiaoHuang3");
						OpenObj("XiaoHuang3Ice");
						GameOver("鸡冻");
					});
				});
			});
			return;
		}
		Singleton<UIGameManager>.Instance.isGameStart = false;
		CloseObj("IceBoxDownClose");
		OpenObj("IceBoxDownOpen");
		CloseObj("YinYing1");
		CloseObj("XiaoHuang");
		FadeOpen("XiaoHuang3");
		StartDelety(0.5f, delegate
		{
			CloseObj("IceBoxDownOpen");
			OpenObj("IceBoxDownClose");
		});
		// Plain path: the game ends 1.5 s after the tap, with no reset of the scene.
		StartDelety(1.5f, delegate
		{
			CloseObj("IceBoxDownClose");
			OpenObj("IceBoxDownOpen");
			CloseObj("XiaoHuang3");
			OpenObj("XiaoHuang3Ice");
			GameOver("鸡冻");
		});
	}

	public void ActionS5Down()
	{
		if (!Singleton<UIGameManager>.Instance.isGameStart)
		{
			return;
		}
		// After the fade, the timeline is 1 s wait, 0.5 s Zhangyu, 1 s Zhangyu2, then 1 s of
		// XiaoHuangZhua before GameOver.
		if (GetObj("XiaoHuang").activeSelf)
		{
			Singleton<UIGameManager>.Instance.isGameStart = false;
			CloseObj("XiaoHuang");
			FadeOpen(GetObj("XiaoHuangBack3"), delegate
			{
				StartDelety(1f, delegate
				{
					GetComponent<Image>().enabled = false;
					CloseObj("IceBoxDownClose");
					OpenObj("IceBoxDownOpen");
					OpenObj("Zhangyu");
					StartDelety(0.5f, delegate
					{
						CloseObj("Zhangyu");
						OpenObj("Zhangyu2");
						StartDelety(1f, delegate
						{
							CloseObj("Zhangyu2");
							CloseObj("XiaoHuangBack3");
							OpenObj("Zhangyu");
							OpenObj("XiaoHuangZhua");
							StartDelety(1f, delegate
							{
								CloseObj("IceBoxDownOpen");
								OpenObj("IceBoxDownClose");
								CloseObj("Zhangyu");
								CloseObj("XiaoHuangZhua");
								GameOver("克苏鲁");
							});
						});
					});
				});
			});
		}
		else
		{
			// Without XiaoHuang, only an active DaHuang reacts: the box opens and Zhangyu shows,
			// with isGameStart left set and no game end.
			if (!GetObj("DaHuang").activeSelf)
			{
				return;
			}
			CloseObj("IceBoxDownClose");
			OpenObj("IceBoxDownOpen");
			OpenObj("Zhangyu");
		}
	}

	/// <summary>
	/// Same capture ending as ActionS5Down but without the XiaoHuang check, fading in XiaoHuangBack
	/// and holding the first Zhangyu frame for 1 s instead of 0.5 s.
	/// </summary>
	public void ActionS7()
	{
		if (Singleton<UIGameManager>.Instance.isGameStart)
		{
			Singleton<UIGameManager>.Instance.isGameStart = false;
			CloseObj("XiaoHuang");
			FadeOpen(GetObj("XiaoHuangBack"), delegate
			{
				StartDelety(1f, delegate
				{
					GetComponent<Image>().enabled = false;
					CloseObj("IceBoxDownClose");
					OpenObj("IceBoxDownOpen");
					OpenObj("Zhangyu");
					StartDelety(1f, delegate
					{
						CloseObj("Zhangyu");
						OpenObj("Zhangyu2");
						StartDelety(1f, delegate
						{
							CloseObj("Zhangyu2");
							CloseObj("XiaoHuangBack");
							OpenObj("Zhangyu");
							OpenObj("XiaoHuangZhua");
							StartDelety(1f, delegate
							{
								CloseObj("IceBoxDownOpen");
								OpenObj("IceBoxDownClose");
								CloseObj("Zhangyu");
								CloseObj("XiaoHuangZhua");
								GameOver("克苏鲁");
							});
						});
					});
				});
			});
		}
	}
}
