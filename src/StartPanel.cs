/*
 * Handles the start menu. Its buttons open the choice panel with a click sound, and the start
 * button also shows a banner ad. The sound button toggles background music through the game
 * manager and refreshes the mute icon. OpenLevel raises the game manager's unlocked level to the
 * constant maximum.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StartPanel : MonoBehaviour {

    public GameObject choicePanel;
    public GameObject soundOff;
    public Image sound;
    void Start () {
        ChangeIcon ();
    }

    public void OnStartBtn () {
        AdmobInterface.instance.ShowBanner ();
        Singleton<SoundManager>.Instance.PlayEffect (SoundType.playButton);
        choicePanel.SetActive (true);
    }

    public void OpenPanel () {
        Singleton<SoundManager>.Instance.PlayEffect (SoundType.playButton);
        choicePanel.SetActive (true);
    }

    public void OnSoundBtn () {
        //声音开关
        Singleton<GameManager>.Instance.OnBgmBtn ();
        ChangeIcon ();
    }

    public void ChangeIcon () {
        // The soundOff overlay is shown whenever bgm is anything other than 1.
        if (Singleton<GameManager>.Instance.bgm == 1) {
            soundOff.SetActive (false);
        } else {
            soundOff.SetActive (true);
        }
    }

    public void OpenLevel () {
        Singleton<GameManager>.Instance.currenMaxLevel = Constant.MaxLevel;
    }
}
