/*
 * Paged collection gallery that slides two ItemContent pages past each other. The page number
 * lives in ItemManager.currentPage. OnNext and OnLast change it, show or hide the arrow buttons at
 * either end, and slide the visible page off one side while the other page is placed at the
 * opposite edge and moved to the centre. They then refresh both pages' icons and the page label.
 * Enabling the panel returns to page 1 and shows the found/total count.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ItemPanel : MonoBehaviour
{
    public Transform content1;
    public Transform content2;
    public GameObject lastBtn;
    public GameObject nextBtn;

    bool isContent1 = true;
    private bool isClick = true;
    /// <summary>
    /// The off-screen spots lie 1080 units either side of the centre point (0, 160), where the
    /// visible page always sits.
    /// </summary>
    Vector3 endPosition = new Vector3(-1080,160,0);
    Vector3 startPosition = new Vector3(1080, 160, 0);
    public Image imgae;
    public Text text;
    public Text showText;
    int ItemId;
    public Text ItemNum;

    public void Start()
    {
        // content1 starts centred and content2 waits on the right, matching isContent1 being true.
        content1.localPosition = new Vector3(0, 160, 0);
        content2.localPosition = startPosition;
        ChangePage();
        lastBtn.SetActive(false);
    }
    public void OnEnable()
    {
        Singleton<ItemManager>.Instance.currentPage = 1;
        lastBtn.SetActive(false);
        nextBtn.SetActive(true);
        ChangeLevel();
        ChangePage();
        // The count is current because ChangeLevel has just run ItemIcon.ChangeItem, whose
        // ContainsItem call reruns ItemManager.UpdateDta.
        ItemNum.text = Singleton<ItemManager>.Instance.itemNum + "/" + Singleton<ItemManager>.Instance.itemNumAll;
    }
    /// <summary>
    /// 下一页
    /// </summary>
    public void OnNext()
    {
        Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        if (!isClick)
            return;
        // Nothing here caps the page; hiding nextBtn on the last page is what stops further steps.
        Singleton<ItemManager>.Instance.currentPage++;
        if (Singleton<ItemManager>.Instance.currentPage > 1)
        {
            lastBtn.gameObject.SetActive(true);
        }
        // With maxPage 3, stepping from page 2 to page 3 hides nextBtn.
        if (Singleton<ItemManager>.Instance.currentPage == Singleton<ItemManager>.Instance.maxPage)
        {
            nextBtn.gameObject.SetActive(false);
        }
        // Next: the centred page leaves to the left, and the other page is placed on the right and
        // then slides to the centre.
        if (isContent1)
        {
            isClick = false;
            content2.localPosition = startPosition;
            content1.DOLocalMove(endPosition, 0.3f).OnComplete(() => { isClick = true; });
            content2.DOLocalMove(new Vector3(0, 160, 0), 0.3f).OnComplete(() => { isClick = true; });
            isContent1 = false;
        }
        else
        {
            isClick = false;
            content1.localPosition = startPosition;
            content2.DOLocalMove(endPosition, 0.3f);
            content1.DOLocalMove(new Vector3(0, 160, 0), 0.3f).OnComplete(() => { isClick = true; });
            isContent1 = true;
        }
        // Both pages redraw because every ItemIcon reads the shared currentPage.
        ChangeLevel();
        ChangePage();
    }
    /// <summary>
    /// 上一页
    /// </summary>
    public void OnLast()
    {
        Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        if (!isClick)
            return;
        Singleton<ItemManager>.Instance.currentPage--;
        if (Singleton<ItemManager>.Instance.currentPage == 1)
        {
            lastBtn.gameObject.SetActive(false);
        }
        // Shows nextBtn again after stepping back from the last page.
        if (Singleton<ItemManager>.Instance.currentPage < Singleton<ItemManager>.Instance.maxPage && !nextBtn.gameObject.activeSelf)
        {
            nextBtn.gameObject.SetActive(true);
        }
        // Previous mirrors OnNext: the centred page leaves to the right, and the other page enters
        // from the left.
        if (isContent1)
        {
            isClick = false;
            content2.localPosition = endPosition;
            content1.DOLocalMove(startPosition, 0.3f).OnComplete(() => { isClick = true; });
            content2.DOLocalMove(new Vector3(0, 160, 0), 0.3f).OnComplete(() => { isClick = true; });
            isContent1 = false;
        }
        else
        {
            isClick = false;
            content1.localPosition = endPosition;
            content2.DOLocalMove(startPosition, 0.3f);
            content1.DOLocalMove(new Vector3(0, 160, 0), 0.3f).OnComplete(() => { isClick = true; });
            isContent1 = true;
        }
        ChangeLevel();
        ChangePage();
    }
    /// <summary>
    /// 改变层级
    /// </summary>
    public void ChangeLevel()
    {
        content1.GetComponent<ItemContent>().ChanggeIcon();
        content2.GetComponent<ItemContent>().ChanggeIcon();
    }

    public void ChangePage()
    {
        text.text = Singleton<ItemManager>.Instance.currentPage + "/" + Singleton<ItemManager>.Instance.maxPage;
    }

    public void ShowBigImage(int id)
    {
        Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        // id is the 1-based gallery position from ItemIcon, not an item id.
        imgae.sprite = Singleton<ItemManager>.Instance.GetSpItem(id);
    }
}
