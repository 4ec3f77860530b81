/*
 * Level hint panel. Start caches the level from UIGameManager and fills gongText, disables the
 * second hidden item's button and shows the mask. ShowTip hides the first item, shows the level's
 * hint text, re-enables that button and lifts the mask, so the second button stays unclickable
 * until the hint has been shown. The level is read only once, in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetTipPanel : MonoBehaviour
{
    public GameObject[] ShowItem;
    public GameObject[] hideItem;

    public GameObject mask;

    public Image gongImage;
    public Text gongText;
    private int level;

    public void Start()
    {
        level = Singleton<UIGameManager>.Instance.currentLevel;

        hideItem[1].GetComponent<Button>().enabled = false;
        mask.SetActive(true);
        gongText.text = Singleton<GameManager>.Instance.GetGong(level);
    }
    public void OpenTip()
    {
        ShowTip();
    }
    public void OnGong()
    {
        ShowGong();
    }
    public void ShowTip()
    {
        hideItem[0].SetActive(false);
        ShowItem[0].GetComponent<TipCOntent>().ChangeText(Singleton<GameManager>.Instance.GetTip(level));
        ShowItem[0].SetActive(true);
        hideItem[1].GetComponent<Button>().enabled = true;
        mask.SetActive(false);
    }
    public void ShowGong()
    {
        hideItem[1].SetActive(false);
        ShowItem[1].SetActive(true);
    }
}
