/*
 * Drives one level button on the level-select page. ChangeLevel works out the level number from
 * the object's name and its Content page, then locks or unlocks the button against GameManager's
 * highest reached level. It also sets the icon and rebuilds the star row. OnClick and QiaoAni both
 * rely on the number that ChangeLevel sets.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class Level : MonoBehaviour
{
    public Image image;
    int level;
    int startLevel;
    public GameObject panel;
    public GameObject Qiao;
    
    public GameObject question;

    public GameObject starPrefab;
    public Transform starContent;
    /// <summary>
    /// Sprite that marks an earned star.
    /// </summary>
    public Sprite start;

    void Start()
    {
        transform.GetComponent<Button>().onClick.AddListener(OnClick);
    }
    public void OnClick()
    {
        Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        // Saved before the preloaded scene activates, so that scene can read which level was
        // chosen.
        PlayerPrefs.SetInt("QBCurrentLevel", level);
        FindObjectOfType<StartGame>().async.allowSceneActivation = true;
    }
    public void ChangeLevel()
    {
        // There are six slots per page, so 'level3' on page 2 gives 3 + (2 - 1) * 6 = 9. int.Parse
        // accepts the leading space that Replace leaves.
        level = int.Parse(gameObject.name.Replace("level", " ")) + (GetComponentInParent<Content>().contentNum - 1) * 6;
        
        if (level > Constant.MaxLevel)
        {
            gameObject.SetActive(false);
        }

        if (level <= Singleton<GameManager>.Instance.currenMaxLevel)
        {
            OpenLevel();
        }
        else
        {
            CloseLevel();
        }

        if (Singleton<GameManager>.Instance != null)
        {
            // The icon list is zero-based, so level 9 uses entry 8.
            image.sprite = Singleton<GameManager>.Instance._levelIconGrounp.levelIconGrounp[level - 1];
        }
        SpawnStar();
    }

    public int GetLevel()
    {
        return level;
    }

    public void CloseLevel()
    {
        // Locking disables the click and covers the button with the panel.
        GetComponent<Button>().enabled=false;
        panel.SetActive(true);
        Qiao.SetActive(false);
        {
            // Past level 24 the lock shows a question mark on an opaque black panel.
            if (level > Constant.MaxLevel)
            {
                question.SetActive(true);
                panel.GetComponent<Image>().color = new Color(0, 0, 0, 1);
            }
            else
            {
                question.SetActive(false);
            }
        }

    }
    List<Image> allStar = new List<Image>();
    public void HideStar()
    {
        for (int i = 0; i < allStar.Count; i++)
        {
        }
    }
    public void OpenLevel()
    {
        GetComponent<Button>().enabled = true;
        panel.SetActive(false);
        question.SetActive(false);
    }

    public void QiaoAni()
    {

        if (PlayerPrefs.HasKey("QBComplete" + level))
        {
            // A stored 0 means completed but not yet shown. Writing 1 makes the entry tween play
            // only once, and later calls just show the marker.
            if (PlayerPrefs.GetInt("QBComplete" + level) == 0)
            {
                // The marker jumps to the local centre, then waits 0.5 s and moves back to its
                // laid-out position over 0.2 s.
                Vector3 originPos = Qiao.transform.localPosition;
                Qiao.transform.localPosition = Vector3.zero;

                Qiao.SetActive(true);
                Qiao.transform.localScale = Vector3.one;
                Qiao.transform.DOScale(new Vector3(1, 1, 1), 0.2f).SetDelay(0.5f);
                Qiao.transform.DOLocalMove(originPos, 0.2f).SetDelay(0.5f);
                PlayerPrefs.SetInt("QBComplete" + level, 1);
            }
            else
            {
                Qiao.SetActive(true);
            }
        }
        else
        {
            Qiao.SetActive(false);
        }
    }

    /// <summary>
    /// Destroys the previous stars and spawns one per achievement listed for this level. It then
    /// fills as many stars, from the left, as achievements earned: with three listed and only the
    /// second earned, just the first star is filled.
    /// </summary>
    void SpawnStar()
    {
        if (allStar.Count >= 0)
        {
            for (int i = 0; i < allStar.Count; i++)
            {
                Destroy(allStar[i].gameObject);
            }
        }
        allStar.Clear();
        for (int i = 0; i < Singleton<AchievementManager>.Instance.achievementCount[level].Count; i++)
        {
            allStar.Add(Instantiate(starPrefab, starContent).GetComponent<Image>());
        }
        int n = 0;
        for (int i = 0; i < Singleton<AchievementManager>.Instance.achievementCount[level].Count; i++)
        {
            if (Singleton<AchievementManager>.Instance.ContainsAchievement(Singleton<AchievementManager>.Instance.achievementCount[level][i]))
            {
                allStar[n].sprite= start;
                n++;
            }
        }
    }
}
