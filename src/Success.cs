/*
 * Switches one popup between a plain success notice and an achievement notice. GetSuccess with a
 * null or empty name shows only normalImage. Any other name fetches that achievement's sprite from
 * AchievementManager, puts it on achievementImage and shows only that image.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Success : MonoBehaviour
{
    /// <summary>
    /// 成就图片
    /// </summary>
    public Image achievementImage;

    /// <summary>
    /// 成功通知
    /// </summary>
    public Image normalImage;



    /// <summary>
    /// 创建弹窗
    /// </summary>
    /// <param name="achievementName">成就名字</param>
    public void GetSuccess(string achievementName = null)
    {
        //为空,显示成功通知
        if (string.IsNullOrEmpty(achievementName))
        {
            achievementImage.gameObject.SetActive(false);
            normalImage.gameObject.SetActive(true);
        }
        else //处理成就通知
        {
            achievementImage.sprite = AchievementManager.Instance.GetSpAchievementByName(achievementName);
            achievementImage.gameObject.SetActive(true);
            normalImage.gameObject.SetActive(false);
        }
    }

    private void OnEnable()
    {
    }
}
