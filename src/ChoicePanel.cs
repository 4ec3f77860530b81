/*
 * Runs the level-select screen. One Content page is instantiated per GameManager.maxPage inside
 * contentTrans. The next and last buttons slide that container by one page width, while
 * GameManager.multiple tracks the 1-based page. The screen also opens the settings panel with a
 * scale tween and shows a red dot while AchievementManager reports unseen achievements. The two
 * animation buttons write PlayerPrefs values before loading the EscapeClass scene.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

public class ChoicePanel : MonoBehaviour
{
    public Button nextBtn;
    public Button lastBtn;
    public GameObject contentPrefab;
    public Transform contentTrans;
    public Text text;
    public Button configBtn;
    public GameObject config;
    public GameObject redPoint;
    public GameObject achievementPanel;
    public List<Content> contentList = new List<Content>();
    /// <summary>
    /// False while the container slides, so a second press cannot start overlapping moves.
    /// </summary>
    bool isClick = true;
    Vector3 endPosition = new Vector3(-1080,0,0);
    Vector3 startPosition = new Vector3(1080,0,0);
    // Start is called before the first frame update
    void Start()
    {
        // The page counter restarts at 1 each time this panel starts.
        GameManager.Instance.multiple = 1;
        text.text = GameManager.Instance.multiple + "/" + GameManager.Instance.maxPage;
        configBtn.onClick.AddListener(OnConfigBtn);
        lastBtn.gameObject.SetActive(false);
        Init();
        ChangeLevel();
        PlayAni();
    }
    public void OnEnable()
    {   
        // Unlock data is refreshed from PlayerPrefs first, so the red dot reflects achievements
        // gained while the panel was hidden.
        AchievementManager.Instance.UpdateDta();
        if(AchievementManager.Instance.isHaveNew)
        {
            redPoint.SetActive(true);
        }
        else
        {
            redPoint.SetActive(false);
        }
    }

    public void Init()
    {
        for (int i = 0; i < GameManager.Instance.maxPage; i++)
        {  
            GameObject temp = Instantiate(contentPrefab,contentTrans);
            contentList.Add(temp.GetComponent<Content>());
            temp.GetComponent<Content>().contentNum = i+1;
            // Pages are laid out 1080 apart, e.g. page 3 sits at x 2160 and needs the container
            // moved 2160 to the left to be shown.
            temp.transform.localPosition = new Vector3(1080*i,0,0);
            temp.name = "Content" + (i+1);
        }
    }
    public void OnConfigBtn()
    {
        SoundManager.Instance.PlayEffect(SoundType.playButton);
        config.transform.localScale = Vector3.zero;
        // The background stays transparent during the 0.5 second scale-in and turns
        // half-transparent black only when the scale finishes.
        config.GetComponent<Image>().color = new Color(0,0,0,0);
        config.SetActive(true);
        config.transform.DOScale(1,0.5f).OnComplete(()=>
        {
            config.GetComponent<Image>().color = new Color(0,0,0,0.5f);
        });
    }
    #region 按钮
    public void OnNextBtn()
    {   
        SoundManager.Instance.PlayEffect(SoundType.playButton);
        if(isClick)
        {
            isClick = false;
            // Next moves the container left by one page width, e.g. going from page 2 to page 3
            // hides the next button when maxPage is 3.
            GameManager.Instance.multiple++;
            if(GameManager.Instance.multiple>1)
            {
                lastBtn.gameObject.SetActive(true);
            }
            if(GameManager.Instance.multiple == GameManager.Instance.maxPage)
            {
                nextBtn.gameObject.SetActive(false);
            }
            contentTrans.DOLocalMoveX(contentTrans.localPosition.x-1080,0.5f).OnComplete(()=>
            {
                isClick = true;
            });
            ChangePage();
        }
        // Sits outside the isClick check, so the page animations replay even on a press ignored
        // during a slide.
        PlayAni();
    }


    public void OnLastBtn()
    {   
        SoundManager.Instance.PlayEffect(SoundType.playButton);
        if(isClick)
        {
            isClick = false;
            GameManager.Instance.multiple--;
            if(GameManager.Instance.multiple == 1)
            {
                lastBtn.gameObject.SetActive(false);
            }
            // Re-shows the next button only if it was hidden.
            if(GameManager.Instance.multiple<GameManager.Instance.maxPage  && !nextBtn.gameObject.activeSelf)
            {
                nextBtn.gameObject.SetActive(true);
            }
            contentTrans.transform.DOLocalMoveX(contentTrans.localPosition.x+1080,0.5f).OnComplete(()=>
            {
                isClick = true;
            });
            ChangePage();
        }
    }
    public void OnBackBtn()
    {
        SoundManager.Instance.PlayEffect(SoundType.playButton);
        this.gameObject.SetActive(false);
    }
    #endregion
    
    public void ChangeLevel()
    {   
        for (int i = 0; i < contentList.Count; i++)
        {
            contentList[i].ChangeLevel();
        }
    }
    public void PlayAni()
    {
        for (int i = 0; i < contentList.Count; i++)
        {
            contentList[i].PlayAni();
        }
    }

    public void ChangePage()
    {
        text.text = GameManager.Instance.multiple + "/" + GameManager.Instance.maxPage;
    }

    public void OnStartAni()
    {
        SoundManager.Instance.PlayEffect(SoundType.playButton);
        // StartAni is set only here; OnEndAni writes the level without it.
        PlayerPrefs.SetInt("QBCurrentLevel",1);
        PlayerPrefs.SetInt("StartAni",1);
        UnityEngine.SceneManagement.SceneManager.LoadScene("EscapeClass");
    }
    public void OnEndAni()
    {
        SoundManager.Instance.PlayEffect(SoundType.playButton);
        // Writes 25 as the current level before loading the same scene.
        PlayerPrefs.SetInt("QBCurrentLevel",25);
        UnityEngine.SceneManagement.SceneManager.LoadScene("EscapeClass");
    }
    public void OnAchievementBtn()   
    {   
        // Acknowledges the current unlock count, so the dot stays off until that count changes.
        if(AchievementManager.Instance.isHaveNew)
        {
            AchievementManager.Instance.ChangeHaveNew();
            redPoint.SetActive(false);
        }
    }
    public void OnPeopleBtn()
    {
        SoundManager.Instance.PlayEffect(SoundType.playButton);
    }
}
