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

    protected static void Run(float seconds, float frame = 0.02f)
    {
        for (int i = 0; i < Math.Round(seconds / frame); i++) Engine.RunFrame(frame);
    }
}
