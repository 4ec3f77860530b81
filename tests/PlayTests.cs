// Playing a level, from looking around to winning, losing, hints,
// skipping, the tutorial, the opening and the ending.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Plays levels through clicks and drags on object paths. Where a level's objects are absent, Room
/// builds them so the prop scripts attached in each test can find them by name.
/// </summary>
public class PlayTests
{
    // Objects of a room the first commit does not have, named as the prop scripts look them up.
    static GameObject[] Room(int level, params string[] names)
    {
        // Each name becomes a child of the level's Scene.bg with an Image and a CanvasGroup. A
        // trailing '-' is stripped and makes the object start inactive, so "XiaoBai2-" gives an
        // inactive XiaoBai2.
        var scene = UIGameManager.Instance.gamePanelArray[level - 1].GetComponent<Scene>();
        var made = names.Select(n =>
        {
            var go = new GameObject(n.TrimEnd('-'));
            go.transform.SetParent(scene.bg.transform, false);
            go.AddComponent<Image>();
            go.AddComponent<CanvasGroup>();
            go.SetActive(!n.EndsWith("-"));
            return go;
        }).ToArray();
        // Appending to scene.gameObjects lets lookups through the scene find the new objects. The
        // returned array keeps argument order, so callers index it by a name's position.
        scene.gameObjects = scene.gameObjects.Concat(made).ToArray();
        return made;
    }

    static void PickRopeAndStickAndMerge()
    {
        // Rope and Stick are picked up into Grid1 and Grid2, each tip dismissed through ItemImage,
        // then both are dragged to MergeGrid. The result, id 115, lands in Grid1 and its tip is
        // dismissed last.
        Game.Click("Rope");
        Game.Click("ItemImage");
        Game.Click("Stick");
        Game.Click("ItemImage");
        Game.Drag("Grid1", "MergeGrid");
        Game.Drag("Grid2", "MergeGrid");
        Game.Click("ItemImage");
    }

    [Fact]
    public void ArrowsMoveTheBackgroundAndShowByPosition()
    {
        // Level 1 opens at x = -1440 with only LeftBtn showing; after 0.3 s each arrow has moved
        // the background to the other end.
        Game.EnterLevel(1);
        var bg = Game.Find("Level1/Bg").transform;
        Assert.Equal(new Vector3(-1440, 0, 0), bg.localPosition);
        Assert.True(Game.Active("LeftBtn") && !Game.Active("RightBtn"));
        Game.Click("LeftBtn");
        Engine.Run(0.3f);
        Assert.Equal(Vector3.zero, bg.localPosition);
        Assert.False(Game.Active("LeftBtn"));
        Assert.True(Game.Active("RightBtn"));
        Game.Click("RightBtn");
        Engine.Run(0.3f);
        Assert.Equal(new Vector3(-1440, 0, 0), bg.localPosition);
        Assert.True(Game.Active("LeftBtn") && !Game.Active("RightBtn"));
        var ui = UIGameManager.Instance;
        // Switching to ThreeMove with three positions: index 2 is -2160, the far end, so only
        // LeftBtn shows. One step left reaches the middle, where both arrows show.
        ui.scene.levelType = LevelType.ThreeMove;
        ui.imagePosition = new[] { Vector3.zero, new Vector3(-1080, 0, 0), new Vector3(-2160, 0, 0) };
        ui.ChangeBgPosition(2);
        Engine.Run(0.3f);
        Assert.Equal(new Vector3(-2160, 0, 0), bg.localPosition);
        Assert.True(Game.Active("LeftBtn") && !Game.Active("RightBtn"));
        Game.Click("LeftBtn");
        Engine.Run(0.3f);
        Assert.True(Game.Active("LeftBtn") && Game.Active("RightBtn"));
    }

