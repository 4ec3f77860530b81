/*
 * When action 145 matches, GaoZi2 is shown for 2 s and then replaced by Hole.
 */
using DG.Tweening;

public class Wall : BaseProp
{
	public override void PlayAction()
	{
		base.PlayAction();
		ConstainIdOnce(145, ShowGao);
	}

	public void ShowGao()
	{
		OpenObj("GaoZi2");
		StartDelety(2f, delegate
		{
			CloseObj("GaoZi2");
			OpenObj("Hole");
		});
	}
}
