// The example host: plays the engine's part for the game's scenes and takes a player's commands,
// one a line, from standard input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Loads the scene named by the first argument, or MainMenu, then runs one 0.02 s frame so its
    /// scripts get Start and a first Update before any command is read.
    /// </summary>
    public static void Main(string[] args)
    {
        Scenes.Register();
        Engine.Load(args.Length > 0 ? args[0] : "MainMenu");
        Engine.Frame(0.02f);
        string line;
        while (!Engine.Quitted && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length > 0)
                Run(words);
        }
    }

    /// <summary>
    /// Parsed with the invariant culture, so decimals always use a dot, as in "wait 0.5".
    /// </summary>
    static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

    static void Run(string[] words)
    {
        // The second word, when present, names the object that click, move and enable act on; a
        // name matching nothing leaves target null, so those cases fall through to the
        // unknown-command message.
        GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
        switch (words[0])
        {
            case "show":
                foreach (GameObject root in Engine.Roots.Where(r => r.activeSelf))
                    Show(root.transform, "");
                return;
            case "wait":
                // Runs 0.02 s frames until the span is used up; the 0.0001 margin absorbs float
                // error, so "wait 0.04" gives two frames rather than three, while "wait 0.05"
                // gives three (0.05, 0.03, 0.01).
                for (float left = Number(words[1]); left > 0.0001f && !Engine.Quitted; left -= 0.02f)
                    Engine.Frame(0.02f);
                return;
            case "hold":
            case "release":
                if (Enum.TryParse(words[1], out KeyCode key))
                {
                    if (words[0] == "hold")
                        Engine.Hold(key);
                    else
                        Engine.Release(key);
                    return;
                }
                break;
            case "load":
                Engine.Load(words[1]);
                Engine.Frame(0.02f);
                return;
            // A button that is not interactable gets no click, only a message; a frame runs either
            // way.
            case "click" when target != null && target.GetComponent<Button>() != null:
                if (target.GetComponent<Button>().interactable)
                    target.GetComponent<Button>().onClick.Invoke();
                else
                    Console.WriteLine(words[1] + " is not interactable");
                Engine.Frame(0.02f);
                return;
            case "move" when target != null && words.Length == 5:
                target.transform.position = new Vector3(Number(words[2]), Number(words[3]), Number(words[4]));
                Engine.Frame(0.02f);
                return;
            case "enable" when target != null && words.Length == 3:
                // The type name is looked up in the assembly that holds UIManager; an unknown name
                // becomes typeof(void), so GetComponent is never given null, and any miss ends at
                // the unknown-command message.
                var script = target.GetComponent(typeof(UIManager).Assembly.GetType(words[2]) ?? typeof(void)) as Behaviour;
                if (script != null)
                {
                    script.enabled = true;
                    Engine.Frame(0.02f);
                    return;
                }
                break;
        }
        Console.WriteLine("Unknown command or object: " + string.Join(" ", words));
    }

    static void Show(Transform t, string indent)
    {
        Text text = t.GetComponent<Text>();
        Button button = t.GetComponent<Button>();
        // Each line is the object's name, its text in quotes when it has an enabled Text, and a
        // note for a button that is not interactable; active children follow, two spaces deeper.
        Console.WriteLine(indent + t.name + (text != null && text.enabled ? " \"" + text.text + "\"" : "") +
                          (button != null && !button.interactable ? " (not interactable)" : ""));
        for (int i = 0; i < t.childCount; i++)
            if (t.GetChild(i).gameObject.activeSelf)
                Show(t.GetChild(i), indent + "  ");
    }
}
