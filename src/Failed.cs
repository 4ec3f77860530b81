/*
 * Shows the failure panel with either a generic picture or the picture of the achievement the
 * caller names.
 */
using UnityEngine;
using UnityEngine.UI;

public class Failed : MonoBehaviour
{
    public Image achievementImage;
    public Image normalImage;
    public void GetFailed(string achievementName = null)
    {
        // A null or empty name hides the achievement image and shows the normal one. Any other
        // name loads its sprite from AchievementManager before switching.
        if (string.IsNullOrEmpty(achievementName))
        {
            achievementImage.gameObject.SetActive(false);
            normalImage.gameObject.SetActive(true);
        }
        else
        {
            achievementImage.sprite = Singleton<AchievementManager>.Instance.GetSpAchievementByName(achievementName);
            achievementImage.gameObject.SetActive(true);
            normalImage.gameObject.SetActive(false);
        }

    }
    void OnEnable()
	{
    }

    
}