    [Fact]
    public void ALevelHookOnTheArrowEndsTheLevel()
    {
        Game.EnterLevel(4);
        // Index 4 is Hook, which gets LeftOrRight; the Frame lets that component start before the
        // arrow is clicked.
        Room(4, "XiaoBaiRun", "XiaoBai2-", "XiaoHuang", "XiaoHuangCry-", "Hook")[4].AddComponent<LeftOrRight>();
        Engine.Frame();
        Game.Click("LeftBtn");
        // Within 1.5 s of the left arrow the scene shows XiaoBai2 and XiaoHuangCry and the game
        // stops; Failed appears about two seconds later.
        Engine.Run(1.5f);
        Assert.True(Game.Active("XiaoBai2") && Game.Active("XiaoHuangCry"));
        Assert.False(UIGameManager.Instance.isGameStart);
        Engine.Run(2);
        Assert.True(Game.Active("Failed"));
    }

    [Fact]
    public void PickingUpPutsTheItemInTheFirstFreeSlotAndShowsIt()
    {
        Game.EnterLevel(1);
        Game.Click("Rope");
        // Rope, id 124, takes the first slot, shows its tip, records Item124 and is removed from
        // the scene.
        Assert.Equal("item124", Game.Sprite("Grid1/Icon"));
        Assert.True(Game.Active("TipPanel"));
        Assert.Equal("item124", Game.Sprite("TipPanel/ItemImage"));
        Assert.True(PlayerPrefs.HasKey("Item124"));
        Assert.Null(Game.Find("Rope"));
        bool called = false;
        var coin = new Prop { id = 120, itemSprite = new Sprite("item120") };
        Game.Click("ItemImage");
        // With the rope already in Grid1, the new prop goes into Grid2; the callback waits until
        // the tip is dismissed.
        ItemPack.Instance.PutIn(coin, () => called = true);
        Assert.Equal("item120", Game.Sprite("Grid2/Icon"));
        Assert.False(called);
        Game.Click("ItemImage");
        Assert.True(called);
        Assert.False(Game.Active("TipPanel"));
    }

    [Fact]
    public void AnItemDraggedOntoTheDoorIsUsedAndAWrongOneIsKept()
    {
        Game.EnterLevel(1);
        Game.Click("Rope");
        Game.Click("ItemImage");
        // The rope alone on the door is kept: it stays in Grid1, MenBa shows, the icon snaps back
        // to its slot and currentItemGrid is cleared.
        Game.Drag("Grid1", "Door");
        Assert.Equal(124, ItemPack.Instance.itemGrids[0].GetItem().id);
        Assert.True(Game.Active("MenBa"));
        Assert.Equal(Vector3.zero, Game.Find("Grid1/Icon").transform.localPosition);
        Assert.Null(UIGameManager.Instance.currentItemGrid);
        Game.Click("Stick");
        Game.Click("ItemImage");
        Game.Drag("Grid1", "MergeGrid");
        Game.Drag("Grid2", "MergeGrid");
        Game.Click("ItemImage");
        // The merged item, id 115, is used up on the door, and MenBa2 replaces MenBa.
        Game.Drag("Grid1", "Door");
        Assert.True(ItemPack.Instance.itemGrids[0].isEmpty);
        Assert.True(Game.Active("MenBa2") && !Game.Active("MenBa"));
        var made = Room(1, "Box", "Lid-");
        // SimpleDrag with id 101 shows its showItem objects when a matching item is dropped on it,
        // and the item leaves the pack.
        var drop = made[0].AddComponent<SimpleDrag>();
        drop.id = 101;
        drop.showItem = new[] { made[1] };
        // The false overload is used wherever no ItemImage click follows to dismiss a tip.
        ItemPack.Instance.PutIn(new Prop { id = 101 }, false);
        Game.Drag("Grid1", "Box");
        Assert.True(made[1].activeSelf);
        Assert.True(ItemPack.Instance.itemGrids[0].isEmpty);
    }

