/*
 * Drives the achievement browser, which pages through achievements twelve at a time by sliding two
 * content panels. The visible panel sits at (0,160). On a page change the hidden panel is placed
 * off-screen on the side it enters from, and both tween for 0.3 seconds while isClick blocks
 * further presses. After each move both panels refresh against AchievementManager.currentPage, and
 * the page label is rewritten. Icon clicks call back into ShowBigImage or ShowTip.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
public class AchievementPanel : MonoBehaviour
{
    public Transform content1;
    public Transform content2;
    public GameObject lastBtn;
    public GameObject nextBtn;
    public Image imgae;

    public Text showText;
    /// <summary>
    /// Tracks which panel is on screen, so the next move knows which one to slide out.
    /// </summary>
    private bool isContent1 = true;
    /// <summary>
    /// Off-screen to the left; startPosition is off-screen to the right.
    /// </summary>
    Vector3 endPosition = new Vector3(-1080,160,0);
    Vector3 startPosition = new Vector3(1080,160,0);
    /// <summary>
    /// False while a slide tween runs; the completion callbacks set it back.
    /// </summary>
    bool isClick = true;
    public Text text;
    public AchievementTip tip;
    private int achievementId;
    public Text AchievementNum;
    public void Start()
    {
        content1.localPosition = new Vector3(0,160,0);
        content2.localPosition = startPosition;
        ChangePage();
        lastBtn.SetActive(false);
    }
    void Init()
    {
        
    }
    public void OnEnable()
    {
        // Each time the panel opens it returns to page 1, with only the next button shown, and
        // rewrites the unlocked/total label.
        AchievementManager.Instance.currentPage = 1;
        lastBtn.SetActive(false);
        nextBtn.SetActive(true);
        ChangeLevel();
        ChangePage();
        AchievementNum.text = AchievementManager.Instance.achievementNum+"/"+AchievementManager.Instance.achievementNumAll;
    }
    #region 按按钮

    public void OnNext()
    {   
        SoundManager.Instance.PlayEffect(SoundType.playButton);
        // The click sound plays even when the press is ignored during a slide.
        if(!isClick)
            return;
        AchievementManager.Instance.currentPage += 1;
        // Pages are 1-based, e.g. with maxPage 3, pressing next on page 2 reaches page 3 and hides
        // the next button.
        if( AchievementManager.Instance.currentPage>1)
        {
            lastBtn.gameObject.SetActive(true);
        }
        if(AchievementManager.Instance.currentPage == AchievementManager.Instance.maxPage)
        {
            nextBtn.gameObject.SetActive(false);
        }
        if(isContent1)
        {
            isClick = false;
            content2.localPosition = startPosition;
            // Going forward, the shown panel exits left while the hidden one enters from the
            // right.
            content1.DOLocalMove(endPosition,0.3f).OnComplete(()=>{
                    isClick = true;
            });
            content2.DOLocalMove(new Vector3(0,160,0),0.3f).OnComplete(()=>{
                    isClick = true;
            });
            isContent1 = false;
        }
        else
        {
            isClick = false;
            content1.localPosition = startPosition;
            // In this branch only content1's tween resets isClick; both tweens last the same 0.3
            // seconds.
            content2.DOLocalMove(endPosition,0.3f);
            content1.DOLocalMove(new Vector3(0,160,0),0.3f).OnComplete(()=>{
                    isClick = true;
            });
            isContent1 = true;
        }
        // Both panels refresh to the same new page, because icons derive their ids from
        // currentPage rather than from which panel holds them.
        ChangeLevel();
        ChangePage();
    }

    public void OnLast()
    {
        SoundManager.Instance.PlayEffect(SoundType.playButton);
        if(!isClick)
            return;
        AchievementManager.Instance.currentPage -= 1;
        if( AchievementManager.Instance.currentPage ==1)
        {
            lastBtn.gameObject.SetActive(false);
        }
        if(AchievementManager.Instance.currentPage<AchievementManager.Instance.maxPage && !nextBtn.gameObject.activeSelf)
        {
            nextBtn.gameObject.SetActive(true);
        }
        if(isContent1)
        {
            isClick = false;
            // Going back mirrors OnNext: the hidden panel enters from the left and the shown one
            // exits to the right.
            content2.localPosition = endPosition;
            content1.DOLocalMove(startPosition,0.3f).OnComplete(()=>{
                    isClick = true;
            });
            content2.DOLocalMove(new Vector3(0,160,0),0.3f).OnComplete(()=>{
                    isClick = true;
            });
            isContent1 = false;
        }
        else
        {
            isClick = false;
            content1.localPosition = endPosition;
            content2.DOLocalMove(startPosition,0.3f);
            content1.DOLocalMove(new Vector3(0,160,0),0.3f).OnComplete(()=>{
                    isClick = true;
            });
            isContent1 = true;
        }
        ChangeLevel();
        ChangePage();
    }

    #endregion

    public void ChangeLevel()
    {
        content1.GetComponent<AchievementContent>().ChanggeIcon();
        content2.GetComponent<AchievementContent>().ChanggeIcon();
    }

    public  void ChangePage()
    {
        text.text = AchievementManager.Instance.currentPage+"/"+AchievementManager.Instance.maxPage;
    }
    public void ShowBigImage(int id)
    {
        SoundManager.Instance.PlayEffect(SoundType.playButton);
        // id is 1-based and indexes the first achievement group.
        imgae.sprite = AchievementManager.Instance.GetSpAchievement(id);
    }
    public void ShowTip(int id)
    {
        tip.ChangeText(id);
    }
}
