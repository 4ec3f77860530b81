/*
 * The example player: does the engine's part for the game on the engine stand-in. It registers the
 * scenes, sets the screen and system language, starts the engine as Unity does, then reads
 * commands from standard input, one a line, and runs frames between them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Drives the game from the console. Main sets the screen size and language, registers the scenes,
/// starts StartGame and runs a second of frames before it reads any command. Run turns each command
/// into a pointer click, a drag, a key press or a plain wait. After any input it runs a tenth of a
/// second, so handlers and the frames they start take effect before the next line. Find and Path
/// locate objects in the live hierarchy by name or slash path, and Show prints its active part.
/// </summary>
public static class Program
{
    const string Help = "commands: click <object or path>, drag <from> <to>, key <KeyCode>, wait <seconds>, show, help, quit";

    public static void Main()
    {
        // Lines the engine reports are prefixed with "> ", which keeps them apart from the "$ "
        // used for echoed commands.
        Engine.Reported += line => Console.WriteLine("> " + line);
        Screen.width = 1080;
        Screen.height = 1920;
        Application.systemLanguage = SystemLanguageOf(CultureInfo.CurrentUICulture.Name);
        Scenes.Register();
        Engine.Start("StartGame");
        Engine.Run(1);
        Console.WriteLine(Help);
        string line;
        // Reading stops at end of input or at a line that is exactly quit once trimmed. Blank
        // lines are skipped before they are echoed.
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            Console.WriteLine("$ " + line.Trim());
            Run(words);
        }
    }

    static void Run(string[] words)
    {
        switch (words[0])
        {
            case "click":
                var target = Find(words[1]);
                string path = target != null ? Path(target) : null;
                Console.WriteLine(target != null && Pointer.Click(target) ? "clicked " + path : "nothing to click at " + words[1]);
                Engine.Run(0.1f);
                break;
            case "drag":
                GameObject from = Find(words[1]), to = Find(words[2]);
                string paths = from != null && to != null ? Path(from) + " to " + Path(to) : null;
                Console.WriteLine(paths != null && Pointer.Drag(from, to) ? "dragged " + paths : "nothing to drag");
                Engine.Run(0.1f);
                break;
            case "key":
                Input.PressKey(Enum.Parse<KeyCode>(words[1]));
                Engine.Run(0.1f);
                break;
            case "wait":
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "show":
                foreach (var root in Engine.Roots().Where(r => r.activeSelf)) Show(root.transform, 0);
                break;
            default:
                Console.WriteLine(Help);
                break;
        }
    }

    static SystemLanguage SystemLanguageOf(string culture)
    {
        // For example, "zh-TW", "zh-HK" or any culture containing "Hant" maps to Traditional
        // Chinese, and "zh-CN" maps to Simplified. Every culture not starting with zh, ja or ko,
        // including the empty invariant name, falls back to English.
        if (culture.StartsWith("zh")) return culture.Contains("Hant") || culture.EndsWith("TW") || culture.EndsWith("HK") ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
        if (culture.StartsWith("ja")) return SystemLanguage.Japanese;
        if (culture.StartsWith("ko")) return SystemLanguage.Korean;
        return SystemLanguage.English;
    }

    // What the screen would show: the active objects with their texts and pictures.
    static void Show(Transform t, int depth)
    {
        var text = t.GetComponent<Text>();
        var image = t.GetComponent<Image>();
        Console.WriteLine(new string(' ', depth * 2) + t.name
            + (text != null && text.text != "" ? " \"" + text.text + "\"" : "")
            + (image != null && image.sprite != null ? " [" + image.sprite.name + "]" : ""));
        foreach (Transform child in t)
            if (child.gameObject.activeSelf) Show(child, depth + 1);
    }

    static string Path(GameObject go)
    {
        // Joins the names from the root down, for example Canvas/StartPanel/StartBtn.
        return go.transform.parent == null ? go.name : Path(go.transform.parent.gameObject) + "/" + go.name;
    }

    // An object by its name or the end of its path; an active one first.
    public static GameObject Find(string name)
    {
        var all = new List<GameObject>();
        foreach (var root in Engine.Roots()) Collect(root.transform, all);
        // A name matches the object's own name, the tail of its path after a slash, or the full
        // path, so "StartPanel/StartBtn" finds Canvas/StartPanel/StartBtn. OrderBy is stable, so
        // among equally active matches the first one in depth-first order from the first root
        // wins.
        return all.Where(g => g.name == name || Path(g).EndsWith("/" + name) || Path(g) == name)
            .OrderBy(g => g.activeInHierarchy ? 0 : 1).FirstOrDefault();
    }

    static void Collect(Transform t, List<GameObject> all)
    {
        all.Add(t.gameObject);
        foreach (Transform child in t) Collect(child, all);
    }
}
