using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game afresh over its own save folder, with Random seeded.</summary>
public abstract class GameTest : IDisposable
{
    protected readonly string SaveFolder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    /// <summary>A working first build: slot, item type, catalogue index.</summary>
    protected static readonly int[] FirstPC = { 0, 0, 0, 1, 1, 0, 2, 2, 0, 3, 3, 0, 4, 4, 0, 5, 5, 0, 6, 6, 0, 19, 9, 0, 24, 12, 0 };

    protected static AllItems All => AllItems.instance;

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

    /// <summary>A new game with the tutorial off (its stock made at setup), then the local shop with this money.</summary>
    protected void OpenShop(float money)
    {
        Load(0);
        Play("set Tutorial false", "click Continue");
        All.money = money;
        Load(1);
        StandIn.Frame();
    }

    /// <summary>Typed commands, as in the host; none may fail.</summary>
    protected static void Play(params string[] lines)
    {
        StringWriter log = new StringWriter();
        foreach (string line in lines) new Shell(log).Run(line);
        Assert.Equal("", log.ToString());
        Assert.Empty(StandIn.Errors);
    }

    /// <summary>Taps a button and runs a frame; nothing may fail.</summary>
    protected static void Tap(GameObject button)
    {
        button.GetComponent<Button>().onClick.Invoke();
        StandIn.Frame();
        Assert.Empty(StandIn.Errors);
    }

    /// <summary>Taps the first inventory button of a part type, then Insert.</summary>
    protected static void Insert(int type)
    {
        Tap(Home.inventory.ItemButtons[type][0]);
        Play("click Insert");
    }

    /// <summary>A fresh copy of a catalogue part.</summary>
    protected static Item Part(int type, int index) => UnityEngine.Object.Instantiate(All.allItems[type][index]);

    /// <summary>Puts parts (slot, type, index; type -1 empties the slot) into build 0.</summary>
    protected static void Fit(int[] parts)
    {
        for (int i = 0; i < parts.Length; i += 3) All.ItemsInSlots[0][parts[i]] = parts[i + 1] < 0 ? null : Part(parts[i + 1], parts[i + 2]);
    }

    public void Dispose()
    {
        StandIn.Reset();
        try { Directory.Delete(SaveFolder, true); } catch (IOException) { }
    }
}