    [Fact]
    public void MergingReplacesBothInputsWithTheResultOrKeepsThem()
    {
        Game.EnterLevel(1);
        PickRopeAndStickAndMerge();
        var pack = ItemPack.Instance;
        Assert.Equal(115, pack.itemGrids[0].GetItem().id);
        Assert.Equal("item115", Game.Sprite("Grid1/Icon"));
        Assert.True(pack.itemGrids[1].isEmpty && pack.mergeItem.isEmpty);
        pack.PutIn(new Prop { id = 101 }, false);
        // 115 and 101 do not merge: MergeGrid keeps the 115 and the 101 stays in Grid2.
        Game.Drag("Grid1", "MergeGrid");
        Game.Drag("Grid2", "MergeGrid");
        Assert.Equal(115, pack.mergeItem.GetProp().id);
        Assert.Equal(101, pack.itemGrids[1].GetItem().id);
        // Dropping the merge slot on the level changes nothing. Dropping it on Grid3 returns it to
        // the first free slot, Grid1, not to Grid3.
        Game.Drag("MergeGrid", "Level1");
        Game.NoErrors();
        Assert.Equal(115, pack.mergeItem.GetProp().id);
        Game.Drag("MergeGrid", "Grid3");
        Assert.True(pack.mergeItem.isEmpty);
        Assert.Equal(115, pack.itemGrids[0].GetItem().id);
        // The three ids fill Grid3 to Grid5. Merging 124 from Grid4 with 125 from Grid5 puts 115
        // into Grid4, the first free slot once both inputs have left, and Grid5 stays empty.
        foreach (var id in new[] { 124, 124, 125 }) pack.PutIn(new Prop { id = id }, false);
        Game.Drag("Grid4", "MergeGrid");
        Game.Drag("Grid5", "MergeGrid");
        Assert.Equal(new[] { 115, 101, 124, 115 }, pack.itemGrids.Take(4).Select(g => g.GetItem().id));
        Assert.True(pack.mergeItem.isEmpty && pack.itemGrids[4].isEmpty);
    }

    [Fact]
    public void AMergePropMergesWhatThePackHoldsOrIsPickedUp()
    {
        Game.EnterLevel(1);
        // Pot2 needs 124, which the pack lacks, so a click picks it up as id 132. Pot needs 124
        // and 125: once the rope and stick are held, a click replaces them with its mergeProp 131,
        // records Item130 and removes Pot.
        var made = Room(1, "Pot", "Pot2");
        var pot = made[0].AddComponent<MergeProp>();
        pot.id = 130;
        pot.idGrounp.AddRange(new[] { 124, 125 });
        pot.mergeProp = new Prop { id = 131 };
        var second = made[1].AddComponent<MergeProp>();
        second.id = 132;
        second.idGrounp.Add(124);
        Game.Click("Pot2");
        Assert.Equal(132, ItemPack.Instance.itemGrids[0].GetItem().id);
        Game.Click("ItemImage");
        Game.Click("Rope");
        Game.Click("ItemImage");
        Game.Click("Stick");
        Game.Click("ItemImage");
        Game.Click("Pot");
        var ids = ItemPack.Instance.itemGrids.Where(g => !g.isEmpty).Select(g => g.GetItem().id);
        Assert.Equal(new[] { 132, 131 }, ids);
        Assert.True(PlayerPrefs.HasKey("Item130"));
        Assert.Null(Game.Find("Pot"));
    }

