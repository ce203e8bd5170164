using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ChooserTests : GameTest
{
    // A working first build: slot, item type, catalogue index.
    static readonly int[] Base = { 0, 0, 0, 1, 1, 0, 2, 2, 0, 3, 3, 0, 4, 4, 0, 5, 5, 0, 6, 6, 0, 19, 9, 0, 24, 12, 0 };

    BenchmarkChooseUI Chooser => Home.chooser;

    /// <summary>Saves January `day` with the first build (Base, then `change`: type -1 empties a slot), restarts, opens the chooser.</summary>
    void Open(int day, int[] change = null, int budget = 0, float money = 400)
    {
        Load(0);
        AllItems all = AllItems.instance;
        all.otherData.day = day;
        all.otherData.buildBudget[0] = budget;
        all.money = money;
        int[] parts = Base.Concat(change ?? new int[0]).ToArray();
        for (int i = 0; i < parts.Length; i += 3)
            all.ItemsInSlots[0][parts[i]] = parts[i + 1] < 0 ? null : Object.Instantiate(all.allItems[parts[i + 1]][parts[i + 2]]);
        all.SaveAll();
        Restart(0);
        Home.tutorial.dropdown.Open();
        StandIn.Frame();
        if (Benchmark.interactable) Click("Benchmark");
    }

    static Button Benchmark => Shell.Find("Canvas/Menu/Places/Benchmark", true).GetComponent<Button>();

    static void Click(string path)
    {
        Button b = Shell.Find(path, true).GetComponent<Button>();
        Assert.True(b.interactable);
        b.onClick.Invoke();
        StandIn.Frame();
    }

    [Fact]
    public void ListsTodaysEventsThenAPCAndGoesToTheEventWithIt()
    {
        Open(10);
        Assert.Equal(new[] { "Open Benchmark Cup", "Budget Build Cup" }, Chooser.Benchmarks.Select(b => b.name));
        Assert.Equal("Open Benchmark Cup #1", Chooser.Title.text);
        Assert.Equal("choose pc first", Chooser.PCFitsText.text);
        Click("ChoosePC");
        Assert.Equal("PC NR.1", Chooser.Title2.text);
        Assert.Equal("PC works", Chooser.PCFitsText.text);
        Click("ConfirmPC");
        Click("Canvas/BenchmarkChooser/Close");
        Assert.False(Chooser.gameObject.activeSelf);
        Click("Benchmark");
        Assert.Equal("PC works", Chooser.PCFitsText.text);
        Click("Go");
        AllItems all = AllItems.instance;
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal("Open Benchmark Cup", all.benchmark.name);
        Assert.Equal(all.ItemsInSlots[0], all.PlayerPC);
        Assert.Equal(0, all.selectedPC);
    }

    [Fact]
    public void ADayWithoutEventsLeavesTheMenusBenchmarkButtonOff()
    {
        Open(2);
        Assert.False(Benchmark.interactable);
        Assert.False(Chooser.gameObject.activeSelf);
    }

    [Theory]
    [InlineData(6, "Bookmaker Night")]
    [InlineData(9, "Watt Guess")]
    public void BettingAndGuessEventsGoWithoutAPC(int day, string name)
    {
        Open(day);
        Assert.Equal("you don't need a PC for this event", Chooser.PCFitsText.text);
        Click("Go");
        AllItems all = AllItems.instance;
        Assert.Equal(name, all.benchmark.name);
        Assert.Null(all.PlayerPC);
        Assert.Null(all.benchmark.Opponents[0]);
    }

    [Theory]
    [InlineData(3, 0, new[] { 1, -1, 0 }, 0, 400, "Your PC doesn't have all the parts", "RAM")]
    [InlineData(10, 1, new int[0], 800, 400, "Budget too high", "")]
    [InlineData(5, 0, new[] { 0, 0, 138, 4, 4, 8 }, 0, 400, "Power usage too high", "")]
    [InlineData(8, 0, new int[0], 0, 10, "Don't have enough cash", "")]
    [InlineData(4, 0, new int[0], 0, 400, "Sponsor incompatible( DATA; )", "")]
    [InlineData(18, 0, new[] { 0, 0, 2 }, 0, 400, "Sponsor incompatible( GPU; )", "")]
    public void APCThatDoesNotMeetTheEventGetsItsWarning(int day, int swipe, int[] change, int budget, float money, string warning, string missing)
    {
        Open(day, change, budget, money);
        // Swipes the carousel on by `swipe` events, as a drag would, and lets it snap.
        Chooser.ScrollScript.content.GetComponent<RectTransform>().anchoredPosition = new Vector2(-220 * swipe, 0);
        Chooser.ScrollScript.InvBar_Scrolling();
        Chooser.ScrollScript.InvBar_ScrollEnded();
        StandIn.Wait(1.5f);
        Click("ChoosePC");
        string warnings = string.Join(" ", Chooser.PCWarningWindow.GetComponentsInChildren<Text>().Select(t => t.text));
        Click("ConfirmPC");
        Assert.Equal(warning, Chooser.PCFitsText.text);
        Assert.False(Chooser.Button_GoToBenchmark.interactable);
        Assert.Equal(missing, warnings);
    }
}
