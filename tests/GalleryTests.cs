// Level select, entering a level, the three galleries, asset helpers.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Checks level select paging, locks and markers, the three galleries and two asset helpers. All of
/// it goes through clicks on object paths and PlayerPrefs set before boot.
/// </summary>
public class GalleryTests
{
    // Closing a gallery and opening it again shows its first page with only the next arrow.
    static void ReopensOnPageOne(string panel, string button, string page)
    {
        Game.Click(panel + "/CloseBtn");
        Game.Click(button);
        Assert.Equal(page, Game.Text(panel + "/PageText"));
        Assert.True(Game.Active(panel + "/NextBtn") && !Game.Active(panel + "/LastBtn"));
    }

    [Fact]
    public void LevelSelectPagesLocksMarkersAndStars()
    {
        // Game.Boot runs this callback before the scenes are registered and started, so the start
        // screen reads these prefs on its first load.
        Game.Boot(() =>
        {
            // QBComplete1 is stored as 0 but reads back as 1 below, and levels 1 and 2 both show
            // the Qiao marker.
            PlayerPrefs.SetInt("QBComplete1", 0);
            PlayerPrefs.SetInt("QBComplete2", 1);
            PlayerPrefs.SetInt("震慑", 1);
        });
        Game.Click("StartBtn");
        Assert.Equal("1/4", Game.Text("ChoicePanel/PageText"));
        Assert.False(Game.Active("ChoicePanel/LastBtn"));
        // With these prefs, levels up to 3 are open; level4 shows its Lock and its Button is
        // disabled.
        Assert.False(Game.Active("Content1/level3/Lock"));
        Assert.True(Game.Active("Content1/level4/Lock"));
        Assert.False(Game.Find("Content1/level4").GetComponent<Button>().enabled);
        // Page n, slot k holds level 6(n - 1) + k, the same mapping Game.EnterLevel uses: level 9
        // is Content2/level3.
        Assert.Equal("level9", Game.Sprite("Content2/level3"));
        Assert.True(Game.Active("Content1/level1/Qiao") && Game.Active("Content1/level2/Qiao"));
        Assert.False(Game.Active("Content1/level3/Qiao"));
        Assert.Equal(1, PlayerPrefs.GetInt("QBComplete1"));
        var stars = Game.Find("Content1/level6/Stars").transform.Cast<Transform>().Select(t => t.GetComponent<Image>());
        Assert.Equal(new[] { "star", null, null }, stars.Select(s => s.sprite?.name));
        // There are four pages. Each NextBtn click is followed by half a second, since the gallery
        // tests show that a turn right after another is ignored.
        for (int page = 2; page <= 4; page++)
        {
            Game.Click("ChoicePanel/NextBtn");
            Engine.Run(0.5f);
            Assert.Equal(page + "/4", Game.Text("ChoicePanel/PageText"));
            Assert.True(Game.Active("ChoicePanel/LastBtn"));
        }
        // On the last page NextBtn hides, and one LastBtn click steps back to 3/4.
        Assert.False(Game.Active("ChoicePanel/NextBtn"));
        Game.Click("ChoicePanel/LastBtn");
        Assert.True(Game.Active("ChoicePanel/NextBtn"));
        Assert.Equal("3/4", Game.Text("ChoicePanel/PageText"));
    }

