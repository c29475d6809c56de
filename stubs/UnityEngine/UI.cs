// Stand-in for the Unity engine's UI, events and scene list (not Unity itself). Graphics are
// behaviours that draw nothing; a button keeps the calls its scene wires to it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events
{
    /// <summary>A scene's OnClick list: each call is a method of a target object, with the value the scene gives it.</summary>
    public class UnityEvent
    {
        readonly List<(Object target, string method, object[] args)> calls = new List<(Object, string, object[])>();

        public void AddListener(Object target, string method, params object[] args) { calls.Add((target, method, args)); }

        public void Invoke()
        {
            foreach (var (target, method, args) in calls.ToList())
                try
                {
                    target.GetType().GetMethod(method, args.Select(a => a.GetType()).ToArray()).Invoke(target, args);
                }
                catch (TargetInvocationException e)
                {
                    Debug.Log("Error: " + e.InnerException);
                }
        }

        internal UnityEvent Remapped(Func<Object, Object> map)
        {
            var copy = new UnityEvent();
            copy.calls.AddRange(calls.Select(c => (map(c.target), c.method, c.args)));
            return copy;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour { }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic { }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public UnityEngine.Events.UnityEvent onClick = new UnityEngine.Events.UnityEvent();
    }

    public class Scrollbar : Selectable
    {
        public float size;
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>The scenes in build order; each is a builder that lays out its objects.</summary>
    public static class SceneManager
    {
        internal static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();

        /// <summary>Host call: adds a scene to the end of the build order, or gives a listed one a new builder.</summary>
        public static void AddScene(string name, Action build)
        {
            scenes.RemoveAll(s => s.Key == name);
            scenes.Add(new KeyValuePair<string, Action>(name, build));
        }

        internal static int Index(string name) { return scenes.FindIndex(s => s.Key == name); }
    }
}