    [Fact]
    public void PropScriptsPlayTheirChainToTheEndOfTheLevel()
    {
        Game.EnterLevel(9);
        Room(9, "XiaoHuang", "XiaoHuangBack3-", "XiaoHuangBack4-", "Black-", "Key");
        // The first ActionS9, with Black inactive, picks the key up as id 101 and hides it.
        var key = Game.Find("Level9/Bg/Key");
        key.AddComponent<Prop>().id = 101;
        key.AddComponent<Key>().ActionS9();
        Assert.Equal(101, ItemPack.Instance.itemGrids[0].GetItem().id);
        Assert.False(key.activeSelf);
        // With Black active, the second ActionS9 plays the chain: XiaoHuangBack4 within 1.1 s,
        // then Failed with achievement20 and its prefs key about four seconds later.
        Game.Find("Black").SetActive(true);
        key.SetActive(true);
        key.GetComponent<Key>().ActionS9();
        Engine.Run(1.1f);
        Assert.True(Game.Active("XiaoHuangBack4"));
        Engine.Run(4);
        Assert.True(Game.Active("Failed"));
        Assert.Equal("achievement20", Game.Sprite("Failed/AchievementImage"));
        Assert.True(PlayerPrefs.HasKey("黑洞呀"));
    }

    [Fact]
    public void AWindowTappedAgainWhileItPlaysEndsTheLevelOnce()
    {
        Game.EnterLevel(2);
        var window = Room(2, "Windows", "XiaoHuang", "XiaoHuangBack3-", "WindowsRight", "WindowsRightEnd", "XiaoBai-", "XiaoHuangCry2-")[0].AddComponent<Windows>();
        // The second AcitonS10 comes 0.2 s into the first and still gives a single failure, so
        // AdOnFial counts 1.
        window.AcitonS10();
        Engine.Run(0.2f);
        window.AcitonS10();
        Engine.Run(4);
        Assert.True(Game.Active("Failed"));
        Assert.Equal(1, AdmobInterface.instance.AdOnFial);
    }

    [Fact]
    public void TheDogsTrapOnTheLeftArrowSpringsOnce()
    {
        Game.EnterLevel(1);
        var made = Room(1, "Dog", "XiaoHuang2-", "XiaoHuangCry-", "Dog2-", "Dog3-", "Key", "KeyEnd", "JingLingQiu-", "JingLingQiu2-", "JingLingQiu3-", "DogRed-");
        // Index 5 is Key and gets a Prop. The pack holds id 133, and Grid1 is made the current
        // grid before the dog acts.
        made[5].AddComponent<Prop>();
        ItemPack.Instance.PutIn(new Prop { id = 133 }, false);
        UIGameManager.Instance.currentItemGrid = ItemPack.Instance.itemGrids[0];
        made[0].AddComponent<Dog>().PlayAction();
        // Nine seconds of the dog's action leave the game running; the trap springs only on the
        // left arrow.
        Engine.Run(9);
        Assert.True(UIGameManager.Instance.isGameStart);
        Game.Click("LeftBtn");
        Engine.Run(6);
        Assert.True(Game.Active("Failed"));
        // After the level has failed, going right and back left does not bring XiaoHuang2 back, so
        // the trap springs only once.
        Game.Click("RightBtn");
        Engine.Run(0.3f);
        Game.Click("LeftBtn");
        Engine.Run(0.5f);
        Assert.False(Game.Active("XiaoHuang2"));
    }

    [Fact]
    public void LevelsSixteenAndEighteenSwitchOnTheirObjects()
    {
        // Each EnterLevel boots afresh, so the second call starts level 18 from a new game.
        Game.EnterLevel(16);
        Assert.True(Game.Active("QiFei"));
        Game.EnterLevel(18);
        Assert.True(Game.Active("CloderL") && Game.Active("CloderR") && Game.Active("CloderL2"));
    }