    [Fact]
    public void ALevelButtonLoadsThatLevelAfterTheLoadingPanel()
    {
        // Setting First and QBTutorial skips the opening and the tutorial, which PlayTests show
        // running when these keys are missing.
        Game.Boot(() => { PlayerPrefs.SetInt("First", 1); PlayerPrefs.SetInt("QBTutorial", 1); });
        Game.Click("StartBtn");
        Game.Click("Content1/level2");
        // The scene switch and QBCurrentLevel happen at the click, while Level2 stays hidden
        // behind LoadingPanel for about two seconds.
        Assert.Equal("EscapeClass", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.Equal(2, PlayerPrefs.GetInt("QBCurrentLevel"));
        Assert.True(Game.Active("LoadingPanel"));
        Assert.False(Game.Active("Level2"));
        Assert.Equal("Level 2", Game.Text("LevelText"));
        Assert.True(Game.Reported("Analytics mission begun 2"));
        Assert.Equal("bgm", SoundManager.Instance.bgm.clip.name);
        Engine.Run(2);
        Assert.True(Game.Active("Level2"));
        Assert.False(Game.Active("LoadingPanel"));
        Game.NoErrors();
    }

    [Fact]
    public void AchievementsGalleryCountsPagesAndRevealsALockedTipAfterAVideo()
    {
        // The key marks one achievement as earned. RedPoint shows until the gallery is opened, and
        // the counter reads 1/41.
        Game.Boot(() => PlayerPrefs.SetInt("煤气爆炸", 1));
        Game.Click("StartBtn");
        Assert.True(Game.Active("RedPoint"));
        Game.Click("AchievementBtn");
        Assert.False(Game.Active("RedPoint"));
        Assert.Equal("1/41", Game.Text("AchievementNum"));
        Assert.Equal("1/4", Game.Text("AchievementPanel/PageText"));
        Assert.Equal("achievement2", Game.Sprite("AchievementPanel/Content1/Achievement2"));
        Assert.False(Game.Active("AchievementPanel/Content1/Achievement1/Question"));
        Assert.True(Game.Active("AchievementPanel/Content1/Achievement2/Question"));
        // An earned achievement opens its picture in BigImage; a locked one offers GetTipBtn
        // instead.
        Game.Click("AchievementPanel/Content1/Achievement1");
        Assert.Equal("achievement1", Game.Sprite("BigImage"));
        Game.Click("AchievementPanel/Content1/Achievement2");
        Assert.True(Game.Active("GetTipBtn"));
        Assert.False(Game.Active("AchievementTip/ShowText"));
        // Within 0.1 s the tip text shows and GetTipBtn hides itself.
        Game.Click("GetTipBtn");
        Engine.Run(0.1f);
        Assert.True(Game.Active("AchievementTip/ShowText"));
        Assert.False(Game.Active("GetTipBtn"));
        Assert.Equal("惊喜礼物", Game.Text("TipText"));
        // The second click comes with no time run in between and is ignored, so the page reads
        // 2/4, not 3/4.
        Game.Click("AchievementPanel/NextBtn");
        Game.Click("AchievementPanel/NextBtn");
        Assert.Equal("2/4", Game.Text("AchievementPanel/PageText"));
        // A 0.3 s gap between clicks is enough for each turn to count.
        for (int i = 0; i < 2; i++)
        {
            Engine.Run(0.3f);
            Game.Click("AchievementPanel/NextBtn");
        }
        Assert.Equal("4/4", Game.Text("AchievementPanel/PageText"));
        // 41 achievements at 12 per page give 4 pages. Page 4 holds 41 - 36 = 5, so Achievement5
        // is shown there but Achievement6 is not.
        Assert.False(Game.Active("AchievementPanel/NextBtn"));
        Assert.True(Game.Active("AchievementPanel/Content1/Achievement5"));
        Assert.False(Game.Active("AchievementPanel/Content1/Achievement6"));
        Engine.Run(0.3f);
        Game.Click("AchievementPanel/LastBtn");
        Assert.Equal("3/4", Game.Text("AchievementPanel/PageText"));
        Assert.True(Game.Active("AchievementPanel/NextBtn") && Game.Active("AchievementPanel/Content1/Achievement6"));
        Assert.Equal(1, PlayerPrefs.GetInt("GetAchievementNum"));
        ReopensOnPageOne("AchievementPanel", "AchievementBtn", "1/4");
    }

    [Fact]
    public void ItemsGalleryOpensCollectedItemsOnly()
    {
        // Only Item102 is collected, and it shows in slot Item2 with sprite item102. Slot Item1
        // keeps its Question mark and its Button is disabled.
        Game.Boot(() => PlayerPrefs.SetInt("Item102", 1));
        Game.Click("StartBtn");
        Game.Click("ItemBtn");
        Assert.Equal("1/61", Game.Text("ItemNum"));
        Assert.Equal("1/6", Game.Text("ItemPanel/PageText"));
        Assert.False(Game.Find("ItemPanel/Content1/Item1").GetComponent<Button>().enabled);
        Assert.True(Game.Active("ItemPanel/Content1/Item1/Question"));
        Assert.False(Game.Active("ItemPanel/Content1/Item2/Question"));
        Game.Click("ItemPanel/Content1/Item2");
        Assert.Equal("item102", Game.Sprite("ItemPanel/BigImage"));
        // 61 items at 12 per page give 6 pages. The last page holds only 61 - 60 = 1, so Item1 is
        // shown there and Item2 is not.
        for (int i = 0; i < 5; i++)
        {
            Game.Click("ItemPanel/NextBtn");
            Engine.Run(0.3f);
        }
        Assert.Equal("6/6", Game.Text("ItemPanel/PageText"));
        Assert.True(Game.Active("ItemPanel/Content1/Item1") && !Game.Active("ItemPanel/Content1/Item2"));
        Game.Click("ItemPanel/LastBtn");
        Assert.Equal("5/6", Game.Text("ItemPanel/PageText"));
        Assert.True(Game.Active("ItemPanel/NextBtn") && Game.Active("ItemPanel/Content1/Item2"));
        ReopensOnPageOne("ItemPanel", "ItemBtn", "1/6");
    }

    [Fact]
    public void CharactersSeenInALevelShowWhiteInTheirGroup()
    {
        // Entering level 1 stores a character key, so that character shows white in the first
        // group while the unseen one on page 2 stays black.
        Game.EnterLevel(1);
        Assert.True(PlayerPrefs.HasKey("男主1"));
        Game.Click("BackBtn");
        Engine.Run(0.5f);
        Game.Click("PeopleBtn");
        Assert.Equal("1/2", Game.Text("PeopleNum"));
        Assert.Equal("1/2", Game.Text("PeoplePanel/PageText"));
        Assert.Equal("男主1", Game.Sprite("PeoplePanel/Content1"));
        Assert.Equal(Color.white, Game.Find("PeoplePanel/Content1").GetComponent<Image>().color);
        Game.Click("PeoplePanel/NextBtn");
        Assert.Equal("2/2", Game.Text("PeoplePanel/PageText"));
        Assert.False(Game.Active("PeoplePanel/NextBtn"));
        Assert.Equal(Color.black, Game.Find("PeoplePanel/Content2").GetComponent<Image>().color);
        // This LastBtn click, right after NextBtn, is ignored; after 0.3 s the next one turns back
        // to page 1.
        Game.Click("PeoplePanel/LastBtn");
        Assert.Equal("2/2", Game.Text("PeoplePanel/PageText"));
        Engine.Run(0.3f);
        Game.Click("PeoplePanel/LastBtn");
        Assert.Equal("1/2", Game.Text("PeoplePanel/PageText"));
        Assert.True(Game.Active("PeoplePanel/NextBtn") && !Game.Active("PeoplePanel/LastBtn"));
        // Group5 switches to another group, whose count reads 0/2 with NPC1 in the first slot.
        Game.Click("Group5");
        Assert.Equal("0/2", Game.Text("PeopleNum"));
        Assert.Equal("NPC1", Game.Sprite("PeoplePanel/Content1"));
        // A fresh boot with another character's key set before start shows 1/2 once Group2 is
        // chosen.
        Game.Boot(() => PlayerPrefs.SetInt("女主2", 1));
        Game.Click("StartBtn");
        Game.Click("PeopleBtn");
        Game.Click("Group2");
        Assert.Equal("1/2", Game.Text("PeopleNum"));
    }

    [Fact]
    public void AssetHelpersFillAchievementsAndCharacterGroupsAsTheirCommentsSay()
    {
        Game.Boot();
        var group = ScriptableObject.CreateInstance<AchievementGrounp>();
        group.achievementGrounps = new[] { 1, 2, 3 }.Select(id => new AchievementData { id = id }).ToArray();
        var go = new GameObject("Test");
        // Test is added while the object is inactive so its fields are set before activation, and
        // the Frame lets its startup fill in the sprites.
        go.SetActive(false);
        var test = go.AddComponent<Test>();
        test.achievementGrounp = group;
        test.sprites = new[] { new Sprite("a1"), new Sprite("a12") };
        go.SetActive(true);
        Engine.Frame();
        // Ids 1 and 2 both end up with sprite a12, and id 3 with none.
        Assert.Equal("a12", group.achievementGrounps[0].sprite.name);
        Assert.Equal("a12", group.achievementGrounps[1].sprite.name);
        Assert.Null(group.achievementGrounps[2].sprite);
        // ChangePeopleDataGrounp swaps the list PeoPleManager shows: NvEr yields two named entries
        // and NPC gives two pages.
        PeoPleManager.Instance.ChangePeopleDataGrounp(PeopleType.NvEr);
        Assert.Equal(new[] { "女二1", "女二2" }, PeoPleManager.Instance.m_PeopleDataGrounp.peoplesList.Select(p => p.name));
        PeoPleManager.Instance.ChangePeopleDataGrounp(PeopleType.NPC);
        Assert.Equal(2, PeoPleManager.Instance.maxPage);
    }
}
