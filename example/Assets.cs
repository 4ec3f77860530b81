/*
 * The engine's assets, loaded from data/ beside the code: the ScriptableObjects and TextAssets the
 * managers read. Sprites and clips are blank placeholders; one name is one asset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// Reads JSON and text from a data folder found by climbing up from the program's base directory,
/// and wraps what it reads in the ScriptableObject containers the managers expect. Each loader
/// deserializes an array, attaches sprites by looking names up through Sprite, and nests the array
/// in one or more group objects. Sprite caches by name, so a repeated name always yields the same
/// Sprite instance across every loader and scene builder.
/// </summary>
public static class Assets
{
    static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();
    /// <summary>
    /// Without IncludeFields, System.Text.Json reads only properties and would leave public fields
    /// at their defaults.
    /// </summary>
    static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

    static string Data(string file)
    {
        for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            if (File.Exists(Path.Combine(dir.FullName, "data", file))) return File.ReadAllText(Path.Combine(dir.FullName, "data", file));
        throw new FileNotFoundException("data/" + file);
    }

    static T Load<T>(string file) { return JsonSerializer.Deserialize<T>(Data(file), options); }

    public static Sprite Sprite(string name)
    {
        if (!sprites.TryGetValue(name, out var sprite)) sprites[name] = sprite = new Sprite(name);
        return sprite;
    }

    public static AchievementAll Achievements()
    {
        var group = ScriptableObject.CreateInstance<AchievementGrounp>();
        group.achievementGrounps = Load<AchievementData[]>("Achievements.json");
        foreach (var a in group.achievementGrounps) a.sprite = Sprite(a.spriteName);
        var all = ScriptableObject.CreateInstance<AchievementAll>();
        all.achievement = new List<AchievementGrounp> { group };
        return all;
    }

    public static ItemDataAll Items()
    {
        var group = ScriptableObject.CreateInstance<ItemGrounp>();
        group.itemGrounp = Load<ItemData[]>("Items.json");
        foreach (var i in group.itemGrounp) i.sprite = Sprite(i.itemImageName);
        var all = ScriptableObject.CreateInstance<ItemDataAll>();
        all.itemDataAll = new List<ItemGrounp> { group };
        return all;
    }

    public static TipDataAll Tips()
    {
        var all = ScriptableObject.CreateInstance<TipDataAll>();
        // Tips.json holds an array of arrays. Each inner array becomes one TipDataGrounp, and the
        // list keeps the file's order.
        all.tipDataAll = Load<TipData[][]>("Tips.json").Select(tips =>
        {
            var group = ScriptableObject.CreateInstance<TipDataGrounp>();
            group.tipDatas = tips;
            foreach (var t in tips) t.sprite = Sprite(t.strategyImageName);
            return group;
        }).ToList();
        return all;
    }

    public static MergeItemGrounp Merge()
    {
        var group = ScriptableObject.CreateInstance<MergeItemGrounp>();
        group.mergeItemDatas = Load<MergeItemData[]>("Merge.json");
        return group;
    }

    public static LanguageData Languages()
    {
        var data = ScriptableObject.CreateInstance<LanguageData>();
        data.textAssets = new[] { "CN", "CT", "EN", "JP", "KR" }.Select(l => new TextAsset(Data("Language/" + l + ".txt"))).ToList();
        return data;
    }

    public static LevelIconGrounp LevelIcons()
    {
        var icons = ScriptableObject.CreateInstance<LevelIconGrounp>();
        icons.levelIconGrounp = Enumerable.Range(1, 24).Select(n => Sprite("level" + n)).ToList();
        return icons;
    }

    public static Sprite[] People()
    {
        return Load<string[]>("People.json").Select(Sprite).ToArray();
    }
}
