/*
 * Runs the game's benchmark events end to end and checks their results. Enter fits a working PC
 * into build 0, sets up a copy of the event and loads scene 2, returning its BenchmarkUI. The
 * tests then advance simulated time with StandIn.Wait, StandIn.Frame and the Until helper, or
 * drive the scene with scripted Play commands. They read the outcome from the UI and from the
 * shared All state: money, rewards, places, saves and bots' builds. Three of the BotTest-scene
 * tests drive its Generate button, and one calls RefreshBotOCDifficulty on a bot directly.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class BenchTests : GameTest
{
    /// <summary>Puts a working PC in build 0 and enters the event as the calendar and chooser hand it over.</summary>
    BenchmarkUI Enter(string dict, int difficulty = 1, int year = 2009)
    {
        Build.AllItems();
        All.otherData.year = year;
        Fit(FirstPC);
        Fit(new[] { 0, 0, 1, 1, 1, 1, 4, 4, 3, 5, 5, 4 }); // a faster GPU, RAM and CPU and a stronger PSU
        // Sums the power of every filled slot except 4, the slot whose power the bot tests later
        // compare with a build's draw; the index-taking Where overload supplies the slot number s.
        All.otherData.buildPower[0] = All.ItemsInSlots[0].Where((p, s) => p != null && s != 4).Sum(p => p.power);
        // Works on a copy, so the difficulty and refreshed rewards set here stay off the stored
        // event in All.allEvents.
        BenchmarkInfo bench = (BenchmarkInfo)Object.Instantiate(All.allEvents[dict]);
        bench.difficulty = difficulty;
        bench.GetOpponents();
        bench.RefreshCashRewards();
        bench.RefreshItemRewards();
        bench.RefreshOpponentDifficulty();
        bench.MixOpponents();
        All.benchmark = bench;
        // Betting and guessing events are played without the player's PC, so PlayerPC is cleared
        // for them.
        bool noPC = bench.type == EventInfo.EVENT_TYPE.B_BETTING || bench.type == EventInfo.EVENT_TYPE.B_GUESS;
        All.PlayerPC = noPC ? null : All.ItemsInSlots[0].ToArray();
        All.selectedPC = 0;
        // Opponents[0] is the player's entry; the other tests read the player's place from it.
        if (noPC) bench.Opponents[0] = null;
        // Scene 2 is the arena; GoHome later returns to scene 0.
        Load(2);
        return Object.FindObjectOfType<BenchmarkUI>();
    }

    /// <summary>
    /// Polls at most 900 times with 0.1 s of simulated time between polls, so about 90 s. It
    /// returns quietly on timeout and leaves the following assertions to fail.
    /// </summary>
    static void Until(Func<bool> done) { for (int i = 0; i < 900 && !done(); i++) StandIn.Wait(0.1f); }

    /// <summary>Press and hold the background until the indicator fills.</summary>
    static void Skip(BenchmarkUI ui) { ui.SkipScenePressed(); StandIn.Wait(1); }

    static bool Rewarded(BenchmarkUI ui) => ui.RewardWindowAnim.gameObject.activeSelf;

    [Theory]
    [InlineData("bench_open")]
    [InlineData("bench_rvidia", 10)]
    [InlineData("bench_potato")]
    [InlineData("bench_eco")]
    [InlineData("bench_fps_dollar")]
    [InlineData("bench_fps_watt")]
    [InlineData("bench_btc")]
    public void EventRunsToRewardsLeaderboardAndHome(string dict, int difficulty = 1)
    {
        BenchmarkUI ui = Enter(dict, difficulty);
        Benchmark2 b = ui.BenchmarkScript;
        Until(() => ui.BoostChooseWindow.activeSelf);
        ui.SkipPartBoost();
        Skip(ui);
        Until(() => Rewarded(ui));
        // Places count from 1, so place 1 takes cashRewards[0].
        int place = b.Opponents[0].place, cash = b.currentBench.cashRewards[place - 1];
        // The player starts with 400 here, so the reward is what lies above it; the same base is
        // used in the betting and rewards tests.
        Assert.Equal(400 + cash, All.money);
        Assert.Equal(1, PlayerPrefs.GetInt("PCS1_NextDay"));
        Assert.Equal(place, ((BenchmarkInfo)All.allEvents[dict]).placeHistory[0]);
        Assert.True(File.Exists(Path.Combine(SaveFolder, "PCS1_AE.dat")));
        ui.DoubleReward();
        // DoubleReward pays the cash once more: a reward of 100 moves money from 500 to 600.
        Assert.Equal(400 + 2 * cash, All.money);

        Skip(ui);
        Assert.Equal(b.Opponents.Count, ui.LeaderboardContent.transform.childCount);
        // The leaderboard is sorted, so the player's index plus one is the place.
        Assert.Equal(place, b.Opponents.FindIndex(o => o.name == "you") + 1);
        float[] scores = b.Opponents.Select(o => o.benchScore).ToArray();
        // The eco event ranks the lowest score first; every other event ranks the highest first.
        Assert.Equal(dict == "bench_eco" ? scores.OrderBy(s => s) : scores.OrderByDescending(s => s), scores);
        // Opens the second row's PC check through the button on its sixth assigned object; that
        // row belongs to Opponents[1].
        ui.LeaderboardContent.transform.GetChild(1).GetComponent<AsignArray>().Asigned[5].GetComponent<Button>().onClick.Invoke();
        Assert.Equal(b.Opponents[1].name, ui.CheckPC_Title.text);
        // The check view lists one child for each filled slot of that opponent's PC.
        Assert.Equal(b.Opponents[1].PC.Count(p => p != null), ui.CheckPCContent.transform.childCount);

        ui.GoHome();
        StandIn.Wait(3);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        // Going home has moved the calendar on from day 1 to day 2.
        Assert.Equal(2, All.otherData.day);
    }

    /// <summary>The arena's PC view animating a build whose skin sits in the slot of the last step (the player's own PC is drawn at once).</summary>
    [Fact]
    public void TheBuildAnimationPlacesThePartOfItsLastStep()
    {
        Build.AllItems();
        Fit(FirstPC);
        Fit(new[] { 12, 7, 0 });
        RepresentOnePC view = Build.PCView("PC", Build.Obj("Canvas").transform);
        view.PCBuildSteps = Bench.BuildSteps;
        view.buildSpeed = 0.1f;
        view.InitiateBuildingPCWithAnim(All.ItemsInSlots[0].ToArray());
        StandIn.Wait(4);
        Assert.True(view.PCParts[6].activeSelf);
        Assert.True(view.PCParts[12].activeSelf);
    }

    /// <summary>Opens the boost window and taps Play, with `seed` picking the mini-game: 1 the click-speed game, 2 the paddle.</summary>
    BenchmarkUI PlayBoost(int seed, int swipe = 0)
    {
        BenchmarkUI ui = Enter("bench_open");
        Until(() => ui.BoostChooseWindow.activeSelf);
        // Lets one frame pass before the carousel is dragged.
        StandIn.Frame();
        // Swipes the carousel on by `swipe` parts (GPU, RAM, CPU) and lets it snap.
        Play("drag Scroll " + -200 * swipe, "wait 1.5");
        // Seeded right before Play, so the random pick made on that click is the same on every
        // run.
        UnityEngine.Random.InitState(seed);
        Play("click Play");
        return ui;
    }

    [Theory]
    [InlineData(20, 0.01)]
    [InlineData(80, 0.04)]
    public void BoostedPartIsScoredForThisEventOnly(int taps, double gain)
    {
        // Seed 1 with two swipes gives the click-speed game on the CPU, slot 5.
        BenchmarkUI ui = PlayBoost(1, 2);
        CPU own = (CPU)All.ItemsInSlots[0][5];
        for (int i = 0; i < taps; i++) Play("click Tap");
        StandIn.Wait(20);
        Assert.False(ui.MiniGames[0].activeSelf);
        CPU boosted = (CPU)ui.ItemInfoWindow.GetComponent<ItemInfoSlot>().Item;
        // In the two cases, 20 taps raise the clock by 0.01 and 80 taps by 0.04, compared after
        // rounding to two decimals.
        Assert.Equal(Math.Round(own.ClockSpeed + gain, 2), boosted.ClockSpeed);
        // Spec bar 3 of the info window shows the boosted clock.
        Assert.Equal(boosted.ClockSpeed.ToString(), ui.ItemInfoWindow.GetComponent<ItemInfoSlot>().SpecsContentBars[3].transform.GetChild(1).GetComponent<Text>().text);
        ui.CloseItemInfo();
        Until(() => Rewarded(ui));
        Opponent me = ui.BenchmarkScript.Opponents[0];
        // The player's benchmark entry holds the boosted copy of the CPU…
        Assert.Same(boosted, me.PC[5]);
        // …its score is BenchmarkPC of that PC truncated to an int…
        Assert.Equal((int)ui.BenchmarkScript.BenchmarkPC(me.PC), me.benchScore);
        // …while the CPU in the player's own build is still the original, so the boost lasts for
        // this event only.
        Assert.Same(own, All.ItemsInSlots[0][5]);
    }

    [Theory]
    [InlineData(1, 73)]
    [InlineData(3, 220)]
    public void PaddleBouncesBetweenTheBordersAndScoresWhereItStops(int tier, int gain)
    {
        // Seed 2 with no swipe gives the paddle on the GPU, slot 0.
        BenchmarkUI ui = PlayBoost(2);
        GPU own = (GPU)All.ItemsInSlots[0][0];
        PaddleScript paddle = ui.MiniGames[1].GetComponent<MiniGameHandler2>().Paddle;
        // Samples 180 frames of the paddle's height to show that it swings past ±49 on both sides
        // but stays within ±80.
        float[] ys = Enumerable.Range(0, 180).Select(_ => { StandIn.Frame(); return paddle.transform.localPosition.y; }).ToArray();
        Assert.InRange(ys.Min(), -80, -49);
        Assert.InRange(ys.Max(), 49, 80);
        while (tier == 1 ? Math.Abs(paddle.transform.localPosition.y) > 19.5f : Math.Abs(paddle.transform.localPosition.y) <= 49) StandIn.Frame();
        Play("click Stop");
        Assert.Equal(tier, paddle.score);
        Assert.False(ui.MiniGames[1].activeSelf);
        // The clock gains 73 for a stop near the centre and 220 for a stop near a border.
        Assert.Equal(own.ClockSpeed + gain, ((GPU)ui.ItemInfoWindow.GetComponent<ItemInfoSlot>().Item).ClockSpeed);
    }

    [Fact]
    public void BettingPaysOnTheVotedPCsPlace()
    {
        BenchmarkUI ui = Enter("bench_betting", 5);
        // Waits until every shown PC card has its vote button (Asigned[1]) active.
        Until(() => ui.PCScripts.All(p => !p.gameObject.activeSelf || p.GetComponent<AsignArray>().Asigned[1].activeSelf));
        ui.PCScripts[2].GetComponent<AsignArray>().Asigned[1].GetComponent<Button>().onClick.Invoke();
        ui.VoteConfirmButton.GetComponent<Button>().onClick.Invoke();
        Until(() => Rewarded(ui));
        Opponent voted = ui.BenchmarkScript.Opponents[2];
        // Only strictly higher scores push the voted PC down. Scores 300, 250 and 200 with 250
        // voted give place 2.
        int place = 1 + ui.BenchmarkScript.Opponents.Count(o => o.benchScore > voted.benchScore);
        Assert.Equal(place, ui.player_place);
        Assert.Equal(400 + ui.BenchmarkScript.currentBench.cashRewards[place - 1], All.money);
    }

    [Fact]
    public void GuessCountsRightAnswers()
    {
        BenchmarkUI ui = Enter("bench_guess", 3);
        int rounds = ui.BenchmarkScript.Opponents.Count;
        for (int r = 0; r < rounds; r++)
        {
            Until(() => ui.Guess_Window.activeSelf);
            // The first round's guess is 200 off and every later round's guess is exact, so
            // exactly one answer is wrong.
            ui.Guess_Slider.value = ui.BenchmarkScript.Opponents[0].buildPower + (r == 0 ? 200 : 0);
            // The label shows a 50 W range ending at the slider: a slider at 300 reads "250 w -
            // 300 w".
            Assert.Equal((ui.Guess_Slider.value - 50) + " w - " + ui.Guess_Slider.value + " w", ui.Guess_Value.text);
            ui.Guess_Confirm();
            Assert.Equal(r > 0, ui.Guess_Correct.activeSelf);
            Skip(ui);
        }
        Assert.True(Rewarded(ui));
        // With one wrong answer the player ends in place 2.
        Assert.Equal(2, ui.BenchmarkScript.Opponents[0].place);
        // The reward window counts right answers over rounds: four rounds read "3/ 4".
        Assert.Equal((rounds - 1) + "/ " + rounds, ui.RewardWindowAnim.GetComponent<AsignArray>().Asigned[1].GetComponentInChildren<Text>().text);
    }

    [Theory]
    [InlineData("bench_budget", 2013, 10)]
    [InlineData("bench_rmd", 2013, 10)]
    [InlineData("bench_rvidia", 2018, 10)]
    [InlineData("bench_mortar", 2013, 8)]
    [InlineData("bench_kintel", 2018, 10)]
    [InlineData("bench_budget", 2009, 10, 500)] // two bots after the first go over budget on their first try
    public void BotsKeepBudgetPowerAndSponsor(string dict, int year, int difficulty, int budget = 0)
    {
        // Resources keeps each file's assets once loaded, so this budget is set on the instances
        // that later LoadAll calls return.
        if (budget > 0) Resources.LoadAll("Events", typeof(BenchmarkInfo)).OfType<BenchmarkInfo>().First(e => e.spawn_dict == dict).budgetLimit = budget;
        Benchmark2 b = Enter(dict, difficulty, year).BenchmarkScript;
        BenchmarkInfo.SPONSOR sponsor = b.currentBench.sponsor;
        string brand = sponsor.ToString().ToLower();
        int[] gpus = { 0, 25, 26, 27 }, drives = { 3, 13, 14, 15, 16, 17 };
        // Slots whose parts must carry the sponsor's brand; a sponsor not listed here has no slots
        // to check.
        int[] brandSlots = sponsor == BenchmarkInfo.SPONSOR.RMD ? gpus.Append(5).ToArray()
            : sponsor == BenchmarkInfo.SPONSOR.RVIDIA ? gpus
            : sponsor == BenchmarkInfo.SPONSOR.KINTEL ? drives.Append(5).ToArray()
            : sponsor == BenchmarkInfo.SPONSOR.MORTAR ? drives.Concat(new[] { 1, 7, 8, 9, 10, 11, 4 }).ToArray() : new int[0];
        Assert.True(b.Opponents.Count > 2);
        foreach (Opponent bot in b.Opponents.Skip(1))
        {
            // No bot may spend more than the event's budget.
            Assert.True(bot.buildPrice <= b.currentBench.budgetLimit, bot.name + " spent " + bot.buildPrice);
            // The part in slot 4 must supply at least the power the build draws.
            Assert.True(bot.PC[4].power >= bot.buildPower, bot.name + " draws " + bot.buildPower);
            foreach (Item part in brandSlots.Select(s => bot.PC[s]).Where(p => p != null))
                Assert.StartsWith(brand, part.name.ToLower());
        }
    }

    /// <summary>A retry lowers one bot's difficulty and rebuilds every bot: none keeps parts of its last build.</summary>
    [Fact]
    public void ARetryRebuildsEveryBotFromAnEmptyPC()
    {
        // The second argument is the difficulty (10), with the year left at its default.
        Benchmark2 b = Enter("bench_budget", 10).BenchmarkScript;
        b.Opponents[1].difficulty--;
        b.GenerateBotItemList();
        foreach (Opponent bot in b.Opponents.Skip(1))
            Assert.Equal(bot.buildPrice, bot.PC.Where(p => p != null).Sum(p => p.currentPrice), 3);
    }

    [Theory]
    [InlineData("bench_btc", 1)]
    [InlineData("bench_btc", 4)]
    [InlineData("bench_math", 1)]
    [InlineData("bench_math", 3)]
    public void RewardsFollowThePlace(string dict, int place)
    {
        BenchmarkUI ui = Enter(dict, 5);
        Benchmark2 b = ui.BenchmarkScript;
        int n = b.Opponents.Count, xp = All.RepXP;
        // Bots score 100, 200 and so on up to (n-1)*100.
        for (int i = 1; i < n; i++) b.Opponents[i].benchScore = i * 100;
        // Puts the player just above exactly place-1 bots. With n = 5, place 1 gives 450, above
        // all of them, and place 4 gives 150, above only the bot at 100.
        b.Opponents[0].benchScore = (n - place) * 100 + 50;
        ui.OpenWindow_Rewards();
        BenchmarkInfo e = b.currentBench;
        Assert.Equal(place, b.Opponents[0].place);
        Assert.Equal(400 + e.cashRewards[place - 1], All.money);
        // Bitcoin is paid only where the event lists a reward for that place.
        Assert.Equal(e.btcRewards.Length >= place ? e.btcRewards[place - 1] : 0, All.Bitcoins);
        Assert.Equal(xp + e.repRewards[place - 1], All.RepXP);
        // Only winning the math event puts its first item reward in the boxes.
        Assert.Equal(dict == "bench_math" && place == 1 ? new[] { e.itemRewards[0] } : new Item[0], All.ItemsInBoxes);
    }

    [Fact]
    public void BotTestBuildsOneBotForTheTypedDateAndDifficulties()
    {
        Load("BotTest");
        BotTest bt = Object.FindObjectOfType<BotTest>();
        bt.I_benchDifficulty.text = "5";
        bt.I_oppDifficulty.text = "80";
        bt.I_year.text = "2014";
        bt.GetComponentInChildren<Button>().onClick.Invoke();
        StandIn.Frame();
        Assert.Equal(2014, All.otherData.year);
        // The bot view shows one child for each filled slot.
        Assert.Equal(bt.bot.PC.Count(p => p != null), bt.botContent.childCount);
        Assert.Equal(bt.bot.buildPower.ToString(), bt.botPowerTxt.text);
        Assert.True(bt.bot.PC[4].power >= bt.bot.buildPower && bt.bot.benchScore > 0);
        // Every part was released before the typed year.
        Assert.All(bt.bot.PC.Where(p => p != null), p => Assert.True(p.releaseDate < 20140101));
    }

    /// <summary>A card flip as the arena's cards have, hiding itself once shrunk.</summary>
    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    public void ACardVariationEndsGrownAndShown(int variation)
    {
        Rotate card = Build.Add<Rotate>("Card");
        card.content = (RectTransform)card.transform;
        card.smoothing = 10;
        card.optimise = true;
        if (variation == 1) card.AnimVariation1_Start(); else card.AnimVariation2_Start();
        StandIn.Wait(3);
        Assert.True(card.gameObject.activeSelf);
        // Whichever variation runs, the card ends active at full scale.
        Assert.Equal(1, card.content.localScale.x);
    }

    /// <summary>On a 430 budget the first PSU with room to overclock costs too much: the bot takes a weaker one it can afford.</summary>
    [Fact]
    public void BotTestTakesACheaperPSUWhenTheFirstStrongEnoughOneIsTooDear()
    {
        Load("BotTest");
        BotTest bt = Object.FindObjectOfType<BotTest>();
        bt.bench = (BenchmarkInfo)All.allEvents["bench_budget"];
        bt.bench.budgetLimit = 430;
        // Fills the four input fields by name and presses Generate, as a player typing would.
        Play("set BenchDifficulty 10", "set OppDifficulty 100", "set OCDifficulty 100", "set Year 2013", "click Generate");
        // The typed opponent difficulty of 100 is the bot's difficulty.
        Assert.Equal(100, bt.bot.difficulty);
        Assert.True(bt.bot.PC[4].power >= bt.bot.buildPower && bt.bot.buildPrice <= 430, bt.bot.buildPrice + "$, " + bt.bot.buildPower + " W");
    }

    /// <summary>The player's CPU adds its integrated graphics only when the PC has no GPU; a PC without a CPU scores the rest.</summary>
    [Fact]
    public void BotTestScoresThePlayersCPUWithItsGraphicsWhenThereIsNoGPU()
    {
        Load("BotTest");
        // An empty PC with 28 slots: slot 0 holds the GPU and slot 5 the CPU.
        All.PlayerPC = new Item[28];
        All.PlayerPC[0] = Part(0, 0);
        All.PlayerPC[5] = Part(5, 53); // with integrated graphics
        Play("click Generate");
        // The CPU's score while a GPU is fitted.
        float cpu = All.PlayerPC[5].bench_perf;
        All.PlayerPC[0] = null;
        Play("click Generate");
        Assert.True(All.PlayerPC[5].bench_perf > cpu);
        All.PlayerPC[5] = null;
        // With no CPU left, this Generate only has to finish without throwing.
        Play("click Generate");
    }

    [Fact]
    public void BotTestOverclockEffortIsAPercentageOfTheDifficultyFrom40To100()
    {
        Load("BotTest");
        BotTest bt = Object.FindObjectOfType<BotTest>();
        Opponent bot = new Opponent { difficulty = 70 };
        bt.RefreshBotOCDifficulty(bt.bench, bot);
        // Difficulty 70 lies halfway between 40 and 100: (70 - 40) / (100 - 40) = 50 percent.
        Assert.Equal(50, bot.OCDifficulty);
    }
}
