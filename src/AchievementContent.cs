/*
 * Refreshes one page of achievement slots, then hides each slot whose computed id exceeds the
 * total count and re-shows the others, e.g. with 30 achievements, slot 7 on page 3 (id 31) is
 * hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementContent : MonoBehaviour
{
    public AchevementIcon[] achevementIcons;

    public void ChanggeIcon()
    {
        foreach (var item in achevementIcons)
        {
            item.ChangeAchievement();
            if(item.GetAchevementId() > AchievementManager.Instance.achievementNumAll)
            {
                item.gameObject.SetActive(false);
            }
            else if(!item.gameObject.activeSelf)
            {
                item.gameObject.SetActive(true);
            }
        }
    }

}
