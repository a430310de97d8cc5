// The host: plays the part of the Unity player. dotnet run --project host [-- SCENE]
// Reads one command a line: wait SECONDS, click PATH, mouse X Y PATH, type PATH TEXT, choose PATH N, show, quit.
using System;
using System.Globalization;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main reads commands from standard input and splits off each command word; Run acts on objects it
/// finds by slash path, the same form PathOf prints in Show.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        // Register sets PlayerLoop.SceneBuilder and the prefabs, so it has to run before the first
        // LoadScene.
        Scenes.Register();
        PlayerLoop.LoadScene(args.Length > 0 ? args[0] : "start");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // At most two words: the command, then the rest of the line untouched, so "type
            // Canvas/起名/昵称 小 明" gives rest "Canvas/起名/昵称 小 明", and Run later splits that into the
            // path and "小 明".
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            string rest = words.Length > 1 ? words[1] : "";
            // quit, or end of input when ReadLine gives null, ends the host.
            if (words[0] == "quit") break;
            // Only bad numbers and too few words are caught and echoed with "?"; any other
            // exception from a script leaves Main and ends the host.
            try
            {
                Run(words[0], rest);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("? " + line);
            }
        }
    }

    static void Run(string command, string rest)
    {
        // At most three parts, so the path of mouse, which comes last, may hold spaces, but the
        // path of choose, which comes first, may not; a missing part throws
        // IndexOutOfRangeException.
        string[] p = rest.Split(' ', 3);
        switch (command)
        {
            case "wait":
                PlayerLoop.Advance(float.Parse(rest, CultureInfo.InvariantCulture));
                break;
            case "click":
                if (!PlayerLoop.Tap(GameObject.Find(rest))) Console.WriteLine("nothing to click at " + rest);
                break;
            case "mouse":
                var at = new Vector3(float.Parse(p[0], CultureInfo.InvariantCulture), float.Parse(p[1], CultureInfo.InvariantCulture));
                if (!PlayerLoop.Tap(GameObject.Find(p[2]), at)) Console.WriteLine("nothing to click at " + p[2]);
                break;
            case "type":
                string[] t = rest.Split(' ', 2);
                var field = GameObject.Find(t[0])?.GetComponent<InputField>();
                if (field == null) Console.WriteLine("no input field at " + t[0]);
                else field.text = t.Length > 1 ? t[1] : "";
                break;
            case "choose":
                var dropdown = GameObject.Find(p[0])?.GetComponent<Dropdown>();
                if (dropdown == null) Console.WriteLine("no dropdown at " + p[0]);
                else dropdown.value = int.Parse(p[1]);
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("? " + command);
                break;
        }
    }

    // The scene's name, then every Text that can be seen: active, and under no faded-out CanvasGroup;
    // one outside a canvas (a clue digit of the cube board) with its place.
    public static void Show()
    {
        Console.WriteLine("scene: " + PlayerLoop.Scene);
        foreach (Graphic g in UnityEngine.Object.FindObjectsOfType<Graphic>())
        {
            // Only Text and TextMeshProUGUI carry text; other graphics such as Image give null and
            // are skipped.
            string text = g is Text x ? x.text : g is TextMeshProUGUI m ? m.text : null;
            if (text == null || !Visible(g.transform)) continue;
            Transform root = g.transform;
            while (root.parent != null) root = root.parent;
            // Only texts under a root with neither Canvas nor Finish get a place; "0.##" keeps at
            // most two decimals, so x 3.456 and y 2 print " (3.46, 2)".
            string place = root.GetComponent<Canvas>() != null || root.GetComponent<Finish>() != null ? ""
                : " (" + g.transform.position.x.ToString("0.##", CultureInfo.InvariantCulture) + ", " + g.transform.position.y.ToString("0.##", CultureInfo.InvariantCulture) + ")";
            Console.WriteLine(PathOf(g.transform) + place + ": " + text);
        }
    }

    /// <summary>
    /// Walks from the object to its root; any CanvasGroup on the way with alpha 0 or less hides it,
    /// and nothing else is checked here.
    /// </summary>
    static bool Visible(Transform t)
    {
        for (; t != null; t = t.parent)
        {
            var group = t.GetComponent<CanvasGroup>();
            if (group != null && group.alpha <= 0) return false;
        }
        return true;
    }

    /// <summary>
    /// Joins names from the root down with "/", e.g. "Canvas/起名/确定", the form the commands hand to
    /// GameObject.Find.
    /// </summary>
    static string PathOf(Transform t)
    {
        return t.parent == null ? t.gameObject.name : PathOf(t.parent) + "/" + t.gameObject.name;
    }
}
