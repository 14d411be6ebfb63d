using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene, empty PlayerPrefs and a fresh ad service, and reads the console log.
public abstract class SceneTest : IDisposable
{
    private readonly TextWriter console = Console.Out;
    protected readonly StringWriter Log = new StringWriter();

    protected SceneTest()
    {
        Engine.Reset();
        AdManager.Instance = new AdManager();
        Console.SetOut(Log);
    }

    public void Dispose() { Console.SetOut(console); }

    // A panel as a scene holds it: its widget, PanelTween and a TweenAlpha that waits to be begun, then its script.
    protected static T Panel<T>(string name) where T : Component
    {
        GameObject go = new GameObject(name);
        go.AddComponent<UIWidget>();
        go.AddComponent<PanelTween>();
        go.AddComponent<TweenAlpha>().enabled = false;
        return go.AddComponent<T>();
    }

    protected static void Run(float seconds, float frame = 0.02f)
    {
        for (int i = 0; i < Math.Round(seconds / frame); i++) Engine.RunFrame(frame);
    }
}
