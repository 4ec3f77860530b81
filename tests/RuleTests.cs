// The rules the game rests on: recipes, the bar's slots, item use, the level cap, and the harmless
// mistakes the code checks for itself.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test sets up the scene with Game.Boot or Game.EnterLevel before it touches the shared
/// singletons, ItemPack.Instance, GameManager.Instance and UIGameManager.Instance, so state left by
/// earlier calls doesn't leak in. Item builds a Prop with a chosen id and a sprite named "item"
/// plus that id. Bar turns the slots into one int array, with 0 for an empty slot, so a single
/// Assert.Equal checks the whole bar in slot order. Item ids are nonzero, so an id can't be
/// mistaken for an empty slot.
/// </summary>
public class RuleTests
{
    static Prop Item(int id, string name = null) { return new Prop(name) { id = id, itemSprite = new Sprite("item" + id) }; }
    static int[] Bar() { return ItemPack.Instance.itemGrids.Select(g => g.isEmpty ? 0 : g.GetItem().id).ToArray(); }

    [Fact]
    public void RecipesMatchInEitherOrderAndNoRecipeGivesZero()
    {
        Game.Boot();
        // The recipe lookup treats the pair as unordered: 124 with 125 gives 115 either way round.
        Assert.Equal(115, GameManager.Instance.MergeResult(124, 125));
        Assert.Equal(115, GameManager.Instance.MergeResult(125, 124));
        Assert.Equal(158, GameManager.Instance.MergeResult(101, 114));
        // A pair with no recipe gives 0 rather than throwing, and so does an item paired with
        // itself.
        Assert.Equal(0, GameManager.Instance.MergeResult(124, 101));
        Assert.Equal(0, GameManager.Instance.MergeResult(124, 124));
    }

    [Fact]
    public void TheBarFillsTheFirstFreeSlotAndAFullBarShowsItsTipForASecond()
    {
        Game.EnterLevel(1);
        var pack = ItemPack.Instance;
        // These six calls pass false and each returns true, which fills the six slots in order
        // with 101 to 106.
        for (int id = 101; id <= 106; id++) Assert.True(pack.PutIn(Item(id), false));
        pack.itemGrids[1].TakeAway();
        // With slot 1 emptied, 107 goes into that gap and not at the end, so the bar reads 101,
        // 107, 103, 104, 105, 106.
        pack.PutIn(Item(107));
        Assert.Equal(new[] { 101, 107, 103, 104, 105, 106 }, Bar());
        // With all six slots taken, PutIn returns false. The test still expects an Item108 key to
        // be saved and the full tip to appear.
        Assert.False(pack.PutIn(Item(108)));
        Assert.True(PlayerPrefs.HasKey("Item108"));
        Assert.True(Game.Active("FullTip"));
        // The tip is expected to show item107's sprite, not the sprite of the rejected 108.
        Assert.Equal("item107", Game.Sprite("TipPanel/ItemImage"));
        // After 1.6 seconds of run time the tip has gone.
        Engine.Run(1.6f);
        Assert.False(Game.Active("FullTip"));
        // While the bar is full, clicking Rope is expected to leave Rope in the scene.
        Game.Click("Rope");
        Assert.NotNull(Game.Find("Rope"));
    }

    [Fact]
    public void RemovingTakesTheFirstOrEveryMatchAndANameLookupSwaps()
    {
        Game.EnterLevel(1);
        var pack = ItemPack.Instance;
        // Item 101 lands in slots 0, 2 and 4, and the names set here feed the name lookups further
        // down.
        foreach (var id in new[] { 101, 102, 101, 103, 101 }) pack.PutIn(Item(id, "item" + id), false);
        // RemveItem clears only the first match, slot 0, so two copies of 101 remain.
        pack.RemveItem(101);
        Assert.Equal(new[] { 0, 102, 101, 103, 101, 0 }, Bar());
        Assert.Equal(2, pack.HaveItemNum(101));
        // RemveAllItem clears the other matches, slots 2 and 4.
        pack.RemveAllItem(101);
        Assert.Equal(new[] { 0, 102, 0, 103, 0, 0 }, Bar());
        Assert.True(pack.IsContainsItem(103));
        Assert.False(pack.IsContainsItem(0));
        Assert.False(pack.IsContainsItem(""));
        // A name match with a replacement prop returns true, removes 103 from slot 3 and puts 109
        // into slot 0, the first free slot.
        Assert.True(pack.IsContainsItem("item103", Item(109)));
        Assert.Equal(new[] { 109, 102, 0, 0, 0, 0 }, Bar());
        // Without a replacement the lookup only reports a match, and the bar is left as it was.
        Assert.True(pack.IsContainsItem("item102"));
        Assert.Equal(new[] { 109, 102, 0, 0, 0, 0 }, Bar());
        Assert.True(pack.HaveItem());
    }

