/*
 * Test helpers over the game's engine host. Start wipes the engine, the saved values and the
 * game's static singletons before loading a scene. The other helpers act through object names and
 * advance time in fixed frames of 0.02 s. Click and Move each end with one frame, so the game
 * reacts before the next assertion, and Output captures Console writes so tests can read the
 * game's log.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>Starts the example host's scenes afresh and plays them as a player would.</summary>
public static class Play
{
    static Play()
    {
        // Being in the static constructor, this registration runs once, before the first helper
        // call.
        Scenes.Register();
    }

    /// <summary>Clears the engine, the saved values and the game's static state, then opens a scene.</summary>
    public static void Start(string scene, Action saved = null)
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        // Reflection resets private statics that would otherwise carry a sound controller or game
        // controller from one test into the next.
        typeof(SoundController).GetField("isCreated", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        typeof(Singleton<GameController>).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        CheckDailyInapp.Instance = null;
        // This runs after the wipe and before loading, so any values it saves are seen by the
        // scene's start-up code.
        saved?.Invoke();
        Engine.Load(scene);
        Engine.Frame(0.02f);
    }

    public static void Wait(float seconds)
    {
        // Example: Wait(0.1) runs five frames, and the 0.0001 margin keeps a float rounding
        // residue from adding an extra frame.
        for (float left = seconds; left > 0.0001f; left -= 0.02f)
            Engine.Frame(0.02f);
    }

    public static GameObject Find(string name) { return GameObject.Find(name); }

    public static string Text(string name) { return Find(name).GetComponent<Text>().text; }

    /// <summary>
    /// GameObject.Find returns only active objects, so hidden ones count as not shown.
    /// </summary>
    public static bool Shown(string name) { return Find(name) != null; }

    public static bool Interactable(string name) { return Find(name).GetComponent<Button>().interactable; }

    /// <summary>How many active objects of that name the scene shows.</summary>
    public static int Count(string name)
    {
        int count = 0;
        foreach (GameObject root in Engine.Roots)
            count += Count(root.transform, name);
        return count;
    }

    static int Count(Transform t, string name)
    {
        // An inactive object hides its whole subtree, even children whose own flag is set.
        if (!t.gameObject.activeSelf)
            return 0;
        int count = t.name == name ? 1 : 0;
        for (int i = 0; i < t.childCount; i++)
            count += Count(t.GetChild(i), name);
        return count;
    }

    public static void Click(string name)
    {
        Button button = Find(name).GetComponent<Button>();
        // A disabled button is not pressed, but the frame still runs.
        if (button.interactable)
            button.onClick.Invoke();
        Engine.Frame(0.02f);
    }

    public static void Move(string name, float x, float y, float z)
    {
        Find(name).transform.position = new Vector3(x, y, z);
        Engine.Frame(0.02f);
    }

    public static GameObject Car { get { return Find("PlayerCar0(Clone)"); } }

    /// <summary>What the game logs while the action runs.</summary>
    public static string Output(Action action)
    {
        // The console is restored in finally, so a failing action does not leave it redirected.
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }
}
