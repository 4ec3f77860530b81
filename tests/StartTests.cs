// Boot, sound switches, language, messages, click ring, sounds, clearing data.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test starts the game with Game.Boot or Game.EnterLevel, then checks the singletons,
/// PlayerPrefs keys, scene objects and recorded Android calls left behind by boot and by later
/// clicks. Game.Click and Input.PressKey supply the input, and Engine.Run and Engine.Frame move
/// time forward. Checks made after Engine.Run therefore see state once delayed work such as reloads
/// and fades has advanced by that many seconds. Boot can take a callback that prepares saved values
/// or the system language before startup.
/// </summary>
public class StartTests
{
    [Fact]
    public void BootShowsTheStartPanelWithManagersMusicAndAds()
    {
        Game.Boot();
        Assert.Equal("StartGame", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        // After a fresh boot, 3 is expected as the highest open level, and StartPanel is recorded
        // under OpenPanel.
        Assert.Equal(3, GameManager.Instance.currenMaxLevel);
        Assert.Equal("StartPanel", PlayerPrefs.GetString("OpenPanel"));
        Assert.True(Game.Active("StartPanel"));
        Assert.False(Game.Active("ChoicePanel"));
        Assert.Equal(41, AchievementManager.Instance.achievementNumAll);
        Assert.Equal(61, ItemManager.Instance.itemNumAll);
        Assert.Equal("Tutorial", LocalizationManager.Instance.GetValue("Tutorial"));
        Assert.Equal("(placeholder) Level 3 hint", GameManager.Instance.GetTip(3));
        var bgm = SoundManager.Instance.bgm;
        // Boot is expected to start the looping bgm clip at volume 0.5.
        Assert.True(bgm.isPlaying && bgm.loop && bgm.clip.name == "bgm" && bgm.volume == 0.5f);
        Assert.Contains(AndroidDevice.Calls, c => c.EndsWith(".Init(YOUR_APP_ID, YOUR_BANNER_ID, YOUR_INCENTIVE_VIDEO_ID, YOUR_INTERSTITIAL_ID, YOUR_OPEN_SCREEN_ID, YOUR_NATIVE_ID)"));
        Assert.Contains(AndroidDevice.Calls, c => c.EndsWith(".Init_Incentive_video(GameManager)"));
        Game.NoErrors();
    }

    [Fact]
    public void SoundSwitchesMuteAndRestoreAndTheirMarkersFollow()
    {
        Game.Boot();
        // SoundBtn on the start panel mutes the music: the volume goes to 0, Bgm is saved as 0 and
        // SoundOff appears.
        Game.Click("StartPanel/SoundBtn");
        Assert.Equal(0, SoundManager.Instance.bgm.volume);
        Assert.Equal(0, PlayerPrefs.GetInt("Bgm"));
        Assert.True(Game.Active("SoundOff"));
        Game.Click("StartBtn");
        Game.Click("ConfigBtn");
        Assert.True(Game.Active("Gang"));
        // BgmBtn switches the music back on. The restored 0.5 is read from bgm2, and Gang hides,
        // so Gang marks muted music.
        Game.Click("ConfigPanel/BgmBtn");
        Assert.Equal(0.5f, SoundManager.Instance.bgm2.volume);
        Assert.Equal(1, PlayerPrefs.GetInt("Bgm"));
        Assert.False(Game.Active("Gang"));
        // EffectBtn toggles effects the same way, between 0 and 0.6, with Gang2 shown while they
        // are muted.
        Game.Click("ConfigPanel/EffectBtn");
        Assert.Equal(0, SoundManager.Instance.effect.volume);
        Assert.Equal(0, PlayerPrefs.GetInt("Effect"));
        Assert.True(Game.Active("Gang2"));
        Game.Click("ConfigPanel/EffectBtn");
        Assert.Equal(0.6f, SoundManager.Instance.effect.volume);
        Assert.False(Game.Active("Gang2"));
    }

    [Fact]
    public void ChangingLanguageSavesItReloadsTextsAndReturnsToTheStartPanel()
    {
        Game.Boot();
        var manager = GameManager.Instance;
        Game.Click("StartBtn");
        Game.Click("ConfigBtn");
        Game.Click("Language/JP");
        // Half a second after JP is chosen, the language is expected to be saved, texts and tips
        // reloaded, and StartPanel open again.
        Engine.Run(0.5f);
        Assert.Equal("JP", PlayerPrefs.GetString("Language"));
        Assert.Equal("チュートリアル", LocalizationManager.Instance.GetValue("Tutorial"));
        Assert.Equal("（仮）ステージ2のヒント", GameManager.Instance.GetTip(2));
        Assert.True(Game.Active("StartPanel"));
        // The reload keeps the same GameManager instance and leaves exactly one GameManager root,
        // so no duplicate manager is created.
        Assert.Same(manager, GameManager.Instance);
        Assert.Single(Engine.Roots(), r => r.name == "GameManager");
        Game.Click("StartBtn");
        Game.Click("ConfigBtn");
        Game.Click("HelpBtn");
        Assert.Equal("遊び方", Game.Text("PlayWayPanel/Text"));
        // First and QBTutorial are set to 1 before level2 is clicked. The level label is then
        // expected in the JP text.
        PlayerPrefs.SetInt("First", 1);
        PlayerPrefs.SetInt("QBTutorial", 1);
        Game.Click("Content1/level2");
        Assert.Equal("ステージ2", Game.Text("LevelText"));
        Game.NoErrors();
    }

    [Fact]
    public void TheSystemLanguageIsUsedWhenNoneIsSavedAndChineseTitlesAreWrittenOut()
    {
        // This callback runs before boot and sets the system language while no language is saved,
        // so texts come from the Korean table.
        Game.Boot(() => Application.systemLanguage = SystemLanguage.Korean);
        Assert.Equal("튜토리얼", LocalizationManager.Instance.GetValue("Tutorial"));
        Assert.Equal("(임시) 레벨 1 공략", GameManager.Instance.GetGong(1));
        Game.EnterLevel(2);
        PlayerPrefs.SetString("Language", "CN");
        // After CN is saved, Reset followed by half a second of run time is expected to switch the
        // level 2 label to the CN text.
        UIGameManager.Instance.Reset();
        Engine.Run(0.5f);
        Assert.Equal("第2关", Game.Text("LevelText"));
    }

    [Fact]
    public void ABroadcastRunsTheListenersOfItsTypeOnly()
    {
        Game.Boot();
        var go = new GameObject("Message");
        go.SetActive(false);
        var show = go.AddComponent<ShowText>();
        show.content = new GameObject("Content").AddComponent<Text>();
        go.SetActive(true);
        // The component is added while inactive so that content is set before it activates, and
        // one frame lets it start up.
        Engine.Frame();
        // Broadcasts of ShowText alternate: the first sets the text and hides the content, the
        // second shows it, and the third hides it again.
        MessaggeCenter.Broadcast(MessageType.ShowText);
        Assert.Equal("我不好", show.content.text);
        Assert.False(show.content.gameObject.activeSelf);
        MessaggeCenter.Broadcast(MessageType.ShowText);
        Assert.True(show.content.gameObject.activeSelf);
        // A listener with another parameter type for the same message throws InvalidCastException.
        // The third broadcast shows the existing listener still works afterwards.
        Assert.Throws<System.InvalidCastException>(() => MessaggeCenter.AddListener<int>(MessageType.ShowText, n => { }));
        MessaggeCenter.Broadcast(MessageType.ShowText);
        Assert.False(show.content.gameObject.activeSelf);
    }

    [Fact]
    public void AClickSpawnsARingThatFadesAndIsDestroyed()
    {
        Game.Boot();
        // A click on SoundBtn is expected to spawn quan(Clone) at the button's position.
        Assert.True(UnityEngine.EventSystems.Pointer.Click(Game.Find("SoundBtn")));
        var ring = Game.Find("quan(Clone)");
        Assert.NotNull(ring);
        Assert.Equal(Game.Find("SoundBtn").transform.position, ring.transform.position);
        Engine.Run(0.2f);
        // At 0.2 seconds the ring is partly faded. By 0.5 seconds it has been destroyed, and
        // Unity's overloaded == then reports it as null.
        Assert.True(ring.GetComponent<Image>().color.a < 1);
        Engine.Run(0.3f);
        Assert.True(ring == null);
    }

    [Fact]
    public void EachSoundTypePlaysItsRegisteredClipOnItsSource()
    {
        Game.Boot();
        var sound = SoundManager.Instance;
        // PlayEffect plays on effect, PlayBgm2 plays on bgm2 with the given loop flag, and PlayBgm
        // plays GameOver on bgm without looping.
        sound.PlayEffect(SoundType.PanZiSui);
        Assert.Equal("PanZiSui", sound.effect.clip.name);
        Assert.True(sound.effect.isPlaying);
        sound.PlayBgm2(SoundType.KongBu, true);
        Assert.True(sound.bgm2.isPlaying && sound.bgm2.loop && sound.bgm2.clip.name == "KongBu");
        sound.PauseBgm2();
        Assert.False(sound.bgm2.isPlaying);
        sound.PlayBgm(SoundType.GameOver);
        Assert.False(sound.bgm.loop);
        Assert.Equal("GameOver", SoundRegister.Instance.GetClip(SoundType.GameOver).name);
    }

    [Fact]
    public void TheDKeyInALevelDeletesAllSavedValues()
    {
        Game.EnterLevel(1);
        Assert.True(PlayerPrefs.HasKey("QBCurrentLevel"));
        // Pressing D inside a level and running one frame deletes the saved keys, both
        // QBCurrentLevel and First.
        Input.PressKey(KeyCode.D);
        Engine.Frame();
        Assert.False(PlayerPrefs.HasKey("QBCurrentLevel") || PlayerPrefs.HasKey("First"));
    }
}
