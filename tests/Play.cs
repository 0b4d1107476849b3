using System;
using System.IO;
using Example;
using UnityEngine;

// The engine is one per process: tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    public static readonly string DataPath = Path.Combine(Path.GetTempPath(), "GameTests");

    /// <summary>A fresh start of the program on the given scene.</summary>
    public static void Fresh(string scene)
    {
        Host.Reset();
        Application.persistentDataPath = DataPath;
        Scenes.Start(scene);
    }

    /// <summary>A component on a new GameObject, its fields set before it wakes, as a scene sets them.</summary>
    public static T Make<T>(Action<T> set = null, float x = 0f, float y = 0f) where T : Component, new()
    {
        T made = null;
        Host.Build(() =>
        {
            GameObject go = new GameObject(typeof(T).Name);
            go.transform.position = new Vector3(x, y, 0f);
            made = go.AddComponent<T>();
            set?.Invoke(made);
        });
        return made;
    }

    public static Camera Camera()
    {
        return Make<Camera>(c => c.transform.position = new Vector3(0f, 0f, -10f));
    }

    public static GameObject Find(string name, int n = 1) { return Commands.Find(name, n); }

    public static string Output(Action act)
    {
        TextWriter old = Console.Out;
        StringWriter text = new StringWriter();
        Console.SetOut(text);
        try { act(); }
        finally { Console.SetOut(old); }
        return text.ToString();
    }
}
