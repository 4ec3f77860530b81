/*
 * Settings panel button handlers. The music and sound buttons play a click, let GameManager toggle
 * its setting, then redraw the gang or gang2 marker from GameManager's bgm or effect value.
 * OnEnable redraws both markers each time the panel is shown, so they match values changed while
 * it was hidden. Back either swaps to the start panel in place, when this object is named
 * TipPanel, or reloads the start scene. The help popup grows in with DOTween. OnPlayWayBtn stores
 * a level beyond the last one and loads the escape scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class ConfigPanel : MonoBehaviour
{
    public GameObject startPanel;
    public GameObject choicePanel;
    public Image image;
    public GameObject gang;
    public GameObject gang2;
    public GameObject playWayPanel;

    public void OnBgmBtn()
	{
        Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        Singleton<GameManager>.Instance.OnBgmBtn();
        // Runs after GameManager has toggled, so the marker shows the new value rather than the
        // old one.
        ChangeBgm();
    }

    public void OnEffectBtn()
    {
        Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        Singleton<GameManager>.Instance.OnEffectBtn();
        ChangeEffect();
    }

    private void OnEnable()
    {
        ChangeBgm();
        ChangeEffect();
    }

    public void OnBack()
	{
        Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        // The branch depends only on this GameObject's name; renaming it in the scene switches
        // Back to the scene-reload path.
        if (this.gameObject.name == "TipPanel")
        {
            startPanel.SetActive(true);
            choicePanel.SetActive(false);
            this.gameObject.SetActive(false);
        }
        else
        {
            SceneManager.LoadScene(Constant.StartGameScene);
            // LoadScene takes effect at the end of the frame, so setting the key after the call
            // still happens before the new scene loads.
            PlayerPrefs.SetString(Constant.OpenPanel, Constant.StartPanel);
        }
	}

    public void ChangeBgm()
    {
        // Only a value of exactly 1 hides the marker; 0 or any other value shows it.
        if (Singleton<GameManager>.Instance.bgm == 1)
        {
            gang.SetActive(false);
        }
        else
        {
            gang.SetActive(true);
        }
    }

    public void ChangeEffect()
    {
        if (Singleton<GameManager>.Instance.effect == 1)
        {
            gang2.SetActive(false);
        }
        else
        {
            gang2.SetActive(true);
        }
    }
    public void OnPlayWay()
    {
        Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        // The popup starts at zero scale with a fully transparent backdrop, and the half-dark
        // backdrop is applied only once the 0.5 s grow finishes.
        playWayPanel.transform.localScale = Vector3.zero;
        playWayPanel.GetComponent<Image>().color = new Color(0, 0,0,0);
        playWayPanel.SetActive(true);
        playWayPanel.transform.DOScale(1, 0.5f).OnComplete(()=>{
            playWayPanel.GetComponent<Image>().color = new Color(0, 0, 0, 0.5f);
        });
    }
    public void OnComment()
    {
        Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        Singleton<GameManager>.Instance.Comment();
        this.gameObject.SetActive(false);
    }
    public void CloseBtn(GameObject panel)
    {
        Singleton<SoundManager>.Instance.PlayEffect(SoundType.CloseWindows);
        panel.SetActive(false);
    }

    public void OnPlayWayBtn()
    {
        // This is the only handler here that checks the SoundManager instance for null before
        // playing the click.
        if (Singleton<SoundManager>.Instance!=null)
        {
            Singleton<SoundManager>.Instance.PlayEffect(SoundType.playButton);
        }
        // Stores 24 + 1 = 25 as the current level, one past MaxLevel, before the escape scene
        // loads.
        PlayerPrefs.SetInt(Constant.currentLevel, Constant.MaxLevel + 1);
        SceneManager.LoadScene(Constant.EscapeClassScene);
    }
    bool isHaveSounde = true;
}