    [Fact]
    public void WinningShowsTheAchievementUnlocksTheNextLevelOnceAndNextLoadsIt()
    {
        // Starting with max level 3, winning level 1 stores 4 and a QBComplete1 key. The repeated
        // GameCompelete below leaves currenMaxLevel at 4.
        Game.EnterLevel(1, 3);
        PickRopeAndStickAndMerge();
        Game.Drag("Grid1", "Door");
        Game.Click("Door");
        Engine.Run(5);
        Assert.True(Game.Active("Success"));
        Assert.Equal("achievement7", Game.Sprite("Success/AchievementImage"));
        // At first IsNew shows and NormalImage is hidden; after 2.5 s NormalImage shows.
        Assert.False(Game.Active("Success/NormalImage"));
        Assert.True(Game.Active("Success/IsNew"));
        Assert.Equal(4, PlayerPrefs.GetInt("QBcurrentMaxLevel"));
        Assert.True(PlayerPrefs.HasKey("QBComplete1"));
        UIGameManager.Instance.GameCompelete();
        Assert.Equal(4, GameManager.Instance.currenMaxLevel);
        Engine.Run(2.5f);
        Assert.True(Game.Active("Success/NormalImage"));
        Game.Click("Success/NextBtn");
        Engine.Run(2.5f);
        Assert.Equal(2, UIGameManager.Instance.currentLevel);
        Assert.True(Game.Active("Level2"));
        Game.NoErrors();
    }

    [Fact]
    public void LosingShowsTheAchievementAndResetReplaysTheLevel()
    {
        Game.EnterLevel(1);
        // Using Chui on the door shows XiaoHuangDian by 2.1 s and Failed about two seconds after
        // that. The loss also brings achievement5, its key set to 1, the GameOver music and one
        // AdOnFial count.
        Game.Click("Chui");
        Game.Click("ItemImage");
        Game.Drag("Grid1", "Door");
        Engine.Run(2.1f);
        Assert.True(Game.Active("XiaoHuangDian"));
        Assert.False(Game.Active("Failed"));
        Engine.Run(2);
        Assert.True(Game.Active("Failed"));
        Assert.Equal("achievement5", Game.Sprite("Failed/AchievementImage"));
        Assert.True(Game.Active("Failed/IsNew"));
        Assert.Equal(1, PlayerPrefs.GetInt("不听劝告"));
        Assert.Equal("GameOver", SoundManager.Instance.bgm.clip.name);
        Assert.Equal(1, AdmobInterface.instance.AdOnFial);
        var before = UIGameManager.Instance;
        // ResetBtn reloads the level: a new UIGameManager replaces the old one and Chui is back in
        // Level1.
        Game.Click("ResetBtn");
        Engine.Run(2.5f);
        Assert.NotSame(before, UIGameManager.Instance);
        Assert.True(Game.Active("Level1/Bg/Chui"));
        Assert.False(Game.Active("Failed"));
    }

    [Fact]
    public void TheHintShowsTheTipThenUnlocksTheStrategy()
    {
        Game.EnterLevel(1);
        // Half a second after HintBtn, GongBtn is disabled behind GetTipPanel's Mask. TipBtn shows
        // the level's tip and drops the Mask, after which GongBtn opens the strategy text.
        Game.Click("HintBtn");
        Engine.Run(0.5f);
        Assert.False(Game.Find("GongBtn").GetComponent<Button>().enabled);
        Assert.True(Game.Active("GetTipPanel/Mask"));
        Game.Click("TipBtn");
        Assert.Equal("(placeholder) Level 1 hint", Game.Text("TipContent/Text"));
        Assert.False(Game.Active("GetTipPanel/Mask"));
        Game.Click("GongBtn");
        Assert.True(Game.Active("GongContent"));
        Assert.Equal("(placeholder) Level 1 strategy", Game.Text("GongContent/Text"));
    }

    [Fact]
    public void SkippingAfterTheRewardVideoUnlocksAndLoadsTheNextLevel()
    {
        // Skipping level 3 with max level 3 plays the reward video, raises the max to 4 and loads
        // level 4 after 2.5 s.
        Game.EnterLevel(3, 3);
        Game.Click("SkipBtn");
        Engine.Run(2.5f);
        Assert.Contains(AndroidDevice.Calls, c => c.EndsWith("Show_Incentive_video()"));
        Assert.Equal(4, GameManager.Instance.currenMaxLevel);
        Assert.Equal(4, UIGameManager.Instance.currentLevel);
        Assert.True(Game.Active("Level4"));
    }

