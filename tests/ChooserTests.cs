/*
 * Checks the chooser that picks a benchmark event and a build before going to the event scene.
 * Open sets the day, money, the first build (optionally changed through Fit) and its GPU's price,
 * then saves, restarts and opens the menu. It clicks Benchmark only when that day has events, so
 * tests on an empty day can check that the button stays off. The tests then move through the
 * chooser with shell clicks and read its texts.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ChooserTests : GameTest
{
    BenchmarkChooseUI Chooser => Home.chooser;

    /// <summary>Saves January `day` with the first build (then `change`, and its GPU bought for `gpuPrice`), restarts, opens the chooser.</summary>
    void Open(int day, int[] change = null, int gpuPrice = 1, float money = 400)
    {
        Load(0);
        All.otherData.day = day;
        All.money = money;
        Fit(FirstPC);
        if (change != null) Fit(change);
        // The GPU's bought price feeds the event budget check: 700 trips "Budget too high".
        All.ItemsInSlots[0][0].boughtPrice = gpuPrice;
        All.SaveAll();
        Restart(0);
        Home.tutorial.dropdown.Open();
        StandIn.Frame();
        if (Benchmark.interactable) Play("click Benchmark");
    }

    static Button Benchmark => Shell.Find("Canvas/Menu/Places/Benchmark", true).GetComponent<Button>();

    [Fact]
    public void ListsTodaysEventsThenAPCAndGoesToTheEventWithIt()
    {
        Open(10);
        Assert.Equal(new[] { "Open Benchmark Cup", "Budget Build Cup" }, Chooser.Benchmarks.Select(b => b.name));
        Assert.Equal("Open Benchmark Cup #1", Chooser.Title.text);
        Assert.Equal("choose pc first", Chooser.PCFitsText.text);
        Play("click ChoosePC");
        Assert.Equal("PC NR.1", Chooser.Title2.text);
        Assert.Equal("PC works", Chooser.PCFitsText.text);
        Play("click ConfirmPC");
        Play("click Canvas/BenchmarkChooser/Close");
        Assert.False(Chooser.gameObject.activeSelf);
        Play("click Benchmark");
        // Closing keeps the confirmed build, so reopening shows it as working without choosing
        // again.
        Assert.Equal("PC works", Chooser.PCFitsText.text);
        Play("click Go");
        // Go loads scene 2, with the event and the chosen build's slot list handed over through
        // All.
        Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal("Open Benchmark Cup", All.benchmark.name);
        Assert.Equal(All.ItemsInSlots[0], All.PlayerPC);
        Assert.Equal(0, All.selectedPC);
    }

    [Fact]
    public void ClosedWhileChoosingAPCItReopensTheNextDayOnThatDaysEvent()
    {
        Open(4);
        // Pressing Confirm in the chooser reopened on a later day must pick up that day's first
        // event, not the one shown before closing.
        Play("click ChoosePC", "click Canvas/BenchmarkChooser/Close", "click NextDay", "wait 1", "click Benchmark", "click ConfirmPC");
        BenchmarkInfo today = Chooser.Benchmarks[0];
        Assert.NotEqual("Kintel Inside Cup", today.name);
        Assert.Equal(today.name + " #" + today.nr, Chooser.Title.text);
        Play("click Go");
        Assert.Equal(today.name, All.benchmark.name);
    }

    [Fact]
    public void ADayWithoutEventsLeavesTheMenusBenchmarkButtonOff()
    {
        Open(2);
        Assert.False(Benchmark.interactable);
        Assert.False(Chooser.gameObject.activeSelf);
    }

    [Fact]
    public void BettingAndGuessEventsGoWithoutAPC()
    {
        Open(6);
        Assert.Equal("you don't need a PC for this event", Chooser.PCFitsText.text);
        Play("click Go");
        Assert.Equal("Bookmaker Night", All.benchmark.name);
        // Events that need no PC pass no build, and their first opponent is empty.
        Assert.Null(All.PlayerPC);
        Assert.Null(All.benchmark.Opponents[0]);
    }

    [Theory]
    [InlineData(3, 0, new[] { 1, -1, 0 }, 1, 400, "Your PC doesn't have all the parts", "RAM")]
    [InlineData(10, 1, new int[0], 700, 400, "Budget too high", "")]
    [InlineData(5, 0, new[] { 0, 0, 138, 4, 4, 8 }, 1, 400, "Power usage too high", "")]
    [InlineData(8, 0, new int[0], 1, 10, "Don't have enough cash", "")]
    [InlineData(4, 0, new int[0], 1, 400, "Sponsor incompatible( DATA; )", "")]
    [InlineData(18, 0, new[] { 0, 0, 2 }, 1, 400, "Sponsor incompatible( GPU; )", "")]
    [InlineData(25, 0, new[] { 1, 1, 1, 3, 3, 2 }, 1, 400, "Sponsor incompatible( PSU; CASE; )", "")]
    public void APCThatDoesNotMeetTheEventGetsItsWarning(int day, int swipe, int[] change, int gpuPrice, float money, string warning, string missing)
    {
        Open(day, change, gpuPrice, money);
        // Each swipe drags the event list 220 units left to reach the next event on that day. The
        // warning window's texts are joined before confirming, so a missing part is named as
        // "RAM".
        Play("drag Canvas/BenchmarkChooser/Events " + -220 * swipe, "click ChoosePC");
        string warnings = string.Join(" ", Chooser.PCWarningWindow.GetComponentsInChildren<Text>().Select(t => t.text));
        Play("click ConfirmPC");
        Assert.Equal(warning, Chooser.PCFitsText.text);
        Assert.False(Chooser.Button_GoToBenchmark.interactable);
        Assert.Equal(missing, warnings);
    }

    [Fact]
    public void ARamOverheatingInTheFirstSlotIsReported()
    {
        Open(10);
        // A RAM in slot 1 one degree over its maximum counts as overheating.
        All.ItemsInSlots[0][1].temp = All.ItemsInSlots[0][1].maxTemp + 1;
        Play("click ChoosePC", "click ConfirmPC");
        Assert.Equal("Your PC is overheating ( RAM)", Chooser.PCFitsText.text);
        Assert.False(Chooser.Button_GoToBenchmark.interactable);
    }
}
