/*
 * Shows a locked achievement's name as a hint, kept hidden behind a button until a reward video is
 * requested through AdmobInterface. ShowText is passed as that video's callback and reveals the
 * name, and OnEnable hides the name again each time the tip opens.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementTip : MonoBehaviour
{
    public GameObject getTipBtn;
    public Text text;
    public GameObject showText;

    void Start()
    {
        getTipBtn.GetComponent<Button>().onClick.AddListener(ShowVedio);
    }
    void OnEnable()
    {
        getTipBtn.SetActive(true);
        showText.SetActive(false);
    }
    public void ChangeText(int id)
    {
        text.text = AchievementManager.Instance.GetAchievementName(id);
    }

    void ShowVedio()
    {
        AdmobInterface.instance.ShowRewardVideo(ShowText);
    }
    void ShowText()
    {
        getTipBtn.SetActive(false);
        showText.SetActive(true);
    }
}
