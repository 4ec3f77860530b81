/*
 * When action 148 matches, ShowShan increments the shared scene.num and slides CIUp or CIDown to
 * CIEnd, choosing by this object's name, then hides itself.
 */
using DG.Tweening;

public class Ci : BaseProp
{
	public override void PlayAction()
	{
		base.PlayAction();
		ConstainIdRepeat(148, ShowShan);
	}

	private void ShowShan()
	{
		Singleton<UIGameManager>.Instance.scene.num++;
		// When the counter reaches 2, for example on the second call, TakeAway runs and the slide
		// below still follows.
		if (Singleton<UIGameManager>.Instance.scene.num >= 2)
		{
			TakeAway();
		}
		if (gameObject.name.Equals("CIUp1"))
		{
			GetObj("CIUp").transform.DOMove(GetObj("CIEnd").transform.position, 1f).OnComplete(delegate
			{
				CloseObj("CIUp");
				gameObject.SetActive(false);
			});
		}
		else if (gameObject.name.Equals("CIDown1"))
		{
			GetObj("CIDown").transform.DOMove(GetObj("CIEnd").transform.position, 0.5f).OnComplete(delegate
			{
				CloseObj("CIDown");
				gameObject.SetActive(false);
			});
		}
	}
}
