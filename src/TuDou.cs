/*
 * PlayAction registers action 109 once, for a Boom that removes Door, shows DoorArea and then
 * hands input back. Action instead fades in XiaoHuangBack4 and always ends in GameOver after the
 * Boom fade.
 */
using DG.Tweening;
using UnityEngine.UI;

public class TuDou : BaseProp
{
	public override void PlayAction()
	{
		base.PlayAction();
		ConstainIdOnce(109, delegate
		{
			Singleton<UIGameManager>.Instance.isGameStart = false;
			CloseObj("XiaoHuang");
			OpenObj("XiaoHuangTake");
			StartDelety(1f, delegate
			{
				OpenObj("Boom");
				CloseObj("Door");
				OpenObj("DoorArea");
				GetComponent<Image>().enabled = false;
				// The 0.5 s swap back to XiaoHuang runs in parallel with the Boom fade-out, and
				// input returns only when that fade completes.
				StartDelety(0.5f, delegate
				{
					CloseObj("XiaoHuangTake");
					OpenObj("XiaoHuang");
				});
				FadeClose("Boom", delegate
				{
					Singleton<UIGameManager>.Instance.isGameStart = true;
				});
			});
		});
	}

	public void Action()
	{
		if (Singleton<UIGameManager>.Instance.isGameStart)
		{
			Singleton<UIGameManager>.Instance.isGameStart = false;
			CloseObj("XiaoHuang");
			FadeOpen(GetObj("XiaoHuangBack4"), delegate
			{
				StartDelety(1f, delegate
				{
					OpenObj("Boom");
					CloseObj("XiaoHuangBack4");
					CloseObj("Door");
					GetComponent<Image>().enabled = false;
					FadeClose("Boom", delegate
					{
						GameOver();
					});
				});
			});
		}
	}
}
