/*
 * Runs the in-level UI. Start reads the saved level, switching to level 25, the tutorial, for
 * players who haven't finished it. It then initialises that level's Scene from gamePanelArray,
 * takes its move positions, matches the canvases to the screen aspect and sets the level label.
 * During play, the arrow buttons and ChangeBgPosition tween the background between imagePosition
 * slots, and OpenLefrOrRightBtn toggles the arrows. Win and loss record achievements and show a
 * result panel after two seconds. Next, Reset and Back reload scenes, and progress is kept in
 * PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.EventSystems;

public class UIGameManager : Singleton<UIGameManager> {
    /// <summary>
    /// Second canvas scaler, kept on the same width-or-height match as this object's own in
    /// InitCanvas.
    /// </summary>
    public CanvasScaler otherCanvas;
    [HideInInspector]
    public GameObject[] gameObjects;
    public GameObject tipPanel;
    /// <summary>
    /// While this is non-null, Update pins the grid's icon to the cursor.
    /// </summary>
    public ItemGrid currentItemGrid;
    public System.Action enterAction;
    [HideInInspector]
    public int enterId;
    public delegate void InitHandle ();
    /// <summary>
    /// Invoked at the end of Init, after the level label is set; only handlers added before Start
    /// runs are called.
    /// </summary>
    public event InitHandle m_InitHandle;
    /// <summary>
    /// One panel per level, indexed by level minus one; each panel carries a Scene component.
    /// </summary>
    public GameObject[] gamePanelArray;

    [HideInInspector]
    public int currentLevel;

    public GameObject SuccessPanel;
    public GameObject FailedPanel;
    //背包
    public GameObject ItemPack;
    //游戏是否开始
    public bool isGameStart;
    //三个位置的坐标
    public Vector3[] imagePosition;
    //左侧按钮
    public GameObject leftBtn;
    //右侧按钮
    public GameObject rightBtn;

    GameObject currentBg;
    Vector3 lastPoint = Vector3.zero;

    /// <summary>
    /// Blocks a second slide until the running tween's completion callback sets this back to true.
    /// </summary>
    bool isClick = true;
    public GameObject title;
    [HideInInspector]
    public int currentPosition;
    public Image gameOverImage;
    public Image gameCompleteImage;
    public GameObject loadPanel;
    public GameObject getTipPanel;
    public Text levelText;
    public Text text;
    [HideInInspector]
    public Scene scene;
    public GameObject successIsNew;
    public GameObject failedIsNew;
    [HideInInspector]
    bool isNew;
    public GameObject notComplete;
    public GameObject TutorialPanel;
    public GameObject first;
    public GameObject over;
    public Transform showLittlePanelTrans;
    public Success success;
    public Failed failed;

    void Start () {
        // When no GameManager exists, its canvas and text are left unset.
        if (Singleton<GameManager>.Instance != null) {
            //UI对象要先添加上去，不然会报空
            Singleton<GameManager>.Instance.canvas = this.transform;
            Singleton<GameManager>.Instance.text = text;
        }
        isGameStart = true;
        // Defaults to level 1 when no progress has been saved.
        currentLevel = PlayerPrefs.GetInt ("QBCurrentLevel", 1);
        // The first object shows on a first launch (no "First" key) or when StartAni is set;
        // StartAni is deleted so it triggers only once. Otherwise the load panel shows.
        if (!PlayerPrefs.HasKey ("First") || PlayerPrefs.HasKey ("StartAni")) {
            PlayerPrefs.DeleteKey ("StartAni");
            first.SetActive (true);
        } else {
            loadPanel.SetActive (true);
        }

        // && binds tighter than ||, so the tutorial runs either when QBTutorial is missing and the
        // level is 1, or whenever the saved level is 25. Example: a new player at level 1 is
        // switched to level 25.
        if (!PlayerPrefs.HasKey ("QBTutorial") && currentLevel == 1 || currentLevel == 25) {
            TutorialPanel.SetActive (true);
            currentLevel = 25;
        }

        // The index is level minus one, so the tutorial level 25 needs at least 25 panels in the
        // array.
        scene = gamePanelArray[currentLevel - 1].GetComponent<Scene> ();
        scene.Init ();
        imagePosition = scene.movePos;

        // Cut levels have no sideways movement, so both arrows are hidden.
        if (scene.levelType == LevelType.Cut) {
            rightBtn.gameObject.SetActive (false);
            leftBtn.gameObject.SetActive (false);
        } else {
            rightBtn.SetActive (true);
            leftBtn.SetActive (true);
        }

        InitCanvas ();
        Init ();
        if (Singleton<SoundManager>.Instance != null) {
            Singleton<SoundManager>.Instance.PlayBgm (SoundType.bgm, true);
        }
        TDGAMission.OnBegin(currentLevel.ToString());

    }

    void InitCanvas () {
        var widthTemp = 1080f;
        var heightTemp = 1920f;
        var deviceHeight = 0f;
        float deviceWith = Screen.width;
        deviceHeight = Screen.height;
        // Compares the screen's width/height with the 1080x1920 reference ratio of 0.5625. Wider
        // screens match height (1), others match width (0). Example: 1080x1920 gives 0.5625, so
        // width; 1536x2048 gives 0.75, so height.
        float deviceWithRatio = widthTemp / heightTemp;
        float deviceHeightRatio = deviceWith / deviceHeight;
        var canvasScaler = GetComponent<CanvasScaler> ();
        if (deviceHeightRatio > deviceWithRatio) {
            canvasScaler.matchWidthOrHeight = 1;
            otherCanvas.matchWidthOrHeight = 1;
        } else {
            canvasScaler.matchWidthOrHeight = 0;
            otherCanvas.matchWidthOrHeight = 0;
        }
    }

    private void Init () {
        // TipPanel's own Start deactivates it again when it first runs.
        tipPanel.gameObject.SetActive (true);
        ItemPack.gameObject.SetActive (true);
        // A saved Language preference wins over the system language. Chinese labels are built from
        // a literal pattern, other languages use the localized "Level" prefix plus the number, and
        // level 25 always shows the localized "Tutorial" text.
        if (PlayerPrefs.HasKey ("Language")) {
            if (PlayerPrefs.GetString ("Language") == "CN") {
                if (currentLevel == 25) {
                    levelText.text = Singleton<LocalizationManager>.Instance.GetValue ("Tutorial");
                } else {
                    levelText.text = "第" + currentLevel + "关";
                }
            } else {
                if (currentLevel == 25) {
                    levelText.text = Singleton<LocalizationManager>.Instance.GetValue ("Tutorial");

                } else {
                    levelText.text = Singleton<LocalizationManager>.Instance.GetValue ("Level") + currentLevel;
                }
            }
        } else {
            if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified) {
                if (currentLevel == 25) {
                    levelText.text = Singleton<LocalizationManager>.Instance.GetValue ("Tutorial");
                } else {
                    levelText.text = "第" + currentLevel + "关";
                }
            } else {
                if (currentLevel == 25) {
                    levelText.text = Singleton<LocalizationManager>.Instance.GetValue ("Tutorial");
                } else {
                    levelText.text = Singleton<LocalizationManager>.Instance.GetValue ("Level") + currentLevel;
                }
            }
        }

        if (m_InitHandle != null) {
            m_InitHandle ();
        }
    }

    public void ChangeBg (GameObject bg) {
        currentBg = bg;
    }

    /// <summary>
    /// Hides every level panel and shows the current one. For moving levels it also puts the
    /// background on the middle slot and refreshes the arrows.
    /// </summary>
    public void LoadLevel () {
        for (int i = 0; i < gamePanelArray.Length; i++) {
            if (gamePanelArray[i].activeSelf) {
                gamePanelArray[i].SetActive (false);
            }
        }
        foreach (var item in gamePanelArray) {
            item.gameObject.SetActive (false);
        }
        gamePanelArray[currentLevel - 1].SetActive (true);
        if (gamePanelArray[currentLevel - 1].GetComponent<Scene> ().levelType != LevelType.Cut) {
            currentBg = scene.GetBg ();
            currentPosition = 1;
            // On slot 1, OpenLefrOrRightBtn shows both arrows on ThreeMove levels and only the
            // left arrow on two-slot levels.
            currentBg.transform.localPosition = imagePosition[1];
            OpenLefrOrRightBtn ();
        }
    }

    private void Update () {
        if (isGameStart) {
            if (Input.GetKeyDown (KeyCode.D)) {
                // Pressing D erases every saved preference, including level progress and the
                // tutorial flag.
                PlayerPrefs.DeleteAll ();
            }
            if (currentItemGrid != null && isGameStart) {
                // The icon follows the cursor in world space, raised 0.2 units, with z set to 0 by
                // the two-argument Vector3.
                float mouseX = Camera.main.ScreenToWorldPoint (Input.mousePosition).x;
                float mouseY = Camera.main.ScreenToWorldPoint (Input.mousePosition).y + 0.2f;
                currentItemGrid.GetIcon ().transform.position = new Vector3 (mouseX, mouseY);
            }
        }
    }

    /// <summary>
    /// Shows the item pack if needed, then sets the sprite and callback and shows the panel.
    /// Calling without a callback replaces any earlier one with null.
    /// </summary>
    public void OpenTipPanel (Sprite itemSprite, System.Action mBack = null) {
        if (!ItemPack.activeSelf) {
            ItemPack.SetActive (true);
        }
        tipPanel.GetComponent<TipPanel> ().ChangeItemImage (itemSprite);
        tipPanel.GetComponent<TipPanel> ().RegistAction (mBack);
        tipPanel.gameObject.SetActive (true);
    }

    public void GameOver (string achievementName = null) {
        // A null or empty name skips achievement marking but is still passed to GetFailed.
        if (!string.IsNullOrEmpty (achievementName)) {
            ChangeIsNew (achievementName);
        }
        failed.GetFailed (achievementName);
        StartCoroutine (Delety (FailedPanel));
    }

    /// <summary>
    /// Waits two seconds, pauses bgm2, then chooses by panel name. "Success" plays completion
    /// music; any other name plays game-over music. Either way it hides the rect ad and shows the
    /// panel.
    /// </summary>
    IEnumerator Delety (GameObject panel) {
        yield return new WaitForSeconds (2);
        if (Singleton<SoundManager>.Instance != null) {
            Singleton<SoundManager>.Instance.bgm2.Pause();
        }
        if (panel.name == "Success") {
            if (Singleton<SoundManager>.Instance != null) {
                Singleton<SoundManager>.Instance.PlayBgm (SoundType.GameCompelter, false);
            }

            // Random.Range(1, 5) returns an integer from 1 to 4, so with AdsAndTip unset an
            // interstitial follows about one win in four, but every loss.
            if (!PlayerPrefs.HasKey ("AdsAndTip") && Random.Range (1, 5) >= 4) {
                if (AdmobInterface.instance != null) {
                    AdmobInterface.instance.ShowInterstitialIE ();
                }
            }
        } else {
            if (Singleton<SoundManager>.Instance != null) {
                Singleton<SoundManager>.Instance.PlayBgm (SoundType.GameOver, false);
            }
            if (!PlayerPrefs.HasKey ("AdsAndTip")) {
                if (AdmobInterface.instance != null) {
                    AdmobInterface.instance.ShowInterstitialIE ();
                }
            }
        }
        AdmobInterface.instance.HideRect ();
        panel.SetActive (true);
    }

    /// <summary>
    /// At the last level it saves isOver, which the start scene reads to enable its over button,
    /// and shows the over object. Otherwise it saves the next level and reloads the scene so Start
    /// reads it. Example: with MaxLevel 30, level 30 ends the game and level 3 saves 4.
    /// </summary>
    public void Next () {
        AdmobInterface.instance.HideRect ();
        if (Singleton<SoundManager>.Instance != null) {
            Singleton<SoundManager>.Instance.PlayEffect (SoundType.playButton);
        }
        if (currentLevel + 1 > Constant.MaxLevel) {
            PlayerPrefs.SetInt ("isOver", 1);
            over.SetActive (true);
            return;
        }

        currentLevel += 1;
        if (Constant.MaxLevel < currentLevel) {
            currentLevel = 1;
        }
        PlayerPrefs.SetInt ("QBCurrentLevel", currentLevel);
        SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
    }

    public void GameCompelete (string achievementName = null) {
        if (!string.IsNullOrEmpty (achievementName)) {
            ChangeIsNew (achievementName);
        }
        // The QBComplete key for the level makes GameManager.Next run only on the first
        // completion, not on replays.
        if (!PlayerPrefs.HasKey ("QBComplete" + currentLevel)) {
            if (Singleton<GameManager>.Instance != null) {
                Singleton<GameManager>.Instance.Next ();
            }
            PlayerPrefs.SetInt ("QBComplete" + currentLevel, 0);
        }
        success.GetSuccess (achievementName);
        StartCoroutine (Delety (SuccessPanel));
    }

    /// <summary>
    /// Sets alpha, interactivity and raycast blocking together, so a hidden group neither renders
    /// nor catches clicks.
    /// </summary>
    public void OpenImage (CanvasGroup canvas) {
        canvas.alpha = 1;
        canvas.interactable = true;
        canvas.blocksRaycasts = true;
    }

    public void CloseImage (CanvasGroup canvas) {
        canvas.alpha = 0;
        canvas.interactable = false;
        canvas.blocksRaycasts = false;
    }

    /// <summary>
    /// Reloading the active scene replays the same level, because the saved QBCurrentLevel is
    /// unchanged.
    /// </summary>
    public void Reset () {
        AdmobInterface.instance.HideRect ();
        if (Singleton<SoundManager>.Instance != null) {
            Singleton<SoundManager>.Instance.PlayEffect (SoundType.playButton);
        }
        SceneManager.LoadScene (SceneManager.GetActiveScene ().name);
    }

    public void HideItemPack () {
        // The pack closes only when it holds no items and its merge slot is empty.
        if (ItemPack.GetComponent<ItemPack> ().HaveItem () == false) {
            if (ItemPack.GetComponent<ItemPack> ().mergeItem.isEmpty == true) {
                ItemPack.SetActive (false);
            }
        }

    }

    public void OnLeft () {
        if (Singleton<SoundManager>.Instance != null) {
            Singleton<SoundManager>.Instance.PlayEffect (SoundType.playButton);
        }
        if (!isGameStart) {
            return;
        }
        // The arrows hide until the 0.2-second tween finishes. The index has no lower-bound check,
        // so it relies on the left arrow being hidden at slot 0.
        if (isClick) {
            isClick = false;
            rightBtn.SetActive (false);
            leftBtn.SetActive (false);
            currentPosition--;
            scene.bg.transform.DOLocalMove (imagePosition[currentPosition], 0.2f).SetEase (Ease.Linear).OnComplete (OpenLefrOrRightBtn);
        }
    }

    /// <summary>
    /// ThreeMove levels use slots 0 to 2: left is hidden at 0, both show at 1, right is hidden at
    /// 2. Other levels use slots 0 and 1. For any other slot the arrows keep their current state.
    /// </summary>
    public void OpenLefrOrRightBtn () {
        isClick = true;
        if (scene.levelType == LevelType.ThreeMove) {
            if (currentPosition == 0) {
                leftBtn.gameObject.SetActive (false);
                rightBtn.gameObject.SetActive (true);
            } else if (currentPosition == 1) {
                rightBtn.gameObject.SetActive (true);
                leftBtn.gameObject.SetActive (true);
            } else {
                leftBtn.gameObject.SetActive (true);
                rightBtn.gameObject.SetActive (false);
            }
        } else {
            if (currentPosition == 0) {
                leftBtn.gameObject.SetActive (false);
                rightBtn.gameObject.SetActive (true);
            } else if (currentPosition == 1) {
                rightBtn.gameObject.SetActive (false);
                leftBtn.gameObject.SetActive (true);
            }
        }

    }

    public void OnRight () {
        if (Singleton<SoundManager>.Instance != null) {
            Singleton<SoundManager>.Instance.PlayEffect (SoundType.playButton);
        }
        if (!isGameStart) {
            return;
        }
        // Mirrors OnLeft; staying in range relies on the right arrow being hidden at the last
        // slot.
        if (isClick) {
            isClick = false;
            rightBtn.SetActive (false);
            leftBtn.SetActive (false);
            currentPosition++;
            scene.bg.transform.DOLocalMove (imagePosition[currentPosition], 0.2f).SetEase (Ease.Linear).OnComplete (OpenLefrOrRightBtn);
        }
    }

    /// <summary>
    /// Jumps straight to a slot, clamped to 0 to 3, without the isClick guard. Example: 5 becomes
    /// 3, which needs imagePosition to have four entries.
    /// </summary>
    public void ChangeBgPosition (int num) {
        if (currentPosition == num) {
            return;
        }
        currentPosition = Mathf.Clamp (num, 0, 3);
        scene.bg.transform.DOLocalMove (imagePosition[currentPosition], 0.2f).SetEase (Ease.Linear).OnComplete (OpenLefrOrRightBtn);
    }

    public void OnBackBtn () {
        if (Singleton<SoundManager>.Instance != null) {
            Singleton<SoundManager>.Instance.PlayEffect (SoundType.playButton);
        }
        // Tells StartGame.Init to reopen the choice panel once the start scene loads.
        PlayerPrefs.SetString ("OpenPanel", "ChoicePanel");
        SceneManager.LoadScene ("StartGame");
    }

    /// <summary>
    /// The panel grows from zero scale over half a second with a clear background, which darkens to
    /// half-opaque black after scaling. The panel needs an Image component.
    /// </summary>
    public void OpenPanel (GameObject panel) {
        panel.GetComponent<Image> ().color = new Color (0, 0, 0, 0);
        panel.transform.localScale = Vector3.zero;
        panel.SetActive (true);
        panel.transform.DOScale (1, .5f).OnComplete (() => {
            panel.GetComponent<Image> ().color = new Color (0, 0, 0, 0.5f);
        });
    }

    public void ClosePanel (GameObject panel) {
        if (Singleton<SoundManager>.Instance != null) {
            Singleton<SoundManager>.Instance.PlayEffect (SoundType.CloseWindows);
        }
        panel.SetActive (false);
    }

    public void OnShare () {
        if (Singleton<SoundManager>.Instance != null) {
            Singleton<SoundManager>.Instance.PlayEffect (SoundType.playButton);
        }
        Singleton<GameManager>.Instance.Share ();
    }

    public void HidePlayer () {
        scene.HidePlayer ();
    }

    /// <summary>
    /// For an achievement not yet held, it saves a PlayerPrefs key named after it, set to 1, and
    /// shows the "new" marker on both result panels.
    /// </summary>
    public void ChangeIsNew (string name) {
        if (!Singleton<AchievementManager>.Instance.ContainsAchievement (name)) {
            PlayerPrefs.SetInt (name, 1);
            successIsNew.SetActive (true);
            failedIsNew.SetActive (true);
        }
    }

    /// <summary>
    /// This and the next two methods forward to the current level's Scene.
    /// </summary>
    public GameObject GetObj (string name) {
        return scene.GetObj (name);
    }

    public void CloseObj (string name) {
        scene.CloseObj (name);
    }

    public void OpenObj (string name) {
        scene.OpenObj (name);
    }

    /// <summary>
    /// Requires an Image component on obj; this and CloseImageRaycast switch whether it receives
    /// pointer raycasts.
    /// </summary>
    public void OpenImageRaycast (GameObject obj) {
        obj.GetComponent<Image> ().raycastTarget = true;
    }
    public void CloseImageRaycast (GameObject obj) {
        obj.GetComponent<Image> ().raycastTarget = false;
    }

    /// <summary>
    /// 跳过
    /// </summary>
    public void WathchAdsJumpNext () {
        // JumpNext is handed to the reward video as its callback.
        AdmobInterface.instance.ShowRewardVideo (JumpNext);
    }
    /// <summary>
    /// 跳过
    /// </summary>
    void JumpNext () {
        // Advances GameManager progress and then Next saves and loads the following level; unlike
        // GameCompelete, there is no once-per-level key here.
        if (Singleton<GameManager>.Instance != null) {
            Singleton<GameManager>.Instance.Next ();
        }
        Next ();
    }

}
