/*
 * Shows one achievement slot in the twelve-slot achievement grid. The slot's position comes from
 * the number in its object name. Its achievement id is that position offset by
 * AchievementManager's current page. Its sprite and locked state also come from
 * AchievementManager. On click, an unlocked slot opens the big-image panel, and a locked slot
 * shows its question overlay and opens the tip panel instead.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchevementIcon : MonoBehaviour
{   
    public Image image;

    /// <summary>
    /// Overlay shown while the achievement is locked and hidden once it is unlocked.
    /// </summary>
    public GameObject question;
    [HideInInspector]
    private int currentAchevementId;

    private int startId;
    private Button btn;
    public AchievementPanel achievementPanel;
    public GameObject panel1;
    public GameObject panel2;
    /// <summary>
    /// True when the achievement is unlocked; OnClick uses it to choose between the big image and
    /// the tip.
    /// </summary>
    bool isPanel1;

    void Start()
    {   
        btn = GetComponent<Button>();
        ChangeAchievement();
    }
    /// <summary>
    /// 改变成就信息
    /// </summary>
    public void ChangeAchievement()
    {
        if(startId == 0)
        {
            // Parsed only once, e.g. an object named Achievement3 becomes " 3", which int.Parse
            // accepts as 3.
            startId = int.Parse(gameObject.name.Replace("Achievement"," "));
        }
        
        currentAchevementId = GetAchevementId();
        // Ids past the end of the group leave the slot as it was; AchievementContent hides such
        // slots.
        if(currentAchevementId > AchievementManager.Instance._AchievementGrounp.achievementGrounps.Length)
        {
            return;
        }
        image.sprite = AchievementManager.Instance.GetSpAchievement(currentAchevementId);
        if (AchievementManager.Instance.ContainsAchievement(AchievementManager.Instance.GetAchievementName(currentAchevementId)))
        {
            OpenAchievement();
        }
        else
        {
            CloseAchievement();
        }
    }
    /// <summary>
    /// 关闭成就
    /// </summary>
    public void CloseAchievement()
    {
            isPanel1 = false;
            question.SetActive(true);
    }
    /// <summary>
    /// 开启成就
    /// </summary>
    public void OpenAchievement()
    {
            isPanel1 = true;
            question.SetActive(false);
    }

    public int GetAchevementId()
    {
        // Twelve slots per page, so slot 3 on page 2 maps to id 3 + (2 - 1) * 12 = 15.
        return startId + (AchievementManager.Instance.currentPage - 1) * 12;
    }
    public void OnClick(){

        if(isPanel1)
        {
            achievementPanel.ShowBigImage(currentAchevementId);
            panel1.SetActive(true);
        }
        else
        {
            achievementPanel.ShowTip(currentAchevementId);
            panel2.SetActive(true);
        }
    }
}
