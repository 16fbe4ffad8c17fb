using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene with its own save folder and captured output.</summary>
public abstract class SceneTest : IDisposable
{
    private readonly TextWriter console = Console.Out;
    protected readonly StringWriter output = new StringWriter();

    protected SceneTest()
    {
        Application.NewScene();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Console.SetOut(output);
    }

    /// <summary>Builds the game screen for the level, as the example does, and runs its first frame.</summary>
    protected static void StartLevel(int level)
    {
        Contance.NUMBER_LEVEL = level;
        Example.BuildScene();
        Example.RunFrames(1);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        if (Directory.Exists(Application.persistentDataPath)) Directory.Delete(Application.persistentDataPath, true);
    }
}
