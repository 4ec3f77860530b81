// Drives the game from the start as a player would: the example player's scenes on the engine
// stand-in, with the pointer and the clock.
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Game
{
    public static void Boot(System.Action before = null)
    {
        Engine.Reset();
        Debug.quiet = true;
        Application.systemLanguage = SystemLanguage.English;
        before?.Invoke();
        Scenes.Register();
        Engine.Start("StartGame");
        Engine.Run(2);
    }

    // From the start screen into a level, with the opening and the tutorial already seen.
    public static void EnterLevel(int level, int maxLevel = 24)
    {
        Boot(() =>
        {
            PlayerPrefs.SetInt("First", 1);
            PlayerPrefs.SetInt("QBTutorial", 1);
            PlayerPrefs.SetInt("QBcurrentMaxLevel", maxLevel);
        });
        Click("StartBtn");
        Click("Content" + ((level + 5) / 6) + "/level" + ((level - 1) % 6 + 1));
        Engine.Run(2.5f);
    }

    public static GameObject Find(string path) { return Program.Find(path); }

    public static bool Active(string path)
    {
        var go = Find(path);
        return go != null && go.activeInHierarchy;
    }

    public static string Text(string path) { return Find(path).GetComponent<Text>().text; }
    public static string Sprite(string path) { return Find(path).GetComponent<Image>().sprite?.name; }

    public static void Click(string path)
    {
        Assert.True(Pointer.Click(Find(path)), "click " + path);
        Engine.Run(0.1f);
    }

    public static void Drag(string from, string to)
    {
        Assert.True(Pointer.Drag(Find(from), Find(to)), "drag " + from);
        Engine.Run(0.1f);
    }

    public static bool Reported(string line) { lock (Engine.Reports) return Engine.Reports.Any(r => r.Contains(line)); }

    public static void NoErrors() { Assert.Empty(Engine.Errors); }
}
