using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a clean engine stand-in with its prefs in a file of its own.
/// </summary>
public abstract class EngineTest
{
    protected EngineTest()
    {
        Engine.Reset();
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
    }
}

public static class Make
{
    /// <summary>
    /// Creates a component on a new object and gives each of its unset GameObject fields (and each
    /// element of a GameObject array, six long) an inactive object of that name holding an Image.
    /// Image and Text fields get an active object holding one.
    /// </summary>
    public static T With<T>(string name = null) where T : Component
    {
        var c = new GameObject(name ?? typeof(T).Name).AddComponent<T>();
        foreach (var f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            if (f.GetValue(c) != null) continue;
            if (f.FieldType == typeof(GameObject)) f.SetValue(c, Panel(f.Name));
            else if (f.FieldType == typeof(GameObject[]))
            {
                var a = new GameObject[6];
                for (int i = 0; i < a.Length; i++) a[i] = Panel(f.Name + i);
                f.SetValue(c, a);
            }
            else if (f.FieldType == typeof(Image) || f.FieldType == typeof(Text))
                f.SetValue(c, new GameObject(f.Name).AddComponent(f.FieldType));
        }
        return c;
    }

    public static GameObject Panel(string name)
    {
        var go = new GameObject(name);
        go.AddComponent<Image>();
        go.SetActive(false);
        return go;
    }

    /// <summary>A screen of the scene, hidden until its state is pushed.</summary>
    public static T Menu<T>(Game_Manager.GameState state) where T : BaseMenu
    {
        var m = With<T>();
        m.state = state;
        m.gameObject.SetActive(false);
        return m;
    }

    /// <summary>A tween that waits to be played, with a handler hung on its end.</summary>
    public static T Tween<T>(GameObject go, Action onEnd = null) where T : UITweener
    {
        var t = go.AddComponent<T>();
        t.enabled = false;
        if (onEnd != null) t.onFinished.AddListener(() => onEnd());
        return t;
    }
}

/// <summary>The player's input, delivered as the engine would.</summary>
public static class Player
{
    /// <summary>The back key, pressed for one frame.</summary>
    public static void Escape()
    {
        Input.PressKey(KeyCode.Escape);
        Engine.Step();
    }

    /// <summary>A dragged tool let go over its target, then that long of play.</summary>
    public static void Drop(GameObject tool, GameObject onto, float seconds)
    {
        tool.transform.position = onto.transform.position;
        Engine.Run(seconds);
    }
}
