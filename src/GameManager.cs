/*
 * Keeps game-wide settings and data as a Singleton. On Awake, Init restores saved progress and
 * audio toggles from PlayerPrefs, picks the tip data group for the current language and loads the
 * StartGame scene. Other code asks it for per-level tips, strategy text and sprites, advances
 * progress through Next, toggles audio and requests ads. MergeResult looks up item pairs in
 * _MergeItemGrounp. Reset runs Init again, which reloads StartGame, and then reinitialises the
 * achievement, item and localization managers.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using System;

public class GameManager : Singleton<GameManager>
{
    

    public int maxPage;
    public int currenMaxLevel;
    public TipDataAll tipDataAll;

    [HideInInspector]
    public int bgm;
    [HideInInspector]
    public int effect;

    [HideInInspector]
    public int multiple = 1;
    public LevelIconGrounp _levelIconGrounp;
    [HideInInspector]
    public TipDataGrounp _TipDataGrounp;
    public GameObject quan;
    public Transform canvas;
    public UnityEngine.UI.Text text;
    public MergeItemGrounp _MergeItemGrounp;
    protected override void Awake()
    {
        base.Awake();
        
        Init();
    }

    public void Init()
    {
        Application.targetFrameRate = 60;

        // This is the highest unlocked level, defaulting to 3 when nothing is saved. Next raises
        // it and saves it under the same key.
        currenMaxLevel = PlayerPrefs.GetInt("QBcurrentMaxLevel", 3);

        LoadLanguage();

        maxPage = 4;

        // OpenPanel is saved as StartPanel just before StartGame loads, so code that reads the key
        // after the load sees StartPanel.
        PlayerPrefs.SetString("OpenPanel", "StartPanel");
        SceneManager.LoadScene("StartGame");



        // A value of 1 means on and 0 means off. OnBgmBtn and OnEffectBtn flip these values and
        // save them under the same keys.
        bgm = PlayerPrefs.GetInt("Bgm", 1);
        effect = PlayerPrefs.GetInt("Effect", 1);

    }

    public void LoadLanguage()
    {
        // A saved language code takes precedence over the system language. The codes CN, CT, EN,
        // JP and KR map to tipDataAll indices 0 to 4. A saved code that matches no case leaves
        // _TipDataGrounp unchanged.
        if (PlayerPrefs.HasKey("Language"))
        {
            switch (PlayerPrefs.GetString("Language"))
            {
                case "CN":
                    _TipDataGrounp = tipDataAll.tipDataAll[0];
                    break;
                case "CT":
                    _TipDataGrounp = tipDataAll.tipDataAll[1];
                    break;
                case "EN":
                    _TipDataGrounp = tipDataAll.tipDataAll[2];
                    break;
                case "JP":
                    _TipDataGrounp = tipDataAll.tipDataAll[3];
                    break;
                case "KR":
                    _TipDataGrounp = tipDataAll.tipDataAll[4];
                    break;
            }
        }
        else
        {
            // With no saved code, Chinese and Simplified Chinese use index 0, Traditional Chinese
            // uses 1, Japanese uses 3 and Korean uses 4. Any other system language falls back to
            // index 2, the slot used for EN.
            if(Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified)
            {
                _TipDataGrounp = tipDataAll.tipDataAll[0];
            }
            else if(Application.systemLanguage == SystemLanguage.ChineseTraditional)
            {
                _TipDataGrounp = tipDataAll.tipDataAll[1];
            }
            else if (Application.systemLanguage == SystemLanguage.Japanese)
            {
                _TipDataGrounp = tipDataAll.tipDataAll[3];
            }
            else if (Application.systemLanguage == SystemLanguage.Korean)
            {
                _TipDataGrounp = tipDataAll.tipDataAll[4];
            }
            else
            {
                _TipDataGrounp = tipDataAll.tipDataAll[2];
            }
        }
        
    }

    public void Share()
    {
        GetComponent<NativeShare>().Share("https://www.taptap.com/app/167317", "", "", "");
    }

    public void ShowAdsVedio(Action mback, Action player = null)
    {
        // Only mback is passed on to ShowRewardVideo.
        AdmobInterface.instance.ShowRewardVideo(mback);
    }

    public void ShowAdsCa()
    {
        AdmobInterface.instance.ShowInterstitialIE();
    }



    public void Comment()
    {
        Application.OpenURL("https://www.taptap.com/app/174689");
    }

    public void OnBgmBtn()
    {
        // The value flips between 0 and 1. The new value decides whether to mute or unmute and is
        // saved so that Init restores it.
        bgm = bgm == 0 ? 1 : 0;

        if(bgm == 0)
        {
            SoundManager.Instance.MuteBgm();
            PlayerPrefs.SetInt("Bgm", 0);
        }
        else
        {
            SoundManager.Instance.ListenBgm();
            PlayerPrefs.SetInt("Bgm", 1);
        }
    }

    public void OnEffectBtn()
    {
        effect = effect == 0 ? 1 : 0;

        if (effect == 0)
        {
            SoundManager.Instance.MuteEffect();
            PlayerPrefs.SetInt("Effect", 0);
        }
        else
        {
            SoundManager.Instance.ListenEffect();
            PlayerPrefs.SetInt("Effect", 1);
        }
    }

    public void Next()
    {
        // The value is capped at Constant.MaxLevel. Once it reaches that, further calls neither
        // raise nor save it.
        if (currenMaxLevel < Constant.MaxLevel)
        {

            currenMaxLevel++;

            PlayerPrefs.SetInt("QBcurrentMaxLevel", currenMaxLevel);
        }

    }





    public void Update()
    {
        // On each left-button release, a copy of quan is created under canvas and moved to the
        // cursor's world position with z set to 0.
        if (Input.GetMouseButtonUp(0))
        {
            var _ClickFlow = Instantiate<GameObject>(quan, canvas, false);

            _ClickFlow.transform.position = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x, Camera.main.ScreenToWorldPoint(Input.mousePosition).y, 0);

        }
    }

    public string GetTip(int level)
    {

        // This is a linear scan of the current language group. The first entry with a matching
        // Level wins, and null is returned when none matches. GetGong does the same scan for
        // strategy.
        foreach (var item in _TipDataGrounp.tipDatas)
        {
            if(item.Level == level)
            {
                return item.tip;
            }

            
        }

        return null;
    }

    public Sprite GetSprite(int level)
    {

        // Sprites always come from group 0, so they are the same whatever language is selected.
        foreach (var item in tipDataAll.tipDataAll[0].tipDatas)
        {
            if (item.Level == level)
            {
                return item.sprite;
            }


        }

        return null;
    }

    public string GetGong(int level)
    {

        foreach (var item in _TipDataGrounp.tipDatas)
        {
            if (item.Level == level)
            {
                return item.strategy;
            }


        }

        return null;
    }



    public void Reset()
    {
        // Init reloads StartGame and rereads PlayerPrefs before the other managers are
        // reinitialised.
        Init();

        AchievementManager.Instance.Init();
        ItemManager.Instance.Init();
        LocalizationManager.Instance.Init();
    }

    //合成配方
    public int MergeResult(int id1, int id2)
    {

        // Returns the mergeId of the first recipe whose pair matches in either order. A return of
        // 0 means no recipe matched.
        for(int i = 0;i < _MergeItemGrounp.mergeItemDatas.Length; i++)
        {
            if (ContainId(_MergeItemGrounp.mergeItemDatas[i].idGrounp, id1, id2))
            {
                return _MergeItemGrounp.mergeItemDatas[i].mergeId;
            }
        }

        return 0;
       
    }

    bool ContainId(int[] idGrounp, int id1, int id2)
    {
        // Only indices 0 and 1 form the pair. For example, with idGrounp {3, 7}, id1 7 and id2 3:
        // at i 0, 3 is not 7; at i 1, 7 matches id1 and idGrounp[0] is 3, which equals id2, so the
        // method returns true. A match at index 0 reads idGrounp[1], so each array needs at least
        // two entries.
        for(int i = 0; i < idGrounp.Length; i++)
        {
            if (idGrounp[i] == id1)
            {
                if(i == 0 && idGrounp[1] == id2)
                {
                    return true;
                }else if (i == 1 && idGrounp[0] == id2)
                {
                    return true;
                }
            }
        }

        return false;
    }
}
