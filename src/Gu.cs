/*
 * When action 153 matches, the image is hidden, GuOpen shows for 0.5 s, then Boom2 appears and the
 * game ends.
 */
using DG.Tweening;
using UnityEngine.UI;

public class Gu : BaseProp
{
	public override void PlayAction()
	{
		base.PlayAction();
		ConstainIdOver(153, ShowDou);
	}

	private void ShowDou()
	{
		GetComponent<Image>().enabled = false;
		OpenObj("GuOpen");
		StartDelety(0.5f, delegate
		{
			CloseObj("GuOpen");
			OpenObj("Boom2");
			GameOver("大爆炸");
		});
	}
}
