using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game afresh over its own save folder, with Random seeded.</summary>
public abstract class GameTest : IDisposable
{
    protected readonly string SaveFolder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", SaveFolder);
        StandIn.Reset();
        UnityEngine.Random.InitState(1);
        Scenes.RegisterAll();
    }

    /// <summary>Quits and starts the game again over the same save folder.</summary>
    protected void Restart(object scene)
    {
        StandIn.Reset();
        Scenes.RegisterAll();
        Load(scene);
    }

    /// <summary>Loads a scene and runs its first frame.</summary>
    protected void Load(object scene)
    {
        StandIn.LoadSceneNow(scene);
        StandIn.Frame();
    }

    public void Dispose()
    {
        StandIn.Reset();
        try { Directory.Delete(SaveFolder, true); } catch (IOException) { }
    }
}
