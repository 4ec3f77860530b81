/*
 * Registers four handlers through ConstainIdOver for action ids 137, 140, 138 and 141. Each
 * handler hides XiaoHuang and fades in a different back-view object before reacting. ShowHu and
 * ShowDiaoHu differ only in which back object they use, and both end with the same GameOver title.
 * ShowCao ends with an untitled GameOver. ShowDiaoCao is the only one that continues play: it
 * moves Niu to NiuEnd, re-enables MuBan raycasts, shows XiaoHuang again and sets isGameStart.
 */
using DG.Tweening;
using UnityEngine.UI;

public class Niu : BaseProp
{
	public override void PlayAction()
	{
		base.PlayAction();
		ConstainIdOver(137, ShowHu);
		ConstainIdOver(140, ShowDiaoHu);
		ConstainIdOver(138, ShowCao);
		ConstainIdOver(141, ShowDiaoCao);
	}

	private void ShowHu()
	{
		CloseObj("XiaoHuang");
		FadeOpen(GetObj("XiaoHuangBack"), delegate
		{
			StartDelety(0.5f, delegate
			{
				GetComponent<Image>().enabled = false;
				OpenObj("NiuPie");
				StartDelety(1f, delegate
				{
					CloseObj("NiuPie");
					OpenObj("NiuPa");
					CloseObj("XiaoHuangBack");
					OpenObj("XiaoHuangCry2");
					GameOver("不屑");
				});
			});
		});
	}

	private void ShowDiaoHu()
	{
		CloseObj("XiaoHuang");
		FadeOpen(GetObj("XiaoHuangBack4"), delegate
		{
			StartDelety(0.5f, delegate
			{
				GetComponent<Image>().enabled = false;
				OpenObj("NiuPie");
				StartDelety(1f, delegate
				{
					CloseObj("NiuPie");
					OpenObj("NiuPa");
					CloseObj("XiaoHuangBack4");
					OpenObj("XiaoHuangCry2");
					GameOver("不屑");
				});
			});
		});
	}

	private void ShowCao()
	{
		CloseObj("XiaoHuang");
		FadeOpen(GetObj("XiaoHuangBack5"), delegate
		{
			StartDelety(0.5f, delegate
			{
				// Cao2 is hidden at the same moment NiuEat appears.
				CloseObj("Cao2");
				GetComponent<Image>().enabled = false;
				OpenObj("NiuEat");
				StartDelety(1f, delegate
				{
					CloseObj("NiuEat");
					OpenObj("NiuPa");
					CloseObj("XiaoHuangBack5");
					OpenObj("XiaoHuangCry4");
					GameOver();
				});
			});
		});
	}

	private void ShowDiaoCao()
	{
		CloseObj("XiaoHuang");
		FadeOpen(GetObj("XiaoHuangBack6"), delegate
		{
			StartDelety(0.5f, delegate
			{
				// Reparented under this prop's transform before the move, so it follows this
				// transform from then on.
				GetObj("XiaoHuangBack6").transform.SetParent(transform);
				GetObj("Niu").transform.DOMove(GetObj("NiuEnd").transform.position, 2f).OnComplete(delegate
				{
					StartDelety(1f, delegate
					{
						CloseObj("Niu");
						CloseObj("XiaoHuangBack6");
						// MuBan becomes clickable again only after Niu has left and the 1 s wait
						// has passed.
						OpenImageRaycast(GetObj("MuBan"));
						OpenObj("XiaoHuang");
						Singleton<UIGameManager>.Instance.isGameStart = true;
					});
				});
			});
		});
	}
}