    [Fact]
    public void TheTutorialPlaysItsStepsAndLeadsToLevelOne()
    {
        // Without QBTutorial, level 1 leads into the tutorial panel, which shows its last line
        // after 12 s.
        Game.Boot(() => PlayerPrefs.SetInt("First", 1));
        Game.Click("StartBtn");
        Game.Click("Content1/level1");
        Assert.True(Game.Active("TutorialPanel"));
        Assert.Equal("Tutorial", Game.Text("LevelText"));
        Engine.Run(12);
        Assert.Equal("Drag the item onto an object in the scene", Game.Text("TutorialPanel/Text"));
        Game.Click("EnterBtn");
        // The -1 default proves EnterBtn wrote 0. The tutorial then runs in Level25 from Step1 to
        // Step4 and writes 1 when it succeeds.
        Assert.Equal(0, PlayerPrefs.GetInt("QBTutorial", -1));
        Assert.True(Game.Active("Level25") && Game.Active("Step1"));
        Game.Click("Key");
        Game.Click("ItemImage");
        Assert.True(Game.Active("Step2") && Game.Active("Tutorial/Hand"));
        Game.Drag("Grid1", "Door");
        Assert.True(Game.Active("Step3") && Game.Active("MenBa2"));
        Game.Click("Door");
        Assert.True(Game.Active("Step4"));
        Engine.Run(6);
        Assert.Equal(1, PlayerPrefs.GetInt("QBTutorial"));
        Assert.True(Game.Active("Success"));
        Game.Click("Success/NextBtn");
        Engine.Run(2.5f);
        Assert.True(Game.Active("Level1"));
        Assert.False(Game.Active("TutorialPanel"));
        Assert.Equal("Level 1", Game.Text("LevelText"));
    }

    [Fact]
    public void TheOpeningPlaysOnFirstPlayOrReplayAndTheEndingAfterTheLastLevel()
    {
        // Without First, the level click plays the opening instead of showing LoadingPanel; after
        // 8 s First is 1 and level 2 shows.
        Game.Boot(() => PlayerPrefs.SetInt("QBTutorial", 1));
        Game.Click("StartBtn");
        Game.Click("Content1/level2");
        Assert.True(Game.Active("First"));
        Assert.False(Game.Active("LoadingPanel"));
        Engine.Run(8);
        Assert.Equal(1, PlayerPrefs.GetInt("First"));
        Assert.True(Game.Active("Level2"));
        Game.Click("BackBtn");
        Engine.Run(0.5f);
        // StartAniBtn replays the opening without leaving a StartAni key, then leads to level 1.
        Game.Click("StartAniBtn");
        Engine.Run(0.5f);
        Assert.True(Game.Active("First"));
        Assert.False(PlayerPrefs.HasKey("StartAni"));
        Engine.Run(8);
        Assert.True(Game.Active("Level1"));

        // After the last level, Success's NextBtn plays the ending, Over, and sets isOver to 1.
        // About 9 s later the level select returns with OverBtn enabled and OverMask hidden, and
        // OverMask stays hidden after going back to the start panel.
        Game.EnterLevel(24);
        UIGameManager.Instance.GameCompelete();
        Engine.Run(2.5f);
        Game.Click("Success/NextBtn");
        Assert.True(Game.Active("Over"));
        Assert.Equal(1, PlayerPrefs.GetInt("isOver"));
        Engine.Run(9);
        Assert.True(Game.Active("ChoicePanel"));
        Assert.True(Game.Find("OverBtn").GetComponent<Button>().enabled);
        Assert.False(Game.Active("OverMask"));
        Game.Click("ChoicePanel/BackBtn");
        Assert.True(Game.Active("StartPanel") && !Game.Active("ChoicePanel"));
        Assert.False(Game.Active("OverMask"));
    }
}
