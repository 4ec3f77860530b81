/*
 * A tap during play either stores the coin in ItemPack when XianBa is active, or, when XianCha is
 * active, locks input, fades in XiaoHuangBack and ends the game 0.5 s later.
 */
using DG.Tweening;

public class Coin : BaseProp
{
	public void Action()
	{
		if (Singleton<UIGameManager>.Instance.isGameStart)
		{
			if (GetObj("XianBa").activeSelf)
			{
				Singleton<ItemPack>.Instance.PutIn(GetComponent<Prop>());
				gameObject.SetActive(false);
			}
			else if (GetObj("XianCha").activeSelf)
			{
				Singleton<UIGameManager>.Instance.isGameStart = false;
				CloseObj("XiaoHuang");
				FadeOpen(GetObj("XiaoHuangBack"), delegate
				{
					StartDelety(0.5f, delegate
					{
						CloseObj("XiaoHuangBack");
						OpenObj("XiaoHuangDong");
						GameOver();
					});
				});
			}
		}
	}
}
