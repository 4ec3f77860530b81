/*
 * Sets up the start scene. Start registers this transform as the game manager's canvas, hides both
 * panels, reopens whichever panel the saved "OpenPanel" preference names, enables the over button
 * and removes its mask once "isOver" has been saved, begins loading the EscapeClass scene in the
 * background and starts the looping background music. OpenPanel and ClosePanel are button handlers
 * that play a click or close sound and then show or hide the given panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartGame : MonoBehaviour {

    public GameObject startPanel;
    public GameObject choicePanel;
    public GameObject over;
    public GameObject mask;
    public AsyncOperation async;
    void Start () {
        Singleton<GameManager>.Instance.canvas = this.transform;
        startPanel.SetActive (false);
        choicePanel.SetActive (false);
        Init ();
        Singleton<SoundManager>.Instance.PlayBgm (SoundType.bgm, true);
    }

    void Init () {

        // A missing or unrecognised value matches no case, leaving both panels hidden.
        switch (PlayerPrefs.GetString ("OpenPanel")) {
            case "StartPanel":
                startPanel.SetActive (true);
                break;
            case "ChoicePanel":
                choicePanel.SetActive (true);
                break;
            default:
                break;
        }

        if (PlayerPrefs.HasKey ("isOver")) {
            over.GetComponent<UnityEngine.UI.Button> ().enabled = true;
            mask.SetActive (false);
        }

        StartCoroutine (LoadScene ());

    }

    IEnumerator LoadScene () {
        async = SceneManager.LoadSceneAsync ("EscapeClass");
        // With activation held back the load does not switch scenes; the scene only activates once
        // this flag becomes true.
        async.allowSceneActivation = false;
        yield return null;

    }

    public void OpenPanel (GameObject panel) {
        Singleton<SoundManager>.Instance.PlayEffect (SoundType.playButton);
        panel.SetActive (true);
    }

    public void ClosePanel (GameObject panel) {
        Singleton<SoundManager>.Instance.PlayEffect (SoundType.CloseWindows);
        panel.SetActive (false);
    }

}