    [Fact]
    public void AnItemIsUsedOnceKeptForRepeatsEndsTheGameOrIsIgnoredWhenWrong()
    {
        Game.EnterLevel(1);
        var pack = ItemPack.Instance;
        var ui = UIGameManager.Instance;
        var prop = Game.Find("Door").GetComponent<Door>();
        pack.PutIn(Item(140), false);
        // Slot 0, which holds 140, is selected before the ConstainId calls, and they act on the
        // item in that slot.
        ui.currentItemGrid = pack.itemGrids[0];
        int played = 0;
        // Id 141 doesn't match the selected item, so none of these three callbacks runs.
        prop.ConstainIdOnce(141, () => played++);
        prop.ConstainIdRepeat(141, () => played++);
        prop.ConstainIdOver(141, () => played++);
        Assert.Equal(0, played);
        // Repeat runs the callback and leaves the item in its slot.
        prop.ConstainIdRepeat(140, () => played++);
        Assert.False(pack.itemGrids[0].isEmpty);
        // Once runs the callback, empties the slot and keeps the game running.
        prop.ConstainIdOnce(140, () => played++);
        Assert.True(pack.itemGrids[0].isEmpty);
        Assert.True(ui.isGameStart);
        pack.PutIn(Item(140), false);
        // Over runs the callback, uses up the item and ends the game. That brings played to 3, one
        // for each matching call.
        prop.ConstainIdOver(140, () => played++);
        Assert.Equal(3, played);
        Assert.True(pack.itemGrids[0].isEmpty);
        Assert.False(ui.isGameStart);
    }

    [Fact]
    public void TheHighestLevelStopsAt24()
    {
        // The saved highest level starts at 23. Two Next calls would reach 25, but the value stops
        // at 24, both in memory and in PlayerPrefs.
        Game.Boot(() => PlayerPrefs.SetInt("QBcurrentMaxLevel", 23));
        GameManager.Instance.Next();
        GameManager.Instance.Next();
        Assert.Equal(24, GameManager.Instance.currenMaxLevel);
        Assert.Equal(24, PlayerPrefs.GetInt("QBcurrentMaxLevel"));
    }

    [Fact]
    public void AnEmptyAchievementNameShowsThePlainNoticeAndSavesNothing()
    {
        Game.EnterLevel(1);
        UIGameManager.Instance.GameOver("");
        // After 2.5 seconds only the normal image is expected on the Failed panel, with no
        // achievement image, no IsNew marker and no saved key.
        Engine.Run(2.5f);
        Assert.True(Game.Active("Failed/NormalImage"));
        Assert.False(Game.Active("Failed/AchievementImage") || Game.Active("Failed/IsNew"));
        Assert.False(PlayerPrefs.HasKey(""));
    }

    [Fact]
    public void AWrongDigitClearsThePasswordAndTheRightOneOpensTheLid()
    {
        Game.EnterLevel(1);
        var scene = UIGameManager.Instance.scene;
        var lid = new GameObject("GaiZi");
        var light = new GameObject("Dian");
        light.SetActive(false);
        // GaiZi and Dian are added to scene.gameObjects so the panel's result can be checked on
        // them. Dian starts hidden.
        scene.gameObjects = scene.gameObjects.Concat(new[] { lid, light }).ToArray();
        var go = new GameObject("MiMa");
        // Awake and OnEnable of a component on an inactive object wait until the object is
        // activated, so both indicator arrays are in place first.
        go.SetActive(false);
        var panel = go.AddComponent<MiMaPanel>();
        panel.CloseNumberObj = Enumerable.Range(1, 8).Select(n => new GameObject("Off" + n)).ToArray();
        panel.OpenNumberObj = Enumerable.Range(1, 8).Select(n => { var o = new GameObject("On" + n); o.SetActive(false); return o; }).ToArray();
        go.SetActive(true);
        panel.OnNumber("1");
        panel.OnNumber("3");
        // Here the digit 3 is expected to light OpenNumberObj[2] and hide CloseNumberObj[2].
        Assert.True(panel.OpenNumberObj[2].activeSelf && !panel.CloseNumberObj[2].activeSelf);
        // The wrong digit 9 resets all eight indicators to off.
        panel.OnNumber("9");
        Assert.True(panel.OpenNumberObj.All(o => !o.activeSelf) && panel.CloseNumberObj.All(o => o.activeSelf));
        // The full correct sequence hides GaiZi, shows Dian and deactivates the panel.
        foreach (char c in "13746258") panel.OnNumber(c.ToString());
        Assert.False(lid.activeSelf);
        Assert.True(light.activeSelf);
        Assert.False(go.activeSelf);
    }
}
