/*
 * Character gallery pager that swaps two content pages in turn. One page slides off screen while
 * the other slides in from the opposite side, and PeoPleManager.currentPage is the shared page
 * counter. Show resets to page 1 and selects the character group. OnNext and OnLast step the page,
 * toggle the arrow buttons at the ends, start the slide, and then refresh both icons and the page
 * label.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class PeoplePanel : MonoBehaviour
{
    public Transform content1;
    public Transform content2;
    /// <summary>
    /// Off-screen parking spots, one 1080-unit width to the left and to the right of centre.
    /// </summary>
    Vector3 endPosition = new Vector3(-1080, 0, 0);
    Vector3 startPosition = new Vector3(1080, 0, 0);
    public GameObject lastBtn;
    public GameObject nextBtn;
    /// <summary>
    /// True while content1 is the page on screen; it decides which transform slides out.
    /// </summary>
    bool isContent1 = true;
    /// <summary>
    /// Cleared when a slide starts and set again when a slide tween completes.
    /// </summary>
    bool isClick = true;
    public Text text;
    int ItemId;
    public Text ItemNum;

    public void Start()
    {
        content2.localPosition = startPosition;
    }

    public void Change()
    {
        Singleton<PeoPleManager>.Instance.currentPage = 1;
        ChangeLevel();
        // Owned count over page count, for example 3/10.
        ItemNum.text = Singleton<PeoPleManager>.Instance.haveId.Count + "/" + Singleton<PeoPleManager>.Instance.maxPage;
    }

    public void OnNext()
    {
        Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        if (!isClick)
            return;
        Singleton<PeoPleManager>.Instance.currentPage += 1;
        // The back arrow appears once past page 1, and the next arrow hides on reaching maxPage.
        if (Singleton<PeoPleManager>.Instance.currentPage > 1)
        {
            lastBtn.gameObject.SetActive(true);
        }
        if (Singleton<PeoPleManager>.Instance.currentPage == Singleton<PeoPleManager>.Instance.maxPage)
        {
            nextBtn.gameObject.SetActive(false);
        }
        // Going forward, the incoming page is parked at +1080. Both pages then slide left for 0.3
        // s, the outgoing one to -1080 and the incoming one to the centre.
        if (isContent1)
        {
            isClick = false;
            content2.localPosition = startPosition;
            content1.DOLocalMoveX(endPosition.x, 0.3f).OnComplete(() =>
            {
                isClick = true;
            });
            content2.DOLocalMoveX(0, 0.3f).OnComplete(() => { isClick = true;
            });

            isContent1 = false;
        }
        else
        {
            isClick = false;
            content1.localPosition = startPosition;
            content2.DOLocalMoveX(endPosition.x, 0.3f);
            content1.DOLocalMoveX(0, 0.3f).OnComplete(() => { isClick = true;
            });

            isContent1 = true;
        }
        // Icons and the label are refreshed right after currentPage changes, while the slide is
        // still running.
        ChangeLevel();
        ChangePage();
    }

    public void OnLast()
    {
        Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        if (!isClick)
            return;
        Singleton<PeoPleManager>.Instance.currentPage -= 1;
        if (Singleton<PeoPleManager>.Instance.currentPage == 1)
        {
            lastBtn.gameObject.SetActive(false);
        }
        // Next is shown again only if it was hidden, which happens when stepping back from the
        // last page.
        if (Singleton<PeoPleManager>.Instance.currentPage < Singleton<PeoPleManager>.Instance.maxPage && !nextBtn.gameObject.activeSelf)
        {
            nextBtn.gameObject.SetActive(true);
        }
        // Going backward mirrors OnNext: the incoming page starts at -1080 and the outgoing one
        // slides to +1080.
        if (isContent1)
        {
            isClick = false;
            content2.localPosition = endPosition;
            content1.DOLocalMoveX(startPosition.x, 0.3f).OnComplete(() => { isClick = true;
            });
            content2.DOLocalMoveX(0, 0.3f).OnComplete(() => { isClick = true;
            });
            isContent1 = false;
        }
        else
        {
            isClick = false;
            content1.localPosition = endPosition;
            content2.DOLocalMoveX(startPosition.x, 0.3f);
            content1.DOLocalMoveX(0, 0.3f).OnComplete(() => { isClick = true;
            });

            isContent1 = true;
        }
        ChangeLevel();
        ChangePage();
    }

    public void ChangeLevel()
    {
        content1.GetComponent<PeopleIcon>().ChangePeople();
        content2.GetComponent<PeopleIcon>().ChangePeople();
    }

    public void ChangePage()
    {
        text.text = Singleton<PeoPleManager>.Instance.currentPage + "/" + Singleton<PeoPleManager>.Instance.maxPage;
    }


    /// <summary>
    /// num picks the character group from 1 to 5; any other value keeps the previous group.
    /// </summary>
    public void Show(int num)
    {
        Singleton<PeoPleManager>.Instance.currentPage = 1;
        lastBtn.SetActive(false);
        nextBtn.SetActive(true);
        gameObject.SetActive(true);

        switch (num)
        {
            case 1:
                Singleton<PeoPleManager>.Instance.ChangePeopleDataGrounp(PeopleType.NanZhu);
                break;
            case 2:
                Singleton<PeoPleManager>.Instance.ChangePeopleDataGrounp(PeopleType.NvZhu);
                break;
            case 3:
                Singleton<PeoPleManager>.Instance.ChangePeopleDataGrounp(PeopleType.NanEr);
                break;
            case 4:
                Singleton<PeoPleManager>.Instance.ChangePeopleDataGrounp(PeopleType.NvEr);
                break;
            case 5:
                Singleton<PeoPleManager>.Instance.ChangePeopleDataGrounp(PeopleType.NPC);
                break;
        }
        // Refreshing comes after the group switch so the label, page text and icons read the newly
        // selected group.
        Change();
        ChangePage();
        ChangeLevel();
    }
}
