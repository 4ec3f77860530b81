/*
 * Acts only during play while the shared scene.num is 0. It fades in XiaoHuang2, then swaps Box
 * for BoxOpen and hides XiaoBai; 0.2 s later XiaoHuang2Fly appears.
 */
using DG.Tweening;

public class RedButton : BaseProp
{
	public void Action()
	{
		if (!Singleton<UIGameManager>.Instance.isGameStart)
		{
			return;
		}
		if (Singleton<UIGameManager>.Instance.scene.num == 0)
		{
			Singleton<UIGameManager>.Instance.isGameStart = false;
			CloseObj("XiaoHuang");
			FadeOpen("XiaoHuang2", delegate
			{
				StartDelety(0.5f, delegate
				{
					CloseObj("Box");
					OpenObj("BoxOpen");
					CloseObj("XiaoBai");
					StartDelety(0.2f, delegate
					{
						CloseObj("XiaoHuang2");
						OpenObj("XiaoHuang2Fly");
						// Two timers from the same moment: the background moves to position 1 at
						// 0.4 s, and the game ends at 1 s with an empty title.
						StartDelety(0.4f, delegate
						{
							Singleton<UIGameManager>.Instance.ChangeBgPosition(1);
						});
						StartDelety(1f, delegate
						{
							CloseObj("XiaoHuang2Fly");
							OpenObj("XiaoHuangZhong3");
							GameOver("");
						});
					});
				});
			});
		}
	}
}
