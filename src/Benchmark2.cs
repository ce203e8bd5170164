using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Linq;
using UnityEngine;

/// <summary>
/// A Unity component: Awake fills the entrant list and Start builds and scores the bots. Steps,
/// OCManager, bestTempMOBO and the temporary UI references are set in the inspector, and the
/// working part lists are rebuilt from AllItems.instance on every run.
/// </summary>
public class Benchmark2 : MonoBehaviour
{
    /// <summary>
    /// Clone of the selected event, made in Awake. Its budgetLimit, type, sponsor, programType,
    /// limitPrice and ItemMaxLimit steer every filter, build step and score below.
    /// </summary>
    public BenchmarkInfo currentBench;
    /// <summary>
    /// Entrants in creation order. When the player has a PC, index 0 is the player, and every loop
    /// below that starts at 1 leaves that entry alone; without a player PC, index 0 is a bot like
    /// the rest.
    /// </summary>
    public List<Opponent> Opponents;

    /// <summary>
    /// The player's slot array, in the same slot layout as every bot's PC.
    /// </summary>
    public Item[] playerPC;
    public int selectedPC;

    //LIMITER
    private int bench_budgetLimit;
    private int bench_powerLimit;

    //ITEM SELECTING
    public int[] Steps;
    /// <summary>
    /// Per-category working copy of the parts on sale, filled by PrepareAvailableItems.
    /// GenerateBotItemList sorts and trims it in place, and every BuildPC starts from a clone of
    /// it, so the trimming done here applies to every bot of one generation.
    /// </summary>
    private List<List<Item>> AvailableItems = new List<List<Item>>();
    /// <summary>
    /// Scratch copy for a single build. BuildPC removes entries, re-sorts lists and rewrites
    /// temporary values here without care, because CopyToBotItems rebuilds it from AvailableItems
    /// before each bot.
    /// </summary>
    private List<List<Item>> BotItems = new List<List<Item>>();
    /// <summary>
    /// Per-category price ceiling taken from currentBench.limitPrice. Get_HowManyCanFit divides it
    /// by part prices to get copy counts, and the drive and GPU-cooler steps of BuildPC overwrite
    /// entries 3 and 11 during a build.
    /// </summary>
    private int[] limitPrice;
    private int[] limitPower;

    //optimalization
    public Item bestTempMOBO;
    /// <summary>
    /// Overclock helper. It is handed each bot's slot array and build power before the overclock
    /// attempts in TryToOCPart, and its checks decide which overclock amounts are kept.
    /// </summary>
    public BotOC OCManager;

    //TEMPORARY
    [Header("TEMPORARY")]
    public GameObject tempGO;
    public GameObject[] tempcontent;
    public Text[] tempTxt;
    public Text[] tempTxt2;
    /// <summary>
    /// Debug rows spawned from tempGO under tempcontent[contentID] by the Temp_Spawn methods;
    /// Temp_DeleteAllTable destroys the ones still tracked here.
    /// </summary>
    private List<GameObject> Slots = new List<GameObject>();

    //DATE
    private int testYear = 2020;
    private int testMonth = 1;
    private int testDay = 1;
    public int Guess_accuracy = 50;

    /// <summary>
    /// With a benchmark chosen, the event and its opponent templates are cloned; otherwise only the
    /// player's slot contents are read from ItemsInSlots[0] and the inspector's Opponents list
    /// stays as it is.
    /// </summary>
    void Awake()
    {
        if (AllItems.instance.benchmark != null)
        {
            // Drops the inspector entries so the list holds only the entrants built below.
            Opponents.Clear();
            // Later calls such as SetLimitPrice and SetDifficulty act on this clone, not on
            // AllItems.instance.benchmark.
            currentBench = Instantiate(AllItems.instance.benchmark);
            playerPC = AllItems.instance.PlayerPC;
            selectedPC = AllItems.instance.selectedPC;

            // With a player PC, the player takes index 0 and bot templates are cloned from index 1
            // on, so the template at currentBench.Opponents[0] is not used in this case.
            if (playerPC != null)
            {
                // Me.PC refers to the same array as AllItems.instance.PlayerPC, so the player's
                // entry always reads the player's actual parts.
                Opponent Me = new Opponent();
                Me.PC = playerPC;
                Me.name = "you";
                Opponents.Add(Me);
                for (int i = 1; i < currentBench.Opponents.Count; i++)
                {
                    // Each bot is a clone, so the difficulty changes and part arrays written
                    // during builds stay out of the event's templates.
                    Opponents.Add(Instantiate(currentBench.Opponents[i]));
                }
            }
            else
            {
                for (int i = 0; i < currentBench.Opponents.Count; i++)
                {
                    // Without a player, every non-null template becomes a bot, including the one
                    // at index 0.
                    if (currentBench.Opponents[i] != null)
                    {
                        Opponents.Add(Instantiate(currentBench.Opponents[i]));
                    }
                }
            }
        }
        else
        {
            // Takes the parts in the first slot list as the player's PC when no benchmark was
            // chosen.
            playerPC = AllItems.instance.ItemsInSlots[0].ToArray();
        }
    }

    /// <summary>
    /// Runs after Awake, so Opponents and currentBench are already filled when the bots are built.
    /// </summary>
    public void Start()
    {
        GenerateBotPCs();
    }

    /// <summary>
    /// Refreshes the shared catalogue and prices, takes a private copy, then builds and scores
    /// every bot. Each attempt rebuilds all bots. Each opponent's build is checked in turn: it
    /// fails if it is over budget, lacks a PSU, or its PSU cannot supply the draw. A failure clears
    /// the checked opponent's slots and lowers its difficulty by one before the next of up to 30
    /// tries.
    /// </summary>
    private void GenerateBotPCs()
    {
        // The shared catalogue is regenerated and repriced first, so PrepareAvailableItems clones
        // parts carrying current prices.
        AllItems.instance.GenerateAvailableParts();
        AllItems.instance.RefreshAvailableItemPrices();
        // Starts false so the first opponent's first pass generates builds. It is not reset per
        // opponent, so a later opponent's first pass only checks the builds made in the most
        // recent generation.
        bool correctPC = false;
        PrepareAvailableItems();

        for (int i = 0; i < Opponents.Count; i++)
        {
            if (Opponents[i] != null)
            {
                Opponent bestOpponent = Opponents[i];
                // OCDifficulty has to be set before any build, because BuildPC's PSU step adds
                // wattage headroom according to it.
                RefreshBotOCDifficulty(currentBench, Opponents[i]);

                // At most 30 passes per opponent; once a check passes, the remaining passes do
                // nothing. If the final check fails, the opponent keeps the emptied slot array
                // left by the reset below.
                for (int z = 0; z < 30; z++)
                {
                        // The first try of each opponent checks the build already made for it;
                        // only a failed check makes a new attempt.
                        if (!correctPC || z == 0)
                        {
                            if (!correctPC)
                                GenerateBotItemList();
                            correctPC = true;
                            // Over budget: buildPrice is the running total kept by
                            // AddPartToOpponentPC, compared with the event's budgetLimit.
                            if (bestOpponent.buildPrice > currentBench.budgetLimit)
                            {
                                correctPC = false;
                            }
                            // Slot 4 holds the PSU; a null or type -1 entry counts as empty, and a
                            // build without a PSU fails outright.
                            if (bestOpponent.PC[4] != null && bestOpponent.PC[4].type != -1)
                            {
                                // buildPower never includes the PSU's own power value, since slot
                                // 4 is skipped whenever power is added, so this compares supply
                                // with draw.
                                if (bestOpponent.PC[4].power < bestOpponent.buildPower)
                                {
                                    correctPC = false;
                                }
                            }
                            else
                            {
                                correctPC = false;
                            }
                            if (!correctPC)
                            {
                                // The slot array is replaced with an empty one of the same length
                                // and both totals are zeroed, so no part of the failed build
                                // carries into the next attempt.
                                bestOpponent.PC = new Item[bestOpponent.PC.Length];
                                bestOpponent.difficulty--;
                                bestOpponent.buildPower = 0;
                                bestOpponent.buildPrice = 0;
                                Debug.Log("(BOT ERROR) Decreased Bot difficulty");
                            }
                        }
                }

                // The player's per-part scores are recomputed once for each opponent in the loop;
                // the result depends only on the player's parts and on currentBench.
                if (AllItems.instance.PlayerPC != null)
                    GetPlayerScores();

                // OCManager gets the finished part set before ManageBotOverclocking2 tries
                // overclocks and fills benchScore.
                OCManager.RefreshTemperatureOfPC(bestOpponent.PC);
                ManageBotOverclocking2(bestOpponent);

                //temporaryFix for bad OC
                for (int z = 0; z < Opponents.Count; z++)
                {
                    if (Opponents[z] != null)
                        Opponents[z].buildPrice = RefreshBuildPrice(Opponents[z].PC);
                }
            }
        }
    }

    /// <summary>
    /// One list per category is created first so category indices match AvailableItems even where a
    /// list is empty. Each non-null part is cloned, so trimming lists and rewriting temporary in
    /// BotItems leaves AvailableItems' order and values intact.
    /// </summary>
    private void CopyToBotItems()
    {
        BotItems.Clear();

        for (int a = 0; a < AvailableItems.Count; a++)
        {
            BotItems.Add(new List<Item>());
        }

        for (int a = 0; a < AvailableItems.Count; a++)
        {
            for (int b = 0; b < AvailableItems[a].Count; b++)
            {
                if (AvailableItems[a][b] != null)
                {
                    BotItems[a].Add(Instantiate(AvailableItems[a][b]));
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds AvailableItems from AllItems.instance.AvailableItems. The outer list gets one entry
    /// per allItems category so indices line up with the catalogue;
    /// AllItems.instance.AvailableItems must not have more categories than allItems, or the fill
    /// below indexes past the end.
    /// </summary>
    private void PrepareAvailableItems()
    {
        AvailableItems.Clear();
        for (int i = 0; i < AllItems.instance.allItems.Count; i++)
        {
            AvailableItems.Add(new List<Item>());
        }
        for (int i = 0; i < AllItems.instance.AvailableItems.Count; i++)
        {
            for (int z = 0; z < AllItems.instance.AvailableItems[i].Count; z++)
            {
                if (AllItems.instance.AvailableItems[i][z] != null)
                {
                    AvailableItems[i].Add(Instantiate(AllItems.instance.AvailableItems[i][z]));
                    // Each clone is repriced and its boughtPrice fixed at that price;
                    // RefreshBuildPrice later sums these values for the finished PCs.
                    AvailableItems[i].Last().GetNewerPrice();
                    AvailableItems[i].Last().boughtPrice = AvailableItems[i].Last().currentPrice;
                }
            }
        }
    }

    /// <summary>
    /// Runs the category pipeline once on AvailableItems and then rebuilds every bot. Each category
    /// is trimmed to its price limit and ordered so that a higher index means the kind of part the
    /// event rewards, because BuildPC picks parts by an index scaled with difficulty.
    /// </summary>
    public void GenerateBotItemList()
    {
        //Set limiter
        currentBench.SetLimitPrice();
        // limitPrice is read from the event right after SetLimitPrice, so it reflects the limits
        // of this generation.
        limitPrice = currentBench.limitPrice;

        //Prepare generator for bot difficulty

        if (currentBench.type == EventInfo.EVENT_TYPE.B_POTATO
            || currentBench.type == EventInfo.EVENT_TYPE.B_ECO)
        {
            // POTATO and ECO events strip extras from each bot from index 1 on: GPUCooler off,
            // MaxCaseCoolers 0, and MaxDATA, MaxRAM and MaxSLI set to 1. Index 0 is skipped even
            // when it is a bot.
            for (int z = 1; z < Opponents.Count; z++)
            {
                Opponents[z].GPUCooler = false;
                Opponents[z].MaxCaseCoolers = 0;
                Opponents[z].MaxDATA = 1;
                Opponents[z].MaxRAM = 1;
                Opponents[z].MaxSLI = 1;
            }
        }
        if (currentBench.type == EventInfo.EVENT_TYPE.B_FPS_DOLLAR
            || currentBench.type == EventInfo.EVENT_TYPE.B_FPS_W)
        {
            // FPS_DOLLAR and FPS_W events apply the same limits as the block above.
            for (int z = 1; z < Opponents.Count; z++)
            {
                Opponents[z].GPUCooler = false;
                Opponents[z].MaxCaseCoolers = 0;
                Opponents[z].MaxDATA = 1;
                Opponents[z].MaxRAM = 1;
                Opponents[z].MaxSLI = 1;
            }
        }
        // With the shared Lock flag set, bots lose the GPU cooler and get MaxDATA and MaxSLI of 1,
        // while MaxRAM and MaxCaseCoolers stay as they are; locked parts that are not Unlockable
        // are then taken out of AvailableItems.
        if (AllItems.instance.Lock)
        {
            for (int z = 1; z < Opponents.Count; z++)
            {
                Opponents[z].GPUCooler = false;
                Opponents[z].MaxDATA = 1;
                Opponents[z].MaxSLI = 1;
            }

            PCBuildActions_Remove_AdvancedLock(AvailableItems);
        }

        // Example for the first two steps: prices 50, 80, 120 and 200 with limitPrice[i] = 100 are
        // sorted ascending, then the cut removes everything from the first price above 100 to the
        // end, leaving 50 and 80. limitPrice needs an entry for every category.
        for (int i = 0; i < AvailableItems.Count; i++)
        {
            //1.Sort every part by current price
            //2.Cut based on limiter
            PCBuildActions_SortBy_CurrentPrice(AvailableItems, i, true);
            PCBuildActions_CutBy_CurrentPrice(AvailableItems, i, limitPrice[i], true);

            // For these four event types, GPU, RAM and drive lists are ranked ascending by what
            // the affordable number of copies would score together, and CPUs by their own score;
            // other categories keep the price order.
            if (currentBench.type == EventInfo.EVENT_TYPE.B_NORMAL
                || currentBench.type == EventInfo.EVENT_TYPE.B_BETTING
                || currentBench.type == EventInfo.EVENT_TYPE.B_GUESS
                || currentBench.type == EventInfo.EVENT_TYPE.B_SPONSORED)
            {
                //Predict how many parts will fit in budget - helps to fill whole budget
                //Sort and cut by performance
                if (i == 0)
                {
                    //GPU
                    PCBuildActions_Get_Performance(AvailableItems, i);
                    // temporary becomes how many copies fit under limitPrice[0], capped at 4 GPUs;
                    // a limit of 1000 and a price of 300 give 3. MultiplePartPerformance then
                    // turns that count into a combined score, which the ascending sort uses.
                    PCBuildActions_Get_HowManyCanFit(AvailableItems, i, 4);
                    PCBuildActions_Get_MultiplePartPerformance(AvailableItems, i);
                    PCBuildActions_SortBy_Temporary(AvailableItems, i, true);
                    // Recomputing the fit count overwrites the combined score, so after the sort
                    // temporary holds a copy count again, which BuildPC's motherboard and GPU
                    // steps read.
                    PCBuildActions_Get_HowManyCanFit(AvailableItems, i, 4); //clears perf
                    // The sponsor cut runs after sorting; it only removes items, so what remains
                    // is still in ascending order.
                    if (currentBench.sponsor == BenchmarkInfo.SPONSOR.RVIDIA
                        || currentBench.sponsor == BenchmarkInfo.SPONSOR.RMD)
                    {
                        PCBuildActions_CutBy_Sponsor(AvailableItems, i, currentBench.sponsor);
                    }

                }
                if (i == 1)
                {
                    //RAM
                    PCBuildActions_Get_Performance(AvailableItems, i);
                    // RAM uses the same rank-by-combined-score sequence with a cap of 6 copies,
                    // matching slots 1 and 7 to 11.
                    PCBuildActions_Get_HowManyCanFit(AvailableItems, i, 6);
                    PCBuildActions_Get_MultiplePartPerformance(AvailableItems, i);
                    PCBuildActions_SortBy_Temporary(AvailableItems, i, true);
                    PCBuildActions_Get_HowManyCanFit(AvailableItems, i, 6); //clears perf
                    if (currentBench.sponsor == BenchmarkInfo.SPONSOR.MORTAR)
                    {
                        PCBuildActions_CutBy_Sponsor(AvailableItems, i, currentBench.sponsor);
                    }

                }
                if (i == 3)
                {
                    //DATA
                    PCBuildActions_Get_Performance(AvailableItems, i);
                    // Drives use the same sequence with a cap of 8 copies.
                    PCBuildActions_Get_HowManyCanFit(AvailableItems, i, 8);
                    PCBuildActions_Get_MultiplePartPerformance(AvailableItems, i);
                    PCBuildActions_SortBy_Temporary(AvailableItems, i, true);
                    PCBuildActions_Get_HowManyCanFit(AvailableItems, i, 8); //clears perf
                    if (currentBench.sponsor == BenchmarkInfo.SPONSOR.MORTAR
                        || currentBench.sponsor == BenchmarkInfo.SPONSOR.KINTEL)
                    {
                        PCBuildActions_CutBy_Sponsor(AvailableItems, i, currentBench.sponsor);
                    }

                }

                if (i == 4)
                {
                    // PSUs get no ranking here, so they stay in the ascending price order from the
                    // first sort, which BuildPC's PSU scan relies on to take the cheapest unit
                    // meeting its wattage target.
                    if (currentBench.sponsor == BenchmarkInfo.SPONSOR.MORTAR)
                    {
                        PCBuildActions_CutBy_Sponsor(AvailableItems, i, currentBench.sponsor);
                    }
                }
                if (i == 5)
                {
                    //CPU
                    PCBuildActions_Get_Performance(AvailableItems, i);
                    // CPUs are ranked ascending by their own score; only one CPU goes into a
                    // build, so no copy counts are computed.
                    PCBuildActions_SortBy_Performance(AvailableItems, i, true);

                    if (currentBench.sponsor == BenchmarkInfo.SPONSOR.RMD
                        || currentBench.sponsor == BenchmarkInfo.SPONSOR.KINTEL)
                    {
                        PCBuildActions_CutBy_Sponsor(AvailableItems, i, currentBench.sponsor);
                    }
                }
            }
            // POTATO scores are inverted in BenchmarkPC, so GPU, RAM, drive and CPU lists are
            // sorted by descending score, making a higher index a weaker part, and copy counts are
            // reset to 1.
            if (currentBench.type == EventInfo.EVENT_TYPE.B_POTATO)
            {
                //Sort and cut by performance
                if (i == 0)
                {
                    //GPU
                    PCBuildActions_Get_Performance(AvailableItems, i);
                    PCBuildActions_SortBy_Performance(AvailableItems, i, false);
                    PCBuildActions_Get_ResetTemporary(AvailableItems, i);
                    if (currentBench.sponsor == BenchmarkInfo.SPONSOR.RVIDIA
                        || currentBench.sponsor == BenchmarkInfo.SPONSOR.RMD)
                    {
                        PCBuildActions_CutBy_Sponsor(AvailableItems, i, currentBench.sponsor);
                    }
                }

                if (i == 1)
                {
                    //RAM
                    PCBuildActions_Get_Performance(AvailableItems, i);
                    PCBuildActions_SortBy_Performance(AvailableItems, i, false);
                    PCBuildActions_Get_ResetTemporary(AvailableItems, i);
                    if (currentBench.sponsor == BenchmarkInfo.SPONSOR.MORTAR)
                    {
                        PCBuildActions_CutBy_Sponsor(AvailableItems, i, currentBench.sponsor);
                    }
                }

                if (i == 3)
                {
                    //DATA
                    PCBuildActions_Get_Performance(AvailableItems, i);
                    PCBuildActions_SortBy_Performance(AvailableItems, i, false);
                    PCBuildActions_Get_ResetTemporary(AvailableItems, i);
                    if (currentBench.sponsor == BenchmarkInfo.SPONSOR.MORTAR)
                    {
                        PCBuildActions_CutBy_Sponsor(AvailableItems, i, currentBench.sponsor);
                    }
                }

                if (i == 4)
                {
                    if (currentBench.sponsor == BenchmarkInfo.SPONSOR.MORTAR)
                    {
                        PCBuildActions_CutBy_Sponsor(AvailableItems, i, currentBench.sponsor);
                    }
                }

                if (i == 5)
                {
                    //CPU
                    PCBuildActions_Get_Performance(AvailableItems, i);
                    PCBuildActions_SortBy_Performance(AvailableItems, i, false);

                    if (currentBench.sponsor == BenchmarkInfo.SPONSOR.RMD
                        || currentBench.sponsor == BenchmarkInfo.SPONSOR.KINTEL)
                    {
                        PCBuildActions_CutBy_Sponsor(AvailableItems, i, currentBench.sponsor);
                    }
                }

                //PSU
                if (i == 6)
                {
                    // POTATO PSUs are ordered by descending price, so BuildPC's PSU scan meets the
                    // dearer units first.
                    PCBuildActions_SortBy_CurrentPrice(AvailableItems, i, false);
                }
            }
            // ECO lists are ordered by descending power draw, so a higher index means a part that
            // draws less; copy counts are reset to 1 and no scores are computed.
            if (currentBench.type == EventInfo.EVENT_TYPE.B_ECO)
            {
                //Sort and cut by performance
                if (i == 0)
                {
                    //GPU
                    PCBuildActions_Get_ResetTemporary(AvailableItems, i);
                    PCBuildActions_SortBy_Power(AvailableItems, i, false);
                    if (currentBench.sponsor == BenchmarkInfo.SPONSOR.RVIDIA
                        || currentBench.sponsor == BenchmarkInfo.SPONSOR.RMD)
                    {
                        PCBuildActions_CutBy_Sponsor(AvailableItems, i, currentBench.sponsor);
                    }
                }

                if (i == 1)
                {
                    //RAM
                    PCBuildActions_Get_ResetTemporary(AvailableItems, i);
                    PCBuildActions_SortBy_Power(AvailableItems, i, false);
                    if (currentBench.sponsor == BenchmarkInfo.SPONSOR.MORTAR)
                    {
                        PCBuildActions_CutBy_Sponsor(AvailableItems, i, currentBench.sponsor);
                    }
                }

                if (i == 3)
                {
                    //DATA
                    PCBuildActions_Get_ResetTemporary(AvailableItems, i);
                    PCBuildActions_SortBy_Power(AvailableItems, i, false);
                    if (currentBench.sponsor == BenchmarkInfo.SPONSOR.MORTAR)
                    {
                        PCBuildActions_CutBy_Sponsor(AvailableItems, i, currentBench.sponsor);
                    }
                }

                if (i == 4)
                {
                    if (currentBench.sponsor == BenchmarkInfo.SPONSOR.MORTAR)
                    {
                        PCBuildActions_CutBy_Sponsor(AvailableItems, i, currentBench.sponsor);
                    }
                }

                if (i == 5)
                {
                    //CPU
                    PCBuildActions_Get_ResetTemporary(AvailableItems, i);
                    PCBuildActions_SortBy_Power(AvailableItems, i, false);

                    if (currentBench.sponsor == BenchmarkInfo.SPONSOR.RMD
                        || currentBench.sponsor == BenchmarkInfo.SPONSOR.KINTEL)
                    {
                        PCBuildActions_CutBy_Sponsor(AvailableItems, i, currentBench.sponsor);
                    }
                }

                //PSU
                if (i == 6)
                {
                    // ECO PSUs are also ordered by descending price.
                    PCBuildActions_SortBy_CurrentPrice(AvailableItems, i, false);
                }
            }
            // For FPS_DOLLAR and FPS_W, Get_Performance has already divided each score by price or
            // by power, so the ascending sort ranks parts by efficiency; copy counts for GPU, RAM
            // and drives are reset to 1.
            if (currentBench.type == EventInfo.EVENT_TYPE.B_FPS_DOLLAR
                || currentBench.type == EventInfo.EVENT_TYPE.B_FPS_W)
            {
                //Sort and cut by performance
                if (i == 0)
                {
                    //GPU
                    PCBuildActions_Get_Performance(AvailableItems, i);
                    PCBuildActions_SortBy_Performance(AvailableItems, i, true);
                    PCBuildActions_Get_ResetTemporary(AvailableItems, i);
                    if (currentBench.sponsor == BenchmarkInfo.SPONSOR.RVIDIA
                        || currentBench.sponsor == BenchmarkInfo.SPONSOR.RMD)
                    {
                        PCBuildActions_CutBy_Sponsor(AvailableItems, i, currentBench.sponsor);
                    }
                }

                if (i == 1)
                {
                    //RAM
                    PCBuildActions_Get_Performance(AvailableItems, i);
                    PCBuildActions_SortBy_Performance(AvailableItems, i, true);
                    PCBuildActions_Get_ResetTemporary(AvailableItems, i);
                    if (currentBench.sponsor == BenchmarkInfo.SPONSOR.MORTAR)
                    {
                        PCBuildActions_CutBy_Sponsor(AvailableItems, i, currentBench.sponsor);
                    }
                }

                if (i == 3)
                {
                    //DATA
                    PCBuildActions_Get_Performance(AvailableItems, i);
                    PCBuildActions_SortBy_Performance(AvailableItems, i, true);
                    PCBuildActions_Get_ResetTemporary(AvailableItems, i);
                    if (currentBench.sponsor == BenchmarkInfo.SPONSOR.MORTAR)
                    {
                        PCBuildActions_CutBy_Sponsor(AvailableItems, i, currentBench.sponsor);
                    }
                }

                if (i == 4)
                {
                    if (currentBench.sponsor == BenchmarkInfo.SPONSOR.MORTAR)
                    {
                        PCBuildActions_CutBy_Sponsor(AvailableItems, i, currentBench.sponsor);
                    }
                }

                if (i == 5)
                {
                    //CPU
                    PCBuildActions_Get_Performance(AvailableItems, i);
                    PCBuildActions_SortBy_Performance(AvailableItems, i, true);

                    if (currentBench.sponsor == BenchmarkInfo.SPONSOR.RMD
                        || currentBench.sponsor == BenchmarkInfo.SPONSOR.KINTEL)
                    {
                        PCBuildActions_CutBy_Sponsor(AvailableItems, i, currentBench.sponsor);
                    }
                }
            }
        }
        // The event's SetDifficulty runs once per generation, before any bot is built.
        currentBench.SetDifficulty();
        // With a player PC, index 0 is the player and only entries from index 1 are built;
        // otherwise every entry is built.
        if (AllItems.instance.PlayerPC != null)
        {
            for (int i = 1; i < Opponents.Count; i++)
            {
                BuildPC(Opponents[i], i);
                // Temperatures are refreshed through OCManager for each finished build.
                OCManager.RefreshTemperatureOfPC(Opponents[i].PC);
            }
        }
        else
        {
            for (int i = 0; i < Opponents.Count; i++)
            {
                BuildPC(Opponents[i], i);
                OCManager.RefreshTemperatureOfPC(Opponents[i].PC);
            }
        }

    }


    //Build new PC and add to Opponents
    private void BuildPC(Opponent opponent, int contentID)
    {
        // Each build starts from a fresh copy of the lists and an empty PC, with price and power
        // totals reset to 0.
        CopyToBotItems();
        opponent.PC = new Item[opponent.PC.Length];
        opponent.buildPower = 0;
        opponent.buildPrice = 0;
        // The opponent's own difficulty and limits are set from the event before any step reads
        // them.
        opponent.SetDifficulty(currentBench);
        // Under Lock the opponent gets the same restrictions as in GenerateBotItemList: GPUCooler
        // off, MaxDATA and MaxSLI of 1.
        if (AllItems.instance.Lock)
        {
            for (int z = 1; z < Opponents.Count; z++)
            {
                opponent.GPUCooler = false;
                opponent.MaxDATA = 1;
                opponent.MaxSLI = 1;
            }
        }


        //iterate through steps
        for (int i = 0; i < Steps.Length; i++)
        {
            // Steps order matters: the CPU step filters motherboards by socket, the motherboard
            // step filters RAM by DIMM type and reads the GPU and RAM copy counts, the GPU step
            // sets PC_gpuCount for the case step, the case step caps MaxDATA for the drive step,
            // and the PSU step sizes from the draw of parts already added. Every budget check uses
            // the buildPrice the earlier steps left.
            int stepId = Steps[i];
            int itemID = 0;
            // filtering
            switch (stepId)
            {
                // CPU: the motherboard list is cloned first, because the socket filter applied for
                // a rejected CPU has to be undone before the next candidate is tried.
                case 5:
                    //CPU
                    bool correctCPU = false;
                    List<Item> memSaveMobos = new List<Item>();
                    for (int z = 0; z < BotItems[2].Count; z++)
                    {
                        memSaveMobos.Add(Instantiate(BotItems[2][z]));
                    }
                    //Filter CPU - sort by max performance
                    int randem_CPU_Cut = (int)(BotItems[stepId].Count * currentBench.ItemMaxLimit[stepId]) - 1;
                    if (randem_CPU_Cut < 0)
                    {
                        randem_CPU_Cut = 0;
                    }
                    BotItems[stepId].RemoveRange(randem_CPU_Cut + 1, BotItems[stepId].Count - (randem_CPU_Cut + 1));

                    while (!correctCPU && BotItems[stepId].Count > 0)
                    {
                        // Difficulty, read as a percentage, picks the position: with 10 CPUs left
                        // and difficulty 70, (10 - 1) × 70 / 100 = 6 in integer arithmetic.
                        itemID = (BotItems[stepId].Count - 1) * opponent.difficulty / 100;
                        if (itemID < 0)
                        {
                            itemID = 0;
                        }

                        //Filter MOBO - cpu socket - CPU
                        BotItemActions_Filter_MOBO_ByCPU(((CPU)BotItems[stepId][itemID]).Socket);
                        // The CPU is accepted only if a board with its socket exists and the
                        // cheapest such board (index 0, since boards are in price order) plus the
                        // CPU costs at most half the budget; with a budget of 1000, a 120 board
                        // and a 350 CPU pass because 470 ≤ 500.
                        if (BotItems[2].Count > 0 && BotItems[2][0].currentPrice + BotItems[stepId][itemID].currentPrice <= currentBench.budgetLimit * 0.5f)
                        {
                            // Only the CPU is added here; the motherboard list stays filtered to
                            // its socket for the motherboard step.
                            AddPartToOpponentPC(BotItems[stepId][itemID], opponent, 5);
                            correctCPU = true;
                        }
                        else
                        {
                            // The rejected CPU is removed, and the next loop pass recomputes the
                            // index on the shorter list. The loop ends once some CPU fits, or with
                            // no CPU when every one has been rejected.
                            BotItems[stepId].RemoveAt(itemID);
                            BotItems[2].Clear();
                            for (int z = 0; z < memSaveMobos.Count; z++)
                            {
                                BotItems[2].Add(Instantiate(memSaveMobos[z]));
                            }
                        }
                    }
                    break;
                // Motherboard: the GPU and RAM copy counts the later steps would choose are
                // predicted with their cut-and-index formula on the current lists, and the first
                // board with enough PCIe slots and DIMMs is taken.
                case 2:
                    //MOBO
                    //Predict how many GPUs and RAM sticks will be picked
                    int predicted_GPU_Cut = (int)(BotItems[0].Count * currentBench.ItemMaxLimit[0]) - 1;
                    if (predicted_GPU_Cut < 0)
                    {
                        predicted_GPU_Cut = 0;
                    }
                    itemID = predicted_GPU_Cut * opponent.difficulty / 100;
                    if (itemID < 0)
                    {
                        itemID = 0;
                    }

                    // temporary holds the GPU copy count from GenerateBotItemList, capped here by
                    // the opponent's MaxSLI.
                    int maxSLI = (int)BotItems[0][itemID].temporary;
                    if (maxSLI > opponent.MaxSLI)
                        maxSLI = opponent.MaxSLI;

                    int predicted_RAM_Cut = (int)(BotItems[1].Count * currentBench.ItemMaxLimit[1]) - 1;
                    if (predicted_RAM_Cut < 0)
                    {
                        predicted_RAM_Cut = 0;
                    }
                    itemID = predicted_RAM_Cut * opponent.difficulty / 100;
                    if (itemID < 0)
                    {
                        itemID = 0;
                    }

                    // The RAM copy count is capped the same way by MaxRAM.
                    int maxRAM = (int)BotItems[1][itemID].temporary;
                    if (maxRAM > opponent.MaxRAM)
                        maxRAM = opponent.MaxRAM;

                    itemID = -1;
                    // Boards are in ascending price order, so the first match is the cheapest
                    // board with at least maxSLI PCIe slots and maxRAM DIMMs.
                    for (int z = 0; z < BotItems[2].Count; z++)
                    {
                        if (((MOBO)BotItems[2][z]).PCIx >= maxSLI && ((MOBO)BotItems[2][z]).DIMMs >= maxRAM)
                        {
                            itemID = z;
                            break;
                        }
                    }
                    // When no board qualifies, the last and therefore dearest remaining board is
                    // taken instead.
                    if (itemID == -1)
                    {
                        itemID = BotItems[stepId].Count - 1;
                    }

                    AddPartToOpponentPC(BotItems[stepId][itemID], opponent, 2);

                    // RAM not matching the chosen board's DIMM type is removed, so the RAM step
                    // can only pick compatible sticks.
                    BotItemActions_Filter_RAM_ByMOBO(((MOBO)opponent.PC[2]).DIMMType);


                    // For these event types the GPU and RAM copy counts are recomputed against the
                    // chosen board's PCIx and DIMMs, the lists are re-sorted ascending by combined
                    // score, and temporary is set back to copy counts.
                    if (currentBench.type == EventInfo.EVENT_TYPE.B_NORMAL
                        || currentBench.type == EventInfo.EVENT_TYPE.B_BETTING
                        || currentBench.type == EventInfo.EVENT_TYPE.B_GUESS
                        || currentBench.type == EventInfo.EVENT_TYPE.B_SPONSORED)
                    {
                        maxSLI = opponent.MaxSLI;
                        maxRAM = opponent.MaxRAM;

                        if (maxSLI > ((MOBO)opponent.PC[2]).PCIx)
                            maxSLI = ((MOBO)opponent.PC[2]).PCIx;

                        if (maxRAM > ((MOBO)opponent.PC[2]).DIMMs)
                            maxRAM = ((MOBO)opponent.PC[2]).DIMMs;


                        //GPU
                        PCBuildActions_Get_HowManyCanFit(BotItems, 0, ((MOBO)opponent.PC[2]).PCIx);
                        PCBuildActions_Get_MultiplePartPerformance(BotItems, 0);
                        PCBuildActions_SortBy_Temporary(BotItems, 0, true);
                        PCBuildActions_Get_HowManyCanFit(BotItems, 0, ((MOBO)opponent.PC[2]).PCIx);

                        //RAM
                        PCBuildActions_Get_HowManyCanFit(BotItems, 1, ((MOBO)opponent.PC[2]).DIMMs);
                        PCBuildActions_Get_MultiplePartPerformance(BotItems, 1);
                        PCBuildActions_SortBy_Temporary(BotItems, 1, true);
                        PCBuildActions_Get_HowManyCanFit(BotItems, 1, ((MOBO)opponent.PC[2]).DIMMs);
                    }



                    break;
                // RAM: the same cut and difficulty index as the CPU step on the filtered list,
                // after which copies of the chosen stick are added.
                case 1:
                    //RAM
                    int randem_RAM_Cut = (int)(BotItems[stepId].Count * currentBench.ItemMaxLimit[stepId]) - 1;
                    if (randem_RAM_Cut < 0)
                    {
                        randem_RAM_Cut = 0;
                    }
                    BotItems[stepId].RemoveRange(randem_RAM_Cut + 1, BotItems[stepId].Count - (randem_RAM_Cut + 1));
                    itemID = (BotItems[stepId].Count - 1) * opponent.difficulty / 100;
                    if (itemID < 0)
                    {
                        itemID = 0;
                    }
                    int RAMsNeeded = (int)BotItems[stepId][itemID].temporary;
                    // At least one stick is added even when no copy fits under the price limit and
                    // the count is 0.
                    if (RAMsNeeded < 1)
                        RAMsNeeded = 1;

                    // Copies fill slots in a fixed order, 1, 7, 8, 9, 10, 11, so a count of 2
                    // fills 1 and 7; each copy adds its price and power.
                    if (RAMsNeeded >= 1)
                        AddPartToOpponentPC(BotItems[stepId][itemID], opponent, 1);
                    if (RAMsNeeded >= 2)
                        AddPartToOpponentPC(BotItems[stepId][itemID], opponent, 7);
                    if (RAMsNeeded >= 3)
                        AddPartToOpponentPC(BotItems[stepId][itemID], opponent, 8);
                    if (RAMsNeeded >= 4)
                        AddPartToOpponentPC(BotItems[stepId][itemID], opponent, 9);
                    if (RAMsNeeded >= 5)
                        AddPartToOpponentPC(BotItems[stepId][itemID], opponent, 10);
                    if (RAMsNeeded >= 6)
                        AddPartToOpponentPC(BotItems[stepId][itemID], opponent, 11);
                    break;
                // GPU: the same cut and index as the CPU step, after which the copy count in
                // temporary decides how many identical GPUs go into slots 0, 25, 26 and 27.
                case 0:
                    //GPU
                    //Filter GPU - sort by max performance
                    int randem_GPU_Cut = (int)(BotItems[stepId].Count * currentBench.ItemMaxLimit[stepId]) - 1;
                    if (randem_GPU_Cut < 0)
                    {
                        randem_GPU_Cut = 0;
                    }
                    BotItems[stepId].RemoveRange(randem_GPU_Cut + 1, BotItems[stepId].Count - (randem_GPU_Cut + 1));

                    itemID = (BotItems[stepId].Count - 1) * opponent.difficulty / 100;
                    if (itemID < 0)
                    {
                        itemID = 0;
                    }

                    int gpuSLIsofar = (int)BotItems[stepId][itemID].temporary;
                    if (gpuSLIsofar < 1)
                        gpuSLIsofar = 1;

                    if (gpuSLIsofar >= 1)
                        AddPartToOpponentPC(BotItems[stepId][itemID], opponent, 0);
                    if (gpuSLIsofar >= 2)
                        AddPartToOpponentPC(BotItems[stepId][itemID], opponent, 25);
                    if (gpuSLIsofar >= 3)
                        AddPartToOpponentPC(BotItems[stepId][itemID], opponent, 26);
                    if (gpuSLIsofar >= 4)
                        AddPartToOpponentPC(BotItems[stepId][itemID], opponent, 27);

                    // PC_gpuCount feeds the case step's pool choice; it is at least 1 here because
                    // gpuSLIsofar was raised to 1 above.
                    opponent.PC_gpuCount = gpuSLIsofar;
                    if (opponent.PC_gpuCount == 0)
                        opponent.PC_gpuCount = 1;
                    // With more than one GPU, the first bridge whose Ways equals the GPU count and
                    // whose Support text begins the GPU's name, ignoring case, goes into slot 18.
                    // No match leaves slot 18 empty and keeps all the GPUs.
                    if(gpuSLIsofar > 1) //SLI
                    {
                        for (int z = 0; z < BotItems[8].Count; z++)
                        {
                            if (((BRIDGE)BotItems[8][z]).Ways == gpuSLIsofar
                                && opponent.PC[0].name.ToLower().StartsWith(((BRIDGE)BotItems[8][z]).Support.ToLower()))
                            {
                                AddPartToOpponentPC(BotItems[8][z], opponent, 18);
                                break;
                            }
                        }
                    }
                    break;
                case 4:
                    //PSU
                    int buildPowerPlus = opponent.buildPower;
                    // The wattage target adds to the draw so far 5 W per allowed drive, 12 W per
                    // allowed case cooler, the power of the last item in catalogue category 10
                    // when a GPU cooler is allowed, and overclock headroom chosen by OCDifficulty
                    // below.
                    buildPowerPlus += opponent.MaxDATA * 5;
                    buildPowerPlus += opponent.MaxCaseCoolers * 12;

                    if (opponent.GPUCooler)
                        buildPowerPlus += AllItems.instance.allItems[10][AllItems.instance.allItems[10].Length - 1].power;

                    // Example: draw 350, MaxDATA 2, MaxCaseCoolers 1, no GPU cooler and
                    // OCDifficulty 60 give 350 + 10 + 12 + 250 = 622 W.
                    if (opponent.OCDifficulty >= 85)
                    {
                        buildPowerPlus += 400;
                    }
                    else if (opponent.OCDifficulty >= 75)
                    {
                        buildPowerPlus += 350;
                    }
                    else if (opponent.OCDifficulty >= 65)
                    {
                        buildPowerPlus += 300;
                    }
                    else if (opponent.OCDifficulty >= 55)
                    {
                        buildPowerPlus += 250;
                    }
                    else if (opponent.OCDifficulty >= 45)
                    {
                        buildPowerPlus += 200;
                    }
                    else if (opponent.OCDifficulty >= 35)
                    {
                        buildPowerPlus += 150;
                    }
                    else if (opponent.OCDifficulty >= 25)
                    {
                        buildPowerPlus += 100;
                    }
                    else if (opponent.OCDifficulty >= 15)
                    {
                        buildPowerPlus += 50;
                    }
                    else
                    {
                        buildPowerPlus += 20;
                    }

                    // Money still free; the price reservations below keep room for parts that
                    // later steps add.
                    double temporaryBudget = currentBench.budgetLimit - opponent.buildPrice;



                    double savedPrice = 0;

                    // Sorting drives and cases by price first means index 0 is the cheapest one
                    // when its price is reserved. The re-sort by temporary afterwards restores the
                    // performance order the DATA step expects.
                    PCBuildActions_SortBy_CurrentPrice(BotItems, 3, true);
                    savedPrice += BotItems[3][0].currentPrice;
                    PCBuildActions_SortBy_Temporary(BotItems, 3, true);
                    PCBuildActions_SortBy_CurrentPrice(BotItems, 6, true);
                    savedPrice += BotItems[6][0].currentPrice;
                    // Monitors (9) and DVD drives (12) only had the ascending price sort, so index
                    // 0 is the cheapest of each.
                    savedPrice += BotItems[9][0].currentPrice;
                    savedPrice += BotItems[12][0].currentPrice;

                    // The scan follows the PSU order from GenerateBotItemList: ascending price for
                    // most event types, descending for POTATO and ECO.
                    for (int z = 0; z < BotItems[4].Count; z++)
                    {
                        if (BotItems[4][z].power >= buildPowerPlus)
                        {
                            // If the first strong-enough PSU is too expensive, the wattage target
                            // drops by 50 W and the scan restarts at index 0 (z = -1 before z++),
                            // so a cheaper, weaker unit can be taken. A target below 0 ends the
                            // search with no PSU, and the slot-4 check in GenerateBotPCs then marks
                            // the build incorrect.
                            if (temporaryBudget - savedPrice <= BotItems[4][z].currentPrice)
                            {
                                buildPowerPlus -= 50;
                                z = -1;
                                if (buildPowerPlus < 0)
                                {
                                    break;
                                }
                            }
                            else
                            {
                                // A PSU is taken when the money left after reservations is
                                // strictly more than its price; with 400 free, 150 reserved and a
                                // 200 unit, 250 > 200 passes.
                                AddPartToOpponentPC(BotItems[4][z], opponent, 4);
                                break;
                            }
                        }
                        else
                        {
                            // No PSU reached the target, so the target drops by 50 W and the scan
                            // restarts at index 0. A target below 0 ends the search with no PSU.
                            if (z == BotItems[4].Count - 1)
                            {
                                buildPowerPlus -= 50;
                                z = -1;
                                if (buildPowerPlus < 0)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    break;
                // Case: picked from fixed entries of catalogue category 6 by GPU count rather than
                // from BotItems, so cases skip the price and sponsor filters.
                case 6:
                    //PC CAES
                    List<Item> casePool = new List<Item>();
                    // With less than 1000 left, a small pool per GPU count is used; the MORTAR
                    // sponsor replaces the pool with its own three entries.
                    if (currentBench.budgetLimit - opponent.buildPrice < 1000)
                    {
                        switch (opponent.PC_gpuCount)
                        {
                            case 1:
                                casePool.Add(AllItems.instance.allItems[6][0]);//02
                                casePool.Add(AllItems.instance.allItems[6][1]);//03
                                break;
                            case 2:
                                casePool.Add(AllItems.instance.allItems[6][5]);
                                break;
                            case 3:
                                casePool.Add(AllItems.instance.allItems[6][9]);//09
                                break;
                            case 4:
                                casePool.Add(AllItems.instance.allItems[6][9]); //09
                                break;
                        }
                        if (currentBench.sponsor == BenchmarkInfo.SPONSOR.MORTAR)
                        {
                            casePool.Clear();
                            casePool.Add(AllItems.instance.allItems[6][3]);
                            casePool.Add(AllItems.instance.allItems[6][2]);
                            casePool.Add(AllItems.instance.allItems[6][1]);
                        }
                        // difficulty / 100 is integer division, so it is 0 for difficulty below
                        // 100 and the index is Count - 1, the last entry; at exactly 100 the index
                        // is 0. Example: a two-entry pool and difficulty 70 give 1 × (1 - 0) = 1.
                        AddPartToOpponentPC(casePool[(casePool.Count - 1) * (1 - opponent.difficulty / 100)], opponent, 6);

                    }
                    else
                    {
                        // Larger pools for larger budgets, again chosen by GPU count.
                        switch (opponent.PC_gpuCount)
                        {
                            case 1:
                                casePool.Add(AllItems.instance.allItems[6][4]);//05
                                casePool.Add(AllItems.instance.allItems[6][3]);//04
                                casePool.Add(AllItems.instance.allItems[6][2]);//03
                                casePool.Add(AllItems.instance.allItems[6][16]);//05
                                casePool.Add(AllItems.instance.allItems[6][15]);//04 
                                casePool.Add(AllItems.instance.allItems[6][1]);//03
                                break;
                            case 2:
                                casePool.Add(AllItems.instance.allItems[6][6]);
                                casePool.Add(AllItems.instance.allItems[6][5]);
                                casePool.Add(AllItems.instance.allItems[6][4]);
                                casePool.Add(AllItems.instance.allItems[6][3]);
                                break;
                            case 3:
                                casePool.Add(AllItems.instance.allItems[6][7]); //07 Gold
                                casePool.Add(AllItems.instance.allItems[6][9]); //09 Gold
                                casePool.Add(AllItems.instance.allItems[6][8]); //08 Gold
                                casePool.Add(AllItems.instance.allItems[6][6]); //06
                                casePool.Add(AllItems.instance.allItems[6][5]);
                                casePool.Add(AllItems.instance.allItems[6][4]);
                                break;
                            case 4:
                                casePool.Add(AllItems.instance.allItems[6][14]); //09 Silver
                                casePool.Add(AllItems.instance.allItems[6][13]); //08 Silver
                                casePool.Add(AllItems.instance.allItems[6][7]); //07 Gold
                                casePool.Add(AllItems.instance.allItems[6][10]); //10 BlackOps
                                casePool.Add(AllItems.instance.allItems[6][9]); //09 Gold
                                break;
                        }


                        // Same index rule as above; the check catches an empty pool, which occurs
                        // when PC_gpuCount is not 1 to 4, and then falls back to entry 0 of
                        // category 6.
                        int tempI = (casePool.Count - 1) * (1 - opponent.difficulty / 100);
                        if (casePool.Count <= tempI || casePool.Count == 0)
                        {
                            Debug.LogError("BOT ERROR!!! DIDN'T FIND PC CASE");
                            AddPartToOpponentPC(AllItems.instance.allItems[6][0], opponent, 6); //basic PC case
                        }
                        else
                        {
                            AddPartToOpponentPC(casePool[(casePool.Count - 1) * (1 - opponent.difficulty / 100)], opponent, 6);
                        }
                    }


                    // The drive count is capped by what the chosen case supports, before the drive
                    // step reads MaxDATA.
                    if (opponent.MaxDATA > ((PCCASE)opponent.PC[6]).supportedDATACount)
                        opponent.MaxDATA = ((PCCASE)opponent.PC[6]).supportedDATACount;

                    break;
                case 3:
                    //DATA
                    temporaryBudget = currentBench.budgetLimit - opponent.buildPrice;
                    // Drives may use 20% of the money left: with 600 left, limitPrice[3] becomes
                    // 120, so a 50 drive fits twice (120 / 50 = 2.4, floored).
                    double bestHDDprice = temporaryBudget * 0.2f;
                    limitPrice[3] = (int)bestHDDprice;
                    // Bots that will overclock and have under 300 left are held to one drive.
                    if (opponent.OCDifficulty != 0)
                    {
                        if (temporaryBudget < 300)
                        {
                            opponent.MaxDATA = 1;
                        }
                    }

                    if (currentBench.type == EventInfo.EVENT_TYPE.B_NORMAL
                        || currentBench.type == EventInfo.EVENT_TYPE.B_BETTING
                        || currentBench.type == EventInfo.EVENT_TYPE.B_GUESS
                        || currentBench.type == EventInfo.EVENT_TYPE.B_SPONSORED)
                    {
                        // For these types temporary becomes the copy count, capped at MaxDATA, and
                        // then the total price of those copies.
                        PCBuildActions_Get_HowManyCanFit(BotItems, stepId, opponent.MaxDATA);
                        PCBuildActions_Get_MultiplePrice(BotItems, stepId);
                    }
                    // Drives whose temporary is 0 are removed, with z stepped back so the next
                    // item is not skipped; for the other event types temporary still holds the
                    // value set earlier.
                    for (int z = 0; z < BotItems[3].Count; z++)
                    {
                        if (BotItems[3][z].temporary == 0)
                        {
                            BotItems[3].RemoveAt(z);
                            z--;
                        }
                    }
                    // An emptied list gets a fresh, repriced clone of entry 1 of catalogue
                    // category 3, so a drive can still be chosen.
                    if (BotItems[3].Count == 0)
                    {
                        BotItems[3].Add(Instantiate(AllItems.instance.allItems[3][1]));
                        BotItems[3][0].GetNewerPrice();
                    }

                    if (currentBench.type == EventInfo.EVENT_TYPE.B_NORMAL
                           || currentBench.type == EventInfo.EVENT_TYPE.B_BETTING
                           || currentBench.type == EventInfo.EVENT_TYPE.B_GUESS
                           || currentBench.type == EventInfo.EVENT_TYPE.B_SPONSORED)
                    {
                        // MultiplePrice overwrote temporary with a price, so the copy count is
                        // computed again before scoring, sorting and resetting it to a count.
                        PCBuildActions_Get_HowManyCanFit(BotItems, stepId, opponent.MaxDATA);
                        PCBuildActions_Get_MultiplePartPerformance(BotItems, stepId);
                        PCBuildActions_SortBy_Temporary(BotItems, 3, true);
                        PCBuildActions_Get_HowManyCanFit(BotItems, stepId, opponent.MaxDATA); //clears perf
                    }
                    // POTATO resets copy counts to 1 and puts the highest score first, so a higher
                    // index is a weaker drive, as in GenerateBotItemList.
                    if (currentBench.type == EventInfo.EVENT_TYPE.B_POTATO)
                    {
                        PCBuildActions_Get_ResetTemporary(BotItems, stepId);
                        PCBuildActions_SortBy_Performance(BotItems, stepId, false);

                    }
                    // ECO orders drives by descending power without touching temporary.
                    if (currentBench.type == EventInfo.EVENT_TYPE.B_ECO)
                    {
                        PCBuildActions_SortBy_Power(BotItems, stepId, false);
                    }
                    // FPS types sort drives ascending by bench_perf.
                    if (currentBench.type == EventInfo.EVENT_TYPE.B_FPS_DOLLAR
                        || currentBench.type == EventInfo.EVENT_TYPE.B_FPS_W)
                    {
                        PCBuildActions_SortBy_Performance(BotItems, stepId, true);
                    }


                    int amountHDDs;
                    // Same difficulty index as the other steps.
                    itemID = (BotItems[stepId].Count - 1) * opponent.difficulty / 100;
                    if (itemID < 0)
                    {
                        itemID = 0;
                    }
                    // At index 0, a count of 0 is raised to 1 so that drive is installed once.
                    if (itemID == 0)
                    {
                        if (BotItems[stepId][itemID].temporary == 0)
                        {
                            BotItems[stepId][itemID].temporary = 1;
                        }
                    }
                    // The count is capped by MaxDATA, and copies fill slots 3, 13, 14, 15, 16 and
                    // 17 in that order.
                    amountHDDs = (int)BotItems[stepId][itemID].temporary;
                    if (amountHDDs > opponent.MaxDATA)
                        amountHDDs = opponent.MaxDATA;
                    if (amountHDDs >= 1)
                        AddPartToOpponentPC(BotItems[stepId][itemID], opponent, 3);
                    if (amountHDDs >= 2)
                        AddPartToOpponentPC(BotItems[stepId][itemID], opponent, 13);
                    if (amountHDDs >= 3)
                        AddPartToOpponentPC(BotItems[stepId][itemID], opponent, 14);
                    if (amountHDDs >= 4)
                        AddPartToOpponentPC(BotItems[stepId][itemID], opponent, 15);
                    if (amountHDDs >= 5)
                        AddPartToOpponentPC(BotItems[stepId][itemID], opponent, 16);
                    if (amountHDDs >= 6)
                        AddPartToOpponentPC(BotItems[stepId][itemID], opponent, 17);
                    break;
                // Monitor: the way it is picked depends on the event type; category 9 arrives in
                // ascending price order.
                case 9:
                    //MONITOR
                    temporaryBudget = currentBench.budgetLimit - opponent.buildPrice;
                    bestHDDprice = temporaryBudget;
                    if (currentBench.type == EventInfo.EVENT_TYPE.B_NORMAL
                        || currentBench.type == EventInfo.EVENT_TYPE.B_POTATO
                        || currentBench.type == EventInfo.EVENT_TYPE.B_BETTING
                        || currentBench.type == EventInfo.EVENT_TYPE.B_GUESS
                        || currentBench.type == EventInfo.EVENT_TYPE.B_SPONSORED)
                    {
                        // Takes the dearest monitor still within the money left: with prices 100,
                        // 200, 300 and 250 left, the scan stops at 300 and adds 200. If every
                        // monitor fits, the last one is added.
                        for (int z = 0; z < BotItems[stepId].Count; z++)
                        {
                            if (BotItems[stepId][z].currentPrice > bestHDDprice)
                            {
                                if (z > 0)
                                    AddPartToOpponentPC(BotItems[stepId][z - 1], opponent, 19);
                                break;
                            }
                            else if (z == BotItems[stepId].Count - 1)
                            {
                                AddPartToOpponentPC(BotItems[stepId][z], opponent, 19);
                            }
                        }
                        // If even the first monitor is too dear, the scan added nothing, so the
                        // cheapest one is added anyway.
                        if (opponent.PC[19] == null || opponent.PC[19].type == -1)
                        {
                            AddPartToOpponentPC(BotItems[stepId][0], opponent, 19);
                        }
                    }

                    // FPS_DOLLAR: descending price, so a higher difficulty gives a cheaper
                    // monitor.
                    if (currentBench.type == EventInfo.EVENT_TYPE.B_FPS_DOLLAR)
                    {
                        PCBuildActions_SortBy_CurrentPrice(BotItems, stepId, false);
                        itemID = (BotItems[stepId].Count - 1) * opponent.difficulty / 100;
                        if (itemID < 0)
                        {
                            itemID = 0;
                        }
                        AddPartToOpponentPC(BotItems[stepId][itemID], opponent, 19);
                    }
                    // ECO and FPS_W: descending power, so a higher difficulty gives a monitor that
                    // draws less.
                    if (currentBench.type == EventInfo.EVENT_TYPE.B_ECO
                        || currentBench.type == EventInfo.EVENT_TYPE.B_FPS_W)
                    {
                        PCBuildActions_SortBy_Power(BotItems, stepId, false);
                        itemID = (BotItems[stepId].Count - 1) * opponent.difficulty / 100;
                        if (itemID < 0)
                        {
                            itemID = 0;
                        }
                        AddPartToOpponentPC(BotItems[stepId][itemID], opponent, 19);
                    }


                    break;
                // DVD drive: always index 0, the cheapest in the price-ascending list.
                case 12:
                    //DVD
                    AddPartToOpponentPC(BotItems[stepId][0], opponent, 24);
                    break;
                // Case coolers: the money left, less the cheapest GPU cooler when one is allowed,
                // decides how many copies fit.
                case 11:
                    //PC CASE COOLER
                    temporaryBudget = currentBench.budgetLimit - opponent.buildPrice;

                    double best2CaseCoolersPrice = temporaryBudget;
                    // The GPU cooler's price is set aside only when the money left covers it.
                    if (opponent.GPUCooler && best2CaseCoolersPrice >= BotItems[10][0].currentPrice)
                    {
                        best2CaseCoolersPrice -= BotItems[10][0].currentPrice;
                    }
                    bool correctCaseCoolers = false;
                    // With no case cooler allowed, or too little for the cheapest one, the step
                    // adds nothing. Otherwise temporary becomes a copy count capped at
                    // MaxCaseCoolers, computed from limitPrice[11], which the GPU-cooler step
                    // overwrites when it ran earlier, and the list is sorted by descending count.
                    if (opponent.MaxCaseCoolers > 0 && best2CaseCoolersPrice >= BotItems[stepId][0].currentPrice)
                    {
                        PCBuildActions_Get_HowManyCanFit(BotItems, 11, opponent.MaxCaseCoolers);
                        PCBuildActions_SortBy_Temporary(BotItems, 11, false);
                    }
                    else
                    {
                        correctCaseCoolers = true;
                    }


                    int caseCoolersSoFar = 0;
                    int tempIndex = 0;

                    // Lowers the count of the item at index 0 until count × price fits, re-sorting
                    // after each cut so index 0 holds the largest count. Example: count 3 at 30
                    // with 70 free gives 90 > 70, so it drops to 2; if that item stays first, 60
                    // fits and two coolers go in. A count of 0 always fits and adds none.
                    while (!correctCaseCoolers)
                    {
                        caseCoolersSoFar = (int)BotItems[stepId][tempIndex].temporary;
                        if (BotItems[stepId][tempIndex].currentPrice * caseCoolersSoFar > best2CaseCoolersPrice)
                        {
                            BotItems[stepId][tempIndex].temporary--;
                            PCBuildActions_SortBy_Temporary(BotItems, 11, false);
                        }
                        else
                        {
                            correctCaseCoolers = true;
                        }
                    }

                    // Copies fill slots 21, 22 and 23 in that order.
                    if (caseCoolersSoFar >= 1)
                        AddPartToOpponentPC(BotItems[stepId][tempIndex], opponent, 21);
                    if (caseCoolersSoFar >= 2)
                        AddPartToOpponentPC(BotItems[stepId][tempIndex], opponent, 22);
                    if (caseCoolersSoFar >= 3)
                        AddPartToOpponentPC(BotItems[stepId][tempIndex], opponent, 23);
                    break;
                // GPU cooler: only when allowed. The price-ascending scan takes the dearest cooler
                // within the money left, like the monitor scan, but adds nothing when even the
                // first is too dear.
                case 10:
                    //GPU COOLERS
                    temporaryBudget = currentBench.budgetLimit - opponent.buildPrice;
                    if (opponent.GPUCooler)
                    {
                        // limitPrice[11] is set to the money left; the case-cooler step uses it
                        // for its copy count when it runs later.
                        limitPrice[11] = (int)temporaryBudget;
                        for (int z = 0; z < BotItems[stepId].Count; z++)
                        {
                            if (BotItems[stepId][z].currentPrice > temporaryBudget)
                            {
                                if (z > 0)
                                    AddPartToOpponentPC(BotItems[stepId][z - 1], opponent, 20);
                                break;
                            }
                            else if (z == BotItems[stepId].Count - 1)
                            {
                                AddPartToOpponentPC(BotItems[stepId][z], opponent, 20);
                            }
                        }
                    }
                    break;
            }
            //Final overpay check - replace too expensive PSU with cheaper one
            if (opponent.PC[4] != null && opponent.buildPrice > currentBench.budgetLimit && opponent.PC[4].power - opponent.buildPower > 100)
            {
                // Runs after every step. When over budget with more than 100 W to spare, this
                // picks from the shared AvailableItems PSUs the one with the lowest power still
                // above the draw; with a 750 W unit, a 420 W draw and 450, 550 and 650 W units on
                // offer, it ends on 450 W.
                Item bestPer_PSU = opponent.PC[4];
                for (int j = 0; j < AllItems.instance.AvailableItems[4].Count; j++)
                {
                    if (AllItems.instance.AvailableItems[4][j].power < bestPer_PSU.power && AllItems.instance.AvailableItems[4][j].power > opponent.buildPower)
                    {
                        bestPer_PSU = AllItems.instance.AvailableItems[4][j];
                    }
                }
                if (bestPer_PSU != opponent.PC[4])
                {
                    // The slot is emptied before adding, and buildPrice is then recomputed from
                    // boughtPrice, because AddPartToOpponentPC only ever adds to the running
                    // total.
                    opponent.PC[4] = null;
                    AddPartToOpponentPC(bestPer_PSU, opponent, 4);
                    opponent.buildPrice = RefreshBuildPrice(opponent.PC);
                }

            }

            //CHECK IF we dont use overpowered PSU
            if (opponent.PC[4] != null && opponent.buildPower > opponent.PC[4].power)
            {
                // When the draw exceeds the PSU, extra GPUs are removed from the fourth down to
                // the second, each only while the draw is still too high; the GPU in slot 0 is
                // never removed here.
                if (opponent.PC[27] != null && opponent.PC[27].type != -1)
                {
                    Debug.LogError("Removed 4th GPU because of PSU limitations");
                    RemovePartFromOpponentPC(opponent, 27);
                }
                if (opponent.buildPower > opponent.PC[4].power)
                {
                    if (opponent.PC[26] != null && opponent.PC[26].type != -1)
                    {
                        Debug.LogError("Removed 3rd GPU because of PSU limitations");
                        RemovePartFromOpponentPC(opponent, 26);
                    }
                }
                if (opponent.buildPower > opponent.PC[4].power)
                {
                    if (opponent.PC[25] != null && opponent.PC[25].type != -1)
                    {
                        Debug.LogError("Removed 2nd GPU because of PSU limitations");
                        RemovePartFromOpponentPC(opponent, 25);
                    }
                }
            }
        }
    }




    #region HelpfulFunction
    /// <summary>
    /// Sums boughtPrice over filled slots; null and type -1 entries both count as empty. Example:
    /// parts bought at 300, 150 and 80 give 530.
    /// </summary>
    private double RefreshBuildPrice(Item[] PC)
    {
        double newPrice = 0;
        for (int i = 0; i < PC.Length; i++)
        {
            if (PC[i] != null && PC[i].type != -1)
            {
                newPrice += PC[i].boughtPrice;
            }
        }
        return newPrice;
    }

    /// <summary>
    /// Draw of the build: sums power over filled slots with slot 4, the PSU, left out, the same
    /// rule AddPartToOpponentPC follows.
    /// </summary>
    private double RefreshBuildPower(Item[] PC)
    {
        double newPower = 0;
        for (int i = 0; i < PC.Length; i++)
        {
            if (PC[i] != null && PC[i].type != -1 && i != 4)
            {
                newPower += PC[i].power;
            }
        }
        return newPower;
    }

    public void RefreshBotOCDifficulty(BenchmarkInfo tBench, Opponent bot)
    {
        // Maps difficulty 40 to 100 onto 0 to 100 with clamping: difficulty 70 gives 50, 100 gives
        // 100, and anything up to 40 gives 0.
        bot.OCDifficulty = (int)(Mathf.InverseLerp(40, 100, bot.difficulty) * 100);
        // Bots never overclock in these program types.
        if (tBench.programType == BenchmarkInfo.PROGRAM_TYPE.ECO
            || tBench.programType == BenchmarkInfo.PROGRAM_TYPE.FPS_DOLLAR
            || tBench.programType == BenchmarkInfo.PROGRAM_TYPE.FPS_W
            || tBench.programType == BenchmarkInfo.PROGRAM_TYPE.POTATO
            || tBench.programType == BenchmarkInfo.PROGRAM_TYPE.GUESS)
        {
            bot.OCDifficulty = 0;
        }
        if (bot.difficulty == 0)
        {
            bot.OCDifficulty = 0;
        }
    }
    #endregion


    /// <summary>
    /// Overclocks one slot by as large a share of its headroom as OCManager allows, starting at
    /// OCBackup percent and dropping 5 points per failed check. Empty slots are skipped, and only
    /// GPU, CPU and RAM slots get a nonzero amount.
    /// </summary>
    private void TryToOCPart(Item[] PC, int slotID, int OCBackup, Opponent bot)
    {
        int tempOC = 0;
        bool OCSuccess = false;

        if (bot.PC[slotID] != null && bot.PC[slotID].type != -1)
        {
            // OCDifficulty is restored from the backup for every part, because failed checks on
            // the previous part lowered it.
            bot.OCDifficulty = OCBackup;
            OCManager.Current_PC = PC;
            OCManager.Overclock(PC[slotID], bot.PC);
            switch (slotID)
            {
                case 0: case 25: case 26: case 27:
                    tempOC = (((GPU)bot.PC[slotID]).MaxClockSpeed - ((GPU)bot.PC[slotID]).ClockSpeed) * bot.OCDifficulty / 100;
                    break;
                case 5:
                    // CPU clocks are scaled by 1000 to integers before the difference: 3.2 and 3.8
                    // give 3200 and 3800, and 60% of the 600 gap is 360.
                    tempOC = ((int)(((CPU)bot.PC[slotID]).MaxClockSpeed * 1000) - (int)(((CPU)bot.PC[slotID]).ClockSpeed * 1000)) * bot.OCDifficulty / 100;
                    break;
                case 1: case 7: case 8: case 9: case 10: case 11:
                    tempOC = (((RAM)bot.PC[slotID]).MaxFrequency - ((RAM)bot.PC[slotID]).Frequency) * bot.OCDifficulty / 100;
                    break;
            }
            // The amount goes to OCManager and the success chance is computed before the first
            // check.
            OCManager.SetOCValue(tempOC);
            OCManager.CountOverclockChance();
            // The loop ends on success or when OCDifficulty reaches 1. Example: starting at 50,
            // failures try 45, 40 and so on down to 5; the next drop reaches 0, is raised to 1,
            // and the loop exits without checking that value.
            while (bot.OCDifficulty > 1)
            {
                OCSuccess = OCManager.CheckIfOverclockPossible();
                if (OCSuccess)
                {
                    OCManager.ConfirmOverclock();
                    break;
                }
                else
                {
                    bot.OCDifficulty -= 5;
                    if (bot.OCDifficulty <= 0)
                    {
                        bot.OCDifficulty = 1;
                    }
                    switch (slotID)
                    {
                        case 0: case 25: case 26: case 27:
                            tempOC = (((GPU)bot.PC[slotID]).MaxClockSpeed - ((GPU)bot.PC[slotID]).ClockSpeed) * bot.OCDifficulty / 100;
                            break;
                        case 5:
                            tempOC = ((int)(((CPU)bot.PC[slotID]).MaxClockSpeed * 1000) - (int)(((CPU)bot.PC[slotID]).ClockSpeed * 1000)) * bot.OCDifficulty / 100;
                            break;
                        case 1: case 7: case 8: case 9: case 10: case 11:
                            tempOC = (((RAM)bot.PC[slotID]).MaxFrequency - ((RAM)bot.PC[slotID]).Frequency) * bot.OCDifficulty / 100;
                            break;
                    }
                    OCManager.SetOCValue(tempOC);
                    OCManager.CountOverclockChance();
                }
            }

            // The draw is recomputed and handed back to OCManager after each part, so the next
            // part's attempt sees the current build.
            bot.buildPower = (int)RefreshBuildPower(bot.PC);
            OCManager.Current_PC = bot.PC;
            OCManager.Current_buildPower = bot.buildPower;
        }
    }

    /// <summary>
    /// Overclocks a finished bot and then fills its total and per-part scores. Each program-type
    /// branch below tries the same slot order: the CPU, the six RAM slots, then the four GPU slots.
    /// </summary>
    private void ManageBotOverclocking2(Opponent bot)
    {
        OCManager.Current_buildPower = bot.buildPower;
        OCManager.Current_PC = bot.PC;
        // Kept because TryToOCPart lowers OCDifficulty while retrying, and each part starts again
        // from this value.
        int OCBackup = bot.OCDifficulty;

        // Bots with OCDifficulty 0, and program types without a branch below, skip overclocking
        // but are still scored.
        if (bot.OCDifficulty > 0)
        {
            if (currentBench.programType == BenchmarkInfo.PROGRAM_TYPE.BALANCED)
            {
                TryToOCPart(bot.PC, 5, OCBackup, bot);
                TryToOCPart(bot.PC, 1, OCBackup, bot);
                TryToOCPart(bot.PC, 7, OCBackup, bot);
                TryToOCPart(bot.PC, 8, OCBackup, bot);
                TryToOCPart(bot.PC, 9, OCBackup, bot);
                TryToOCPart(bot.PC, 10, OCBackup, bot);
                TryToOCPart(bot.PC, 11, OCBackup, bot);
                TryToOCPart(bot.PC, 0, OCBackup, bot);
                TryToOCPart(bot.PC, 25, OCBackup, bot);
                TryToOCPart(bot.PC, 26, OCBackup, bot);
                TryToOCPart(bot.PC, 27, OCBackup, bot);
            }

            else if (currentBench.programType == BenchmarkInfo.PROGRAM_TYPE.BTC)
            {
                TryToOCPart(bot.PC, 5, OCBackup, bot);
                TryToOCPart(bot.PC, 1, OCBackup, bot);
                TryToOCPart(bot.PC, 7, OCBackup, bot);
                TryToOCPart(bot.PC, 8, OCBackup, bot);
                TryToOCPart(bot.PC, 9, OCBackup, bot);
                TryToOCPart(bot.PC, 10, OCBackup, bot);
                TryToOCPart(bot.PC, 11, OCBackup, bot);
                TryToOCPart(bot.PC, 0, OCBackup, bot);
                TryToOCPart(bot.PC, 25, OCBackup, bot);
                TryToOCPart(bot.PC, 26, OCBackup, bot);
                TryToOCPart(bot.PC, 27, OCBackup, bot);
            }
            else if (currentBench.programType == BenchmarkInfo.PROGRAM_TYPE.GAMES)
            {
                TryToOCPart(bot.PC, 5, OCBackup, bot);
                TryToOCPart(bot.PC, 1, OCBackup, bot);
                TryToOCPart(bot.PC, 7, OCBackup, bot);
                TryToOCPart(bot.PC, 8, OCBackup, bot);
                TryToOCPart(bot.PC, 9, OCBackup, bot);
                TryToOCPart(bot.PC, 10, OCBackup, bot);
                TryToOCPart(bot.PC, 11, OCBackup, bot);
                TryToOCPart(bot.PC, 0, OCBackup, bot);
                TryToOCPart(bot.PC, 25, OCBackup, bot);
                TryToOCPart(bot.PC, 26, OCBackup, bot);
                TryToOCPart(bot.PC, 27, OCBackup, bot);
            }
            else if (currentBench.programType == BenchmarkInfo.PROGRAM_TYPE.MATH
                || currentBench.programType == BenchmarkInfo.PROGRAM_TYPE.CPU_1_THREAD)
            {
                TryToOCPart(bot.PC, 5, OCBackup, bot);
                TryToOCPart(bot.PC, 1, OCBackup, bot);
                TryToOCPart(bot.PC, 7, OCBackup, bot);
                TryToOCPart(bot.PC, 8, OCBackup, bot);
                TryToOCPart(bot.PC, 9, OCBackup, bot);
                TryToOCPart(bot.PC, 10, OCBackup, bot);
                TryToOCPart(bot.PC, 11, OCBackup, bot);
                TryToOCPart(bot.PC, 0, OCBackup, bot);
                TryToOCPart(bot.PC, 25, OCBackup, bot);
                TryToOCPart(bot.PC, 26, OCBackup, bot);
                TryToOCPart(bot.PC, 27, OCBackup, bot);
            }
            else if (currentBench.programType == BenchmarkInfo.PROGRAM_TYPE._3D)
            {
                TryToOCPart(bot.PC, 5, OCBackup, bot);
                TryToOCPart(bot.PC, 1, OCBackup, bot);
                TryToOCPart(bot.PC, 7, OCBackup, bot);
                TryToOCPart(bot.PC, 8, OCBackup, bot);
                TryToOCPart(bot.PC, 9, OCBackup, bot);
                TryToOCPart(bot.PC, 10, OCBackup, bot);
                TryToOCPart(bot.PC, 11, OCBackup, bot);
                TryToOCPart(bot.PC, 0, OCBackup, bot);
                TryToOCPart(bot.PC, 25, OCBackup, bot);
                TryToOCPart(bot.PC, 26, OCBackup, bot);
                TryToOCPart(bot.PC, 27, OCBackup, bot);
            }
            else if (currentBench.programType == BenchmarkInfo.PROGRAM_TYPE.FPS_DOLLAR)
            {
                TryToOCPart(bot.PC, 5, OCBackup, bot);
                TryToOCPart(bot.PC, 1, OCBackup, bot);
                TryToOCPart(bot.PC, 7, OCBackup, bot);
                TryToOCPart(bot.PC, 8, OCBackup, bot);
                TryToOCPart(bot.PC, 9, OCBackup, bot);
                TryToOCPart(bot.PC, 10, OCBackup, bot);
                TryToOCPart(bot.PC, 11, OCBackup, bot);
                TryToOCPart(bot.PC, 0, OCBackup, bot);
                TryToOCPart(bot.PC, 25, OCBackup, bot);
                TryToOCPart(bot.PC, 26, OCBackup, bot);
                TryToOCPart(bot.PC, 27, OCBackup, bot);
            }
        }

        // Scoring runs after overclocking, so overclocked values count, and the draw is refreshed
        // from the final parts.
        bot.benchScore = BenchmarkPC(bot.PC);
        bot.buildPower = (int)RefreshBuildPower(bot.PC);
        // Per-part scores are stored for the GPU in slot 0, every RAM slot and the CPU; extra GPUs
        // and drives are not scored here.
        if (bot.PC[0] != null && bot.PC[0].type != -1)
            bot.PC[0].bench_perf = BenchmarkGPU((GPU)bot.PC[0]);
        if (bot.PC[1] != null && bot.PC[1].type != -1)
            bot.PC[1].bench_perf = BenchmarkRAM((RAM)bot.PC[1]);
        if (bot.PC[7] != null && bot.PC[7].type != -1)
            bot.PC[7].bench_perf = BenchmarkRAM((RAM)bot.PC[7]);
        if (bot.PC[8] != null && bot.PC[8].type != -1)
            bot.PC[8].bench_perf = BenchmarkRAM((RAM)bot.PC[8]);
        if (bot.PC[9] != null && bot.PC[9].type != -1)
            bot.PC[9].bench_perf = BenchmarkRAM((RAM)bot.PC[9]);
        if (bot.PC[10] != null && bot.PC[10].type != -1)
            bot.PC[10].bench_perf = BenchmarkRAM((RAM)bot.PC[10]);
        if (bot.PC[11] != null && bot.PC[11].type != -1)
            bot.PC[11].bench_perf = BenchmarkRAM((RAM)bot.PC[11]);
        if (bot.PC[5] != null && bot.PC[5].type != -1)
        {
            bot.PC[5].bench_perf = BenchmarkCPU((CPU)bot.PC[5]);
        }
    }

    /// <summary>
    /// Writes the first four debug text fields to PlayerPrefs under fixed keys; tempTxt needs at
    /// least four entries.
    /// </summary>
    public void Temp_SaveScoreToPlayerPrefs()
    {
        PlayerPrefs.SetString("tempTestText0", tempTxt[0].text);
        PlayerPrefs.SetString("tempTestText1", tempTxt[1].text);
        PlayerPrefs.SetString("tempTestText2", tempTxt[2].text);
        PlayerPrefs.SetString("tempTestText3", tempTxt[3].text);
    }

    #region Benchmarking formula
    /// <summary>
    /// Total score of a slot array for the current event: GPUs with falling weights, integrated
    /// graphics when no GPU is fitted, RAM sticks, the CPU and drives are summed, then reshaped by
    /// event type, or replaced by the mining estimate in BTC programs.
    /// </summary>
    public float BenchmarkPC(Item[] PC)
    {
        float result = 0;
        int buildPower = 0;
        float gpuPerf = 0;
        float ramPerf = 0;
        float cpuPerf = 0;

        // The draw counts only the first ItemsInSlots[0].Count slots, skips slot 4 and tests
        // entries for null only.
        for (int i = 0; i < AllItems.instance.ItemsInSlots[0].Count; i++)
        {
            if (PC[i] != null && i != 4)
            {
                buildPower += PC[i].power;
            }
        }
        // The GPU weights 1, 0.8, 0.55 and 0.38 match Get_MultiplePartPerformance, so the bots'
        // ranking of GPU copy counts agrees with the score; two GPUs scoring 1000 give 1800.
        if (PC[0] != null && PC[0].type != -1)
            gpuPerf += BenchmarkGPU((GPU)PC[0]);
        if (PC[25] != null && PC[25].type != -1)
            gpuPerf += BenchmarkGPU((GPU)PC[25]) * 0.8f;
        if (PC[26] != null && PC[26].type != -1)
            gpuPerf += BenchmarkGPU((GPU)PC[26]) * 0.55f;
        if (PC[27] != null && PC[27].type != -1)
            gpuPerf += BenchmarkGPU((GPU)PC[27]) * 0.38f;

        // Without a discrete GPU, the CPU's integrated graphics are scored instead. A bot without
        // a CPU (none fitted the budget) scores no graphics.
        if ((PC[0] == null || PC[0].type == -1) && PC[5] != null && PC[5].type != -1)
            gpuPerf += BenchmarkIGPU((CPU)PC[5]);

        // Each filled RAM slot adds its full score, with no falling weights.
        if (PC[1] != null && PC[1].type != -1)
            ramPerf += BenchmarkRAM((RAM)PC[1]);
        if (PC[7] != null && PC[7].type != -1)
            ramPerf += BenchmarkRAM((RAM)PC[7]);
        if (PC[8] != null && PC[8].type != -1)
            ramPerf += BenchmarkRAM((RAM)PC[8]);
        if (PC[9] != null && PC[9].type != -1)
            ramPerf += BenchmarkRAM((RAM)PC[9]);
        if (PC[10] != null && PC[10].type != -1)
            ramPerf += BenchmarkRAM((RAM)PC[10]);
        if (PC[11] != null && PC[11].type != -1)
            ramPerf += BenchmarkRAM((RAM)PC[11]);

        if (PC[5] != null && PC[5].type != -1)
            cpuPerf += BenchmarkCPU((CPU)PC[5]);

        // Drives are scored against the board in slot 2, which must be filled whenever a non-HDD
        // drive is present, since BenchmarkDATA reads its SATA value.
        float datagb = 0;
        if (PC[3] != null && PC[3].type != -1)
            datagb += BenchmarkDATA((DATA)PC[3], (MOBO)PC[2]);
        if (PC[13] != null && PC[13].type != -1)
            datagb += BenchmarkDATA((DATA)PC[13], (MOBO)PC[2]);
        if (PC[14] != null && PC[14].type != -1)
            datagb += BenchmarkDATA((DATA)PC[14], (MOBO)PC[2]);
        if (PC[15] != null && PC[15].type != -1)
            datagb += BenchmarkDATA((DATA)PC[15], (MOBO)PC[2]);
        if (PC[16] != null && PC[16].type != -1)
            datagb += BenchmarkDATA((DATA)PC[16], (MOBO)PC[2]);
        if (PC[17] != null && PC[17].type != -1)
            datagb += BenchmarkDATA((DATA)PC[17], (MOBO)PC[2]);

        // Example: GPU 2000, CPU 1500, RAM 800 and drives 400 sum to 4700.
        result = (gpuPerf) + (cpuPerf) + (ramPerf) + datagb;
        // POTATO inverts the sum so weaker builds score higher: 4700 becomes 345300.
        if (currentBench.type == EventInfo.EVENT_TYPE.B_POTATO)
        {
            result = 350000 - result;
        }

        // FPS_DOLLAR divides by the current price of the counted slots other than the PSU; 4700
        // over 940 gives 5.
        if (currentBench.type == EventInfo.EVENT_TYPE.B_FPS_DOLLAR)
        {
            double totalPrice = 0;
            for (int i = 0; i < AllItems.instance.ItemsInSlots[0].Count; i++)
            {
                if (PC[i] != null && i != 4)
                {
                    totalPrice += PC[i].currentPrice;
                }
            }
            result /= (float)totalPrice;
        }
        // FPS_W divides by the draw computed above; 4700 over 470 W gives 10.
        if (currentBench.type == EventInfo.EVENT_TYPE.B_FPS_W)
        {
            result /= buildPower;
        }

        // In BTC programs the result is replaced by the mining estimate, whatever the event type.
        if(currentBench.programType == BenchmarkInfo.PROGRAM_TYPE.BTC)
        {
            result = MineBitcoinAmmount(PC, buildPower);
        }

        return result;
    }
    #endregion

    #region Info sort and cut

    /// <summary>
    /// Orders Opponents by benchScore with an exchange sort. In the descending branch each outer
    /// pass moves the smallest score among positions 0 to i into i; in the ascending branch the
    /// smallest among i to the end moves into i.
    /// </summary>
    public void SortPlayersByScore(bool increasing)
    {
        if (!increasing)
        {
            for (int i = Opponents.Count - 1; i > 0; i--)
            {
                for (int z = i - 1; z >= 0; z--)
                {
                    if (Opponents[i].benchScore > Opponents[z].benchScore)
                    {
                        Opponent bufferOpponent = Opponents[i];
                        Opponents[i] = Opponents[z];
                        Opponents[z] = bufferOpponent;
                    }
                }
            }
        }
        else
        {
            for (int i = 0; i < Opponents.Count - 1; i++)
            {
                for (int z = i + 1; z < Opponents.Count; z++)
                {
                    if (Opponents[i].benchScore > Opponents[z].benchScore)
                    {
                        Opponent bufferOpponent = Opponents[i];
                        Opponents[i] = Opponents[z];
                        Opponents[z] = bufferOpponent;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Removes boards whose DIMMType differs; i is stepped back after each removal so the item
    /// shifted into place is not skipped.
    /// </summary>
    public void BotItemActions_Filter_MOBO_ByRAM(string DIMMType) {
        for (int i = 0; i < BotItems[2].Count; i++) {
            if (((MOBO)BotItems[2][i]).DIMMType != DIMMType) {
                BotItems[2].RemoveAt(i);
                i--;
            }
        }
    }

    /// <summary>
    /// Keeps only boards whose CPUSocket string equals the CPU's socket exactly, stepping i back
    /// after each removal.
    /// </summary>
    public void BotItemActions_Filter_MOBO_ByCPU(string CPUSocket) {
        for (int i = 0; i < BotItems[2].Count; i++) {
            if (((MOBO)BotItems[2][i]).CPUSocket != CPUSocket
                || (CPUSocket == "AM3" && ((MOBO)BotItems[2][i]).CPUSocket == "AM2+")
                || (CPUSocket == "AM2+" && ((MOBO)BotItems[2][i]).CPUSocket == "AM2")
                || (CPUSocket == "AM2" && ((MOBO)BotItems[2][i]).CPUSocket == "AM2+")
                || (CPUSocket == "AM3+" && ((MOBO)BotItems[2][i]).CPUSocket == "AM3")) {
                BotItems[2].RemoveAt(i);
                i--;
            }
        }
    }

    /// <summary>
    /// Removes RAM whose Type differs from the board's DIMM type.
    /// </summary>
    public void BotItemActions_Filter_RAM_ByMOBO(string DIMMType) {
        for (int i = 0; i < BotItems[1].Count; i++) {
            if (((RAM)BotItems[1][i]).Type != DIMMType) {
                BotItems[1].RemoveAt(i);
                i--;
            }
        }
    }

    /// <summary>
    /// Collects the distinct sockets of the given boards, then removes CPUs in BotItems[5] whose
    /// socket is not among them, logging the socket of each CPU kept.
    /// </summary>
    public void BotItemActions_Filter_CPU(List<Item> MOBOs) {
        List<string> tempSockets = new List<string>();
        for (int i = 0; i < MOBOs.Count; i++) {
            if (!tempSockets.Contains(((MOBO)MOBOs[i]).CPUSocket)) {
                tempSockets.Add(((MOBO)MOBOs[i]).CPUSocket);
            }
        }
        for (int i = 0; i < BotItems[5].Count; i++) {
            if (!tempSockets.Contains(((CPU)BotItems[5][i]).Socket)) {
                BotItems[5].RemoveAt(i);
                i--;
            } else {
                Debug.Log(((CPU)BotItems[5][i]).Socket);
            }
        }
    }

    /// <summary>
    /// Fills bench_perf on the player's parts: GPUs, RAM and drives by their formulas, the CPU by
    /// its own score plus integrated graphics when slot 0 is empty, then the same per-price or
    /// per-watt division and BTC zeroing as Get_Performance.
    /// </summary>
    private void GetPlayerScores()
    {
        for (int i = 0; i < AllItems.instance.PlayerPC.Length; i++)
        {
            // The | operator on bools gives the same result as || here; it only evaluates every
            // comparison.
            if (i == 0 | i == 25 | i == 26 | i == 27)
            {
                if (AllItems.instance.PlayerPC[i] != null && AllItems.instance.PlayerPC[i].type != -1)
                {
                    AllItems.instance.PlayerPC[i].bench_perf = BenchmarkGPU((GPU)AllItems.instance.PlayerPC[i]);
                }
            }
            if (i == 1 | i == 7 | i == 8 | i == 9 | i == 10 | i == 11)
            {
                if (AllItems.instance.PlayerPC[i] != null && AllItems.instance.PlayerPC[i].type != -1)
                {
                    AllItems.instance.PlayerPC[i].bench_perf = BenchmarkRAM((RAM)AllItems.instance.PlayerPC[i]);
                }
            }
            // Drives are scored against bestTempMOBO, not against the player's own board in slot
            // 2.
            if (i == 3 | i == 13 | i == 14 | i == 15 | i == 16 | i == 17)
            {
                if (AllItems.instance.PlayerPC[i] != null && AllItems.instance.PlayerPC[i].type != -1)
                {
                    AllItems.instance.PlayerPC[i].bench_perf = BenchmarkDATA((DATA)AllItems.instance.PlayerPC[i], (MOBO)bestTempMOBO);
                }
            }
            if (i == 5)
            {
                AllItems.instance.PlayerPC[i].bench_perf = 0;
                if (AllItems.instance.PlayerPC[0] == null || AllItems.instance.PlayerPC[0].type == -1)
                {
                    AllItems.instance.PlayerPC[5].bench_perf += BenchmarkIGPU((CPU)AllItems.instance.PlayerPC[i]);
                }
                if (AllItems.instance.PlayerPC[i] != null && AllItems.instance.PlayerPC[i].type != -1)
                {
                    AllItems.instance.PlayerPC[i].bench_perf += BenchmarkCPU((CPU)AllItems.instance.PlayerPC[i]);
                }
            }
            // Per-part efficiency uses each part's own price or power, rounded to two decimals: a
            // score of 1234 over a price of 300 gives 4.11.
            if (AllItems.instance.PlayerPC[i] != null && AllItems.instance.PlayerPC[i].type != -1 && (currentBench.type == EventInfo.EVENT_TYPE.B_FPS_DOLLAR))
            {
                AllItems.instance.PlayerPC[i].bench_perf /= (float)AllItems.instance.PlayerPC[i].currentPrice;
                AllItems.instance.PlayerPC[i].bench_perf = Mathf.Round(AllItems.instance.PlayerPC[i].bench_perf * 100f) / 100f;
            }
            if (AllItems.instance.PlayerPC[i] != null && AllItems.instance.PlayerPC[i].type != -1 && (currentBench.type == EventInfo.EVENT_TYPE.B_FPS_W))
            {
                AllItems.instance.PlayerPC[i].bench_perf /= AllItems.instance.PlayerPC[i].power;
                AllItems.instance.PlayerPC[i].bench_perf = Mathf.Round(AllItems.instance.PlayerPC[i].bench_perf * 100f) / 100f;
            }
            // In mining programs every player part scores 0.
            if (AllItems.instance.PlayerPC[i] != null && AllItems.instance.PlayerPC[i].type != -1 && (currentBench.programType == BenchmarkInfo.PROGRAM_TYPE.BTC))
            {
                AllItems.instance.PlayerPC[i].bench_perf = 0;
            }
        }
    }
    /// <summary>
    /// Stores each item's score for its category in bench_perf. Passing -1 reads category 5 but
    /// scores integrated graphics instead of the CPU; categories other than 0, 1, 3 and 5 get no
    /// base score here.
    /// </summary>
    private void PCBuildActions_Get_Performance(List<List<Item>> Items, int type1)
    {
        int type = type1;
        if(type == -1)
        {
            type = 5;
        }

        for (int J = 0; J < Items[type].Count; J++)
        {
            if (type == 0)
            {
                //GPU
                Items[type][J].bench_perf = BenchmarkGPU((GPU)Items[type][J]);
            }
            if (type == 1)
            {
                //RAM
                Items[type][J].bench_perf = BenchmarkRAM((RAM)Items[type][J]);
            }
            if (type == 3)
            {
                //DATA
                Items[type][J].bench_perf = BenchmarkDATA((DATA)Items[type][J], (MOBO)bestTempMOBO);
            }
            if (type == 5)
            {
                //CPU
                if(type1 == 5)
                {
                    Items[type][J].bench_perf = BenchmarkCPU((CPU)Items[type][J]);
                }
                else
                {
                    Items[type][J].bench_perf = BenchmarkIGPU((CPU)Items[type][J]);
                }
            }
            // FPS_DOLLAR and FPS_W turn the score into score per price or per watt, rounded to two
            // decimals, so later ascending sorts rank by efficiency.
            if (currentBench.type == EventInfo.EVENT_TYPE.B_FPS_DOLLAR)
            {
                Items[type][J].bench_perf /= (float)Items[type][J].currentPrice;
                Items[type][J].bench_perf = Mathf.Round(Items[type][J].bench_perf * 100f) / 100f;
            }
            if (currentBench.type == EventInfo.EVENT_TYPE.B_FPS_W)
            {
                Items[type][J].bench_perf /= Items[type][J].power;
                Items[type][J].bench_perf = Mathf.Round(Items[type][J].bench_perf * 100f) / 100f;
            }
            // Mining programs zero every score, so performance sorts that follow make no swaps and
            // leave those lists in their previous order.
            if (currentBench.programType == BenchmarkInfo.PROGRAM_TYPE.BTC)
            {
                Items[type][J].bench_perf = 0;
            }
        }
    }

    /// <summary>
    /// Sets every copy count to 1.
    /// </summary>
    private void PCBuildActions_Get_ResetTemporary(List<List<Item>> Items, int type)
    {
        for (int J = 0; J < Items[type].Count; J++)
        {
            Items[type][J].temporary = 1;
        }
    }

    /// <summary>
    /// Copy count: how many times the part's price fits in limitPrice[type], floored and capped at
    /// maxValue. Example: a limit of 1000 gives 3 for a 300 part, and 4, capped from 10, for a 100
    /// part when maxValue is 4.
    /// </summary>
    private void PCBuildActions_Get_HowManyCanFit(List<List<Item>> Items, int type, int maxValue)
    {
        for (int J = 0; J < Items[type].Count; J++)
        {
            Items[type][J].temporary = limitPrice[type] / Items[type][J].currentPrice;
            if (Items[type][J].temporary > maxValue)
            {
                Items[type][J].temporary = maxValue;
            }
            else
            {
                Items[type][J].temporary = (int)Items[type][J].temporary;
            }
        }
    }

    /// <summary>
    /// Turns each copy count, truncated first, into count × power.
    /// </summary>
    private void PCBuildActions_Get_MultiplePower(List<List<Item>> Items, int type)
    {
        int howManyCanFit = 0;
        for (int J = 0; J < Items[type].Count; J++)
        {
            howManyCanFit = (int)Items[type][J].temporary;
            Items[type][J].temporary = howManyCanFit * Items[type][J].power;
        }
    }

    /// <summary>
    /// Turns each copy count, truncated first, into count × current price.
    /// </summary>
    private void PCBuildActions_Get_MultiplePrice(List<List<Item>> Items, int type)
    {
        int howManyCanFit = 0;
        for (int J = 0; J < Items[type].Count; J++)
        {
            howManyCanFit = (int)Items[type][J].temporary;
            Items[type][J].temporary = howManyCanFit * Items[type][J].currentPrice;
        }
    }

    /// <summary>
    /// Turns copy counts into a combined score. GPUs add 1, 0.8, 0.55 and 0.38 of the single score
    /// for the first to fourth copy and truncate, so 1000 with 3 copies gives 2350; RAM and drives
    /// scale linearly. A count of 0 gives 0, and other categories are left as they are.
    /// </summary>
    private void PCBuildActions_Get_MultiplePartPerformance(List<List<Item>> Items, int type)
    {
        int howManyCanFit = 0;
        for (int J = 0; J < Items[type].Count; J++)
        {
            switch (type)
            {
                case 0:
                    howManyCanFit = (int)Items[type][J].temporary;
                    if (howManyCanFit >= 1)
                        Items[type][J].temporary = Items[type][J].bench_perf;
                    if (howManyCanFit >= 2)
                        Items[type][J].temporary += Items[type][J].bench_perf * 0.8f;
                    if (howManyCanFit >= 3)
                        Items[type][J].temporary += Items[type][J].bench_perf * 0.55f;
                    if (howManyCanFit >= 4)
                        Items[type][J].temporary += Items[type][J].bench_perf * 0.38f;
                    Items[type][J].temporary = (int)Items[type][J].temporary;
                    break;
                case 1:
                    howManyCanFit = (int)Items[type][J].temporary;
                    Items[type][J].temporary = howManyCanFit * Items[type][J].bench_perf;
                    break;
                case 3:
                    howManyCanFit = (int)Items[type][J].temporary;
                    Items[type][J].temporary = howManyCanFit * Items[type][J].bench_perf;
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Efficiency variant: GPUs get score per price, rounded to two decimals, and a multi-count of
    /// 1. RAM and drives add copies, up to six, while another copy would raise score per price,
    /// then store the count in bench_multiPerf and the rounded ratio in temporary.
    /// </summary>
    private void PCBuildActions_Get_MultiplePartPerformance_FPSperDollar(List<List<Item>> Items, int type)
    {
        int howManyCanFit = 0;
        float lastPerf = 0;
        float currentPerf = 0;
        float currentPrice = 0;
        for (int J = 0; J < Items[type].Count; J++)
        {
            howManyCanFit = 0;
            lastPerf = 0;
            currentPrice = 0;
            switch (type)
            {
                case 0:
                    //GPU
                    Items[type][J].temporary = Items[type][J].bench_perf / Items[type][J].currentPrice;
                    Items[type][J].temporary = Mathf.Round((float)Items[type][J].temporary * 100f) / 100f;
                    Items[type][J].bench_multiPerf = 1;
                    break;
                case 1:
                    //RAM
                    for (int z = 1; z < 7; z++)
                    {
                        currentPerf = Items[type][J].bench_perf;

                        if (z == 1)
                        {
                            lastPerf += currentPerf;
                            currentPrice += (float)Items[type][J].currentPrice;
                            howManyCanFit++;
                        }
                        else if ((lastPerf + currentPerf) / (currentPrice + Items[type][J].currentPrice) > lastPerf / currentPrice)
                        {
                            lastPerf += currentPerf;
                            currentPrice += (float)Items[type][J].currentPrice;
                            howManyCanFit++;
                        }
                        else
                        {
                            break;
                        }
                    }
                    Items[type][J].bench_multiPerf = howManyCanFit;
                    Items[type][J].temporary = lastPerf / currentPrice;
                    Items[type][J].temporary = Mathf.Round((float)Items[type][J].temporary * 100f) / 100f;
                    break;
                case 3:
                    //HDD
                    for (int z = 1; z < 7; z++)
                    {
                        currentPerf = Items[type][J].bench_perf;

                        if (z == 1)
                        {
                            lastPerf += currentPerf;
                            currentPrice += (float)Items[type][J].currentPrice;
                            howManyCanFit++;
                        }
                        else if ((lastPerf + currentPerf) / (currentPrice + Items[type][J].currentPrice) > lastPerf / currentPrice)
                        {
                            lastPerf += currentPerf;
                            currentPrice += (float)Items[type][J].currentPrice;
                            howManyCanFit++;
                        }
                        else
                        {
                            break;
                        }
                    }
                    Items[type][J].bench_multiPerf = howManyCanFit;
                    Items[type][J].temporary = lastPerf / currentPrice;
                    Items[type][J].temporary = Mathf.Round((float)Items[type][J].temporary * 100f) / 100f;
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// Copies bench_multiPerf into temporary as the copy count.
    /// </summary>
    private void PCBuildActions_Get_HowManyCanFit_FPSperDollar(List<List<Item>> Items, int type)
    {
        for (int J = 0; J < Items[type].Count; J++)
        {
            Items[type][J].temporary = Items[type][J].bench_multiPerf;
        }
    }

    /// <summary>
    /// Exchange sort on temporary, ascending when increasing is true. Items with equal keys can
    /// change relative order: values 2, 2, 1 end as 1, 2, 2 with the two 2s swapped.
    /// </summary>
    private void PCBuildActions_SortBy_Temporary(List<List<Item>> Items, int type, bool increasing)
    {
        for (int I = 0; I < Items[type].Count - 1; I++)
        {
            for (int J = I + 1; J < Items[type].Count; J++)
            {
                if (increasing)
                {
                    if (Items[type][I].temporary > Items[type][J].temporary)
                    {
                        Item bufferItem = Items[type][I];
                        Items[type][I] = Items[type][J];
                        Items[type][J] = bufferItem;
                    }
                }
                else
                {
                    if (Items[type][I].temporary < Items[type][J].temporary)
                    {
                        Item bufferItem = Items[type][I];
                        Items[type][I] = Items[type][J];
                        Items[type][J] = bufferItem;
                    }
                }
            }
        }
    }

    /// <summary>
    /// The same exchange sort on currentPrice.
    /// </summary>
    private void PCBuildActions_SortBy_CurrentPrice(List<List<Item>> Items, int type, bool increasing)
    {
        for (int I = 0; I < Items[type].Count - 1; I++)
        {
            for (int J = I + 1; J < Items[type].Count; J++)
            {
                if (increasing)
                {
                    if (Items[type][I].currentPrice > Items[type][J].currentPrice)
                    {
                        Item bufferItem = Items[type][I];
                        Items[type][I] = Items[type][J];
                        Items[type][J] = bufferItem;
                    }
                }
                else
                {
                    if (Items[type][I].currentPrice < Items[type][J].currentPrice)
                    {
                        Item bufferItem = Items[type][I];
                        Items[type][I] = Items[type][J];
                        Items[type][J] = bufferItem;
                    }
                }
            }
        }
    }

    /// <summary>
    /// The same exchange sort on power.
    /// </summary>
    private void PCBuildActions_SortBy_Power(List<List<Item>> Items, int type, bool increasing)
    {
        for (int I = 0; I < Items[type].Count - 1; I++)
        {
            for (int J = I + 1; J < Items[type].Count; J++)
            {
                if (increasing)
                {
                    if (Items[type][I].power > Items[type][J].power)
                    {
                        Item bufferItem = Items[type][I];
                        Items[type][I] = Items[type][J];
                        Items[type][J] = bufferItem;
                    }
                }
                else
                {
                    if (Items[type][I].power < Items[type][J].power)
                    {
                        Item bufferItem = Items[type][I];
                        Items[type][I] = Items[type][J];
                        Items[type][J] = bufferItem;
                    }
                }
            }
        }
    }

    /// <summary>
    /// The same exchange sort on bench_perf.
    /// </summary>
    private void PCBuildActions_SortBy_Performance(List<List<Item>> Items, int type, bool increasing)
    {
        for (int I = 0; I < Items[type].Count - 1; I++)
        {
            for (int J = I + 1; J < Items[type].Count; J++)
            {
                if (increasing)
                {
                    if (Items[type][I].bench_perf > Items[type][J].bench_perf)
                    {
                        Item bufferItem = Items[type][I];
                        Items[type][I] = Items[type][J];
                        Items[type][J] = bufferItem;
                    }
                }
                else
                {
                    if (Items[type][I].bench_perf < Items[type][J].bench_perf)
                    {
                        Item bufferItem = Items[type][I];
                        Items[type][I] = Items[type][J];
                        Items[type][J] = bufferItem;
                    }
                }
            }
        }
    }

    /// <summary>
    /// On an ascending list, the increasing mode removes everything from the first item whose
    /// temporary exceeds limit.
    /// </summary>
    private void PCBuildActions_CutBy_Temporary(List<List<Item>> Items, int type, double limit, bool increasing)
    {
        if (increasing)
        {
            for (int I = 0; I < Items[type].Count; I++)
            {
                if (Items[type].Count > 0 && Items[type][I].temporary > limit)
                {
                    Items[type].RemoveRange(I, (Items[type].Count - I));
                    break;
                }
            }

        }
        else
        {
            for (int I = 0; I < Items[type].Count; I++)
            {
                if (Items[type].Count > 0 && Items[type][I].temporary < limit)
                {
                    Items[type].RemoveRange(0, I - 1);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// On an ascending list, the increasing mode removes everything from the first item whose score
    /// exceeds limit.
    /// </summary>
    private void PCBuildActions_CutBy_Performance(List<List<Item>> Items, int type, double limit, bool increasing)
    {
        if (increasing)
        {
            for (int I = 0; I < Items[type].Count; I++)
            {
                if (Items[type].Count > 0 && Items[type][I].bench_perf > limit)
                {
                    Items[type].RemoveRange(I, (Items[type].Count - I));
                    break;
                }
            }

        }
        else
        {
            for (int I = 0; I < Items[type].Count; I++)
            {
                if (Items[type].Count > 0 && Items[type][I].bench_perf < limit)
                {
                    Items[type].RemoveRange(0, I - 1);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Ascending mode drops the tail from the first price above limit. Descending mode drops the
    /// head up to the first price at or below limit, so 300, 200, 100 with a limit of 150 become
    /// 100. If no item meets the condition, nothing is removed.
    /// </summary>
    private void PCBuildActions_CutBy_CurrentPrice(List<List<Item>> Items, int type, double limit, bool increasing)
    {
        if (increasing)
        {
            for (int I = 0; I < Items[type].Count; I++)
            {
                if (Items[type].Count > 0 && Items[type][I].currentPrice > limit)
                {
                    Items[type].RemoveRange(I, (Items[type].Count - I));
                    break;
                }
            }

        }
        else
        {
            for (int I = 0; I < Items[type].Count; I++)
            {
                if (Items[type].Count > 0 && Items[type][I].currentPrice <= limit)
                {
                    Items[type].RemoveRange(0, I);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Only acts while Lock is set, taking out parts marked Locked that are not Unlockable.
    /// </summary>
    private void PCBuildActions_Remove_AdvancedLock(List<List<Item>> Items)
    {
        if (AllItems.instance.Lock)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                for (int z = 0; z < Items[i].Count; z++)
                {
                    if (Items[i].Count > 0 && Items[i][z].Locked && !Items[i][z].Unlockable)
                    {
                        Items[i].RemoveAt(z);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Keeps only parts whose lowercased name starts with the sponsor's prefix; if none match, the
    /// category ends empty.
    /// </summary>
    private void PCBuildActions_CutBy_Sponsor(List<List<Item>> Items, int type, BenchmarkInfo.SPONSOR comp)
    {
        if (type == 0 && comp == BenchmarkInfo.SPONSOR.RMD)//RMD GPU sometimes have AI or ADEON prefix
        {
            for (int i = 0; i < Items[type].Count; i++)
            {
                if (!Items[type][i].name.ToLower().StartsWith("rmd") && !Items[type][i].name.ToLower().StartsWith("ai") && !Items[type][i].name.ToLower().StartsWith("adeon"))
                {
                    Items[type].RemoveAt(i);
                    i--;
                }
            }
        }
        else
        {
            // The lowercased enum value name is the prefix, so sponsor values must be spelled like
            // the start of part names.
            string prefix = comp.ToString().ToLower();
            for (int i = 0; i < Items[type].Count; i++)
            {
                if (!Items[type][i].name.ToLower().StartsWith(prefix))
                {
                    Items[type].RemoveAt(i);
                    i--;
                }
            }
        }
    }

    #endregion


    /// <summary>
    /// Installs a clone of the part, so overclocking or scoring the bot's part leaves BotItems
    /// untouched. buildPrice always grows by the price, and buildPower by the power except in slot
    /// 4. Overwriting a filled slot does not take the old part off the totals.
    /// </summary>
    private void AddPartToOpponentPC(Item part, Opponent opponent, int slotID)
    {
        if (part != null && opponent != null && opponent.PC.Length > slotID)
        {
            opponent.PC[slotID] = Instantiate(part);
            opponent.buildPrice += part.currentPrice;
            if (slotID != 4)
                opponent.buildPower += part.power;
        }
        else
        {
            Debug.LogError("Trying to add item failed!");
        }
    }

    /// <summary>
    /// Undoes AddPartToOpponentPC for one slot: the price and, outside slot 4, the power are
    /// subtracted before the slot is emptied.
    /// </summary>
    private void RemovePartFromOpponentPC(Opponent opponent, int slotID)
    {
        if (opponent.PC[slotID] != null && opponent != null && opponent.PC.Length > slotID)
        {
            opponent.buildPrice -= opponent.PC[slotID].currentPrice;
            if (slotID != 4)
                opponent.buildPower -= opponent.PC[slotID].power;
            opponent.PC[slotID] = null;
        }
        else
        {
            Debug.LogError("Trying to add item failed!");
        }
    }

    /// <summary>
    /// Debug listing of one category under tempcontent[contentID]: one row per item with index,
    /// price, score, temporary, name and power; motherboards show DIMM type, PCIx, socket and DIMMs
    /// in place of some fields, so the row prefab needs at least eight children for them.
    /// </summary>
    public void Temp_SpawnItemTable(List<List<Item>> Items, int type, int contentID)
    {
        // Clearing only drops references; rows spawned earlier stay in the scene and are no longer
        // reached by Temp_DeleteAllTable.
        Slots.Clear();
        for (int i = 0; i < Items[type].Count; i++)
        {
            Slots.Add(Instantiate(tempGO, tempcontent[contentID].transform));
            Slots[i].transform.GetChild(0).GetComponent<ItemFrame>().item = Items[type][i];
            Slots[i].transform.GetChild(0).GetComponent<ItemFrame>().Recheck();
            Slots[i].transform.GetChild(1).GetComponent<Text>().text = i.ToString();
            Slots[i].transform.GetChild(2).GetComponent<Text>().text = Items[type][i].currentPrice.ToString() + " $";
            Slots[i].transform.GetChild(3).GetComponent<Text>().text = Items[type][i].bench_perf.ToString();
            if (type == 2)
                Slots[i].transform.GetChild(3).GetComponent<Text>().text = ((MOBO)Items[type][i]).DIMMType.ToString();
            Slots[i].transform.GetChild(4).GetComponent<Text>().text = Items[type][i].temporary.ToString();
            if (type == 2)
                Slots[i].transform.GetChild(4).GetComponent<Text>().text = ((MOBO)Items[type][i]).PCIx.ToString();
            Slots[i].transform.GetChild(5).GetComponent<Text>().text = Items[type][i].name;
            Slots[i].transform.GetChild(6).GetComponent<Text>().text = Items[type][i].power + " W";
            if (type == 2)
                Slots[i].transform.GetChild(6).GetComponent<Text>().text = ((MOBO)Items[type][i]).CPUSocket.ToString();
            if (type == 2)
                Slots[i].transform.GetChild(7).GetComponent<Text>().text = ((MOBO)Items[type][i]).DIMMs.ToString();
        }
    }

    /// <summary>
    /// Debug listing of one slot array; listI indexes Slots separately, so skipped empty slots
    /// leave no gaps, while child 1 shows the slot number.
    /// </summary>
    public void Temp_SpawnPCTable(Item[] PC, int contentID)
    {
        Slots.Clear();
        int listI = 0;
        for (int i = 0; i < PC.Length; i++)
        {
            if (PC[i] != null)
            {
                Slots.Add(Instantiate(tempGO, tempcontent[contentID].transform));
                Slots[listI].transform.GetChild(0).GetComponent<ItemFrame>().item = PC[i];
                Slots[listI].transform.GetChild(0).GetComponent<ItemFrame>().Recheck();
                Slots[listI].transform.GetChild(1).GetComponent<Text>().text = i.ToString();
                Slots[listI].transform.GetChild(2).GetComponent<Text>().text = PC[i].currentPrice.ToString() + " $";
                Slots[listI].transform.GetChild(3).GetComponent<Text>().text = PC[i].bench_perf.ToString();
                if (i == 2) //MOBO
                    Slots[listI].transform.GetChild(3).GetComponent<Text>().text = ((MOBO)PC[i]).DIMMType.ToString();
                Slots[listI].transform.GetChild(4).GetComponent<Text>().text = PC[i].temporary.ToString();
                Slots[listI].transform.GetChild(5).GetComponent<Text>().text = PC[i].name;
                Slots[listI].transform.GetChild(6).GetComponent<Text>().text = PC[i].power + " W";
                if (i == 2) //MOBO
                    Slots[listI].transform.GetChild(6).GetComponent<Text>().text = ((MOBO)PC[i]).CPUSocket.ToString();
                listI++;
            }
        }
    }

    /// <summary>
    /// Destroys the tracked rows but keeps their references in Slots until the next spawn clears
    /// them.
    /// </summary>
    public void Temp_DeleteAllTable()
    {
        for (int i = 0; i < Slots.Count; i++)
        {
            Destroy(Slots[i]);
        }
    }

    #region Benchmarking Part
    /// <summary>
    /// Scores a GPU: clock × 4 and shaders × 3 get architecture multipliers, bandwidth × 11 gets
    /// multipliers for VRAM size and memory type, the sum is halved and a program-type multiplier
    /// applied, with truncation after each step. Example with an unlisted architecture, clock 600,
    /// 400 shaders, bandwidth 50, VRAM 1024 and DDR3 in a BALANCED program: 2400 + 1200 + 687 =
    /// 4287, halved to 2143.
    /// </summary>
    private int BenchmarkGPU(GPU gpu)
    {
        int result = 0;

        int archBench = gpu.ClockSpeed * 4;
        int archBench2 = gpu.ShaderCores * 3;
        switch (gpu.Architecture)
        {
            //Very poor OCL support - Around 20% of actual performance
            case "TeraScale1":
                archBench2 = archBench2;
                break;
            case "Tesla":
                archBench2 = (int)(archBench2 * 4.4);
                archBench = (int)(archBench * 1.3);
                break;
            case "TeslaV2":
                archBench2 = (int)(archBench2 * 1.3);
                archBench = (int)(archBench * 1.15);
                break;

            //Poor OCL support - Around 35% of actual performance
            case "TeraScale2":
                archBench2 = (int)(archBench2 * 1.11);
                archBench = (int)(archBench * 1.15);
                break;

            //Good OCL support - Around 65% of actual performance
            case "Fermi":
                archBench2 = (int)(archBench2 * 4.4);
                archBench = (int)(archBench * 1.3);
                break;
            case "TeraScale3":
                archBench2 = (int)(archBench2 * 1.19);
                archBench = (int)(archBench * 1.2);
                break;
            case "GCN1stGen":
                archBench2 = (int)(archBench2 * 1.24);
                archBench = (int)(archBench * 1.3);
                break;
            case "GCN2ndGen":
                archBench2 = (int)(archBench2 * 1.28);
                archBench = (int)(archBench * 1.33);
                break;

            //Very good OCL support - Around 80% of actual performance
            case "Kepler":
                archBench2 = (int)(archBench2 * 2.3);
                archBench = (int)(archBench * 1.36);
                break;
            case "GCN3rdGen":
                archBench2 = (int)(archBench2 * 1.3);
                archBench = (int)(archBench * 1.36);
                break;
            case "GCN4thGen":
                archBench2 = (int)(archBench2 * 1.3);
                archBench = (int)(archBench * 1.4);
                break;

            //Incredible OCL support - Around 95% of actual performance
            case "Maxwell":
                archBench2 *= 2;
                archBench = (int)(archBench * 1.8);
                break;
            case "Pascal":
                archBench2 *= 3;
                archBench = (int)(archBench * 1.8);
                break;
            case "GCN5thGen":
                archBench2 = (int)(archBench2 * 2.55);
                archBench = (int)(archBench * 1.8);
                break;

            //RTX - Around 98 percent of actual performance
            case "Volta":
                archBench2 = (int)(archBench2 * 3.2);
                archBench = (int)(archBench * 1.9);
                break;
            case "Turing":
                archBench2 = (int)(archBench2 * 3.15);
                archBench = (int)(archBench * 1.9);
                break;
        }
        result += archBench;
        result += archBench2;

        int memBench = gpu.Bandwidth * 11;
        // VRAM values outside the list log an error and leave memBench unscaled; unlisted memory
        // types below do the same.
        switch (gpu.VRAM)
        {
            case 512:
                memBench = memBench;
                break;
            case 768:
                memBench = (int)(memBench * 1.13);
                break;
            case 896:
                memBench = (int)(memBench * 1.15);
                break;
            case 1024:
                memBench = (int)(memBench * 1.25);
                break;
            case 1536:
                memBench = (int)(memBench * 1.3);
                break;
            case 1792:
                memBench = (int)(memBench * 1.33);
                break;
            case 2048:
                memBench = (int)(memBench * 1.38);
                break;
            case 2560:
                memBench = (int)(memBench * 1.4);
                break;
            case 3072:
                memBench = (int)(memBench * 1.42);
                break;
            case 4096:
                memBench = (int)(memBench * 1.46);
                break;
            case 5120:
                memBench = (int)(memBench * 1.49);
                break;
            case 6144:
                memBench = (int)(memBench * 1.52);
                break;
            case 8192:
                memBench = (int)(memBench * 1.58);
                break;
            case 11264:
                memBench = (int)(memBench * 1.62);
                break;
            case 12288:
                memBench = (int)(memBench * 1.65);
                break;
            case 16384:
                memBench = (int)(memBench * 1.71);
                break;
            case 24576:
                memBench = (int)(memBench * 1.87);
                break;
            case 32768:
                memBench *= 2;
                break;
            default:
                Debug.LogError("Unspecified GPU VRAM!!! " + gpu.VRAM);
                break;
        }
        switch (gpu.MemoryType)
        {
            case "DDR3":
                memBench = memBench;
                break;
            case "DDR2":
                memBench = (int)(memBench * 1.1);
                break;
            case "GDDR2":
                memBench = (int)(memBench * 1.25);
                break;
            case "GDDR3":
                memBench = (int)(memBench * 1.5);
                break;
            case "GDDR5":
                memBench = (int)(memBench * 1.8);
                break;
            case "GDDR5X":
                memBench = (int)(memBench * 2.2);
                break;
            case "HBM":
                memBench = (int)(memBench * 2.4);
                break;
            case "HBM2":
                memBench = (int)(memBench * 2.55);
                break;
            case "GDDR6":
                memBench = (int)(memBench * 2.3);
                break;
            default:
                Debug.LogError("Unspecified GPU Memory Type!!!");
                break;
        }
        result += memBench;

        result /= 2;

        // Program types without a case here, such as FPS_DOLLAR, leave the score unchanged;
        // CPU_1_THREAD divides it by 6.
        switch (currentBench.programType)
        {
            case BenchmarkInfo.PROGRAM_TYPE.BALANCED:
                break;
            case BenchmarkInfo.PROGRAM_TYPE.BTC:
                result = (int)(result * 1.75f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE.GAMES:
                result = (int)(result * 1.35f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE.MATH:
                result = (int)(result * 0.3f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE._3D:
                result = (int)(result * 1.35f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE.CPU_1_THREAD:
                result /= 6;
                break;
        }

        return result;
    }

    /// <summary>
    /// HDDs score Speed / 70, truncated, so 140 gives 2. Other drives are capped by the board's
    /// SATA generation, scaled by 0.9 and raised for 3D programs: 550 on SATA 2 gives 400 × 0.9 =
    /// 360, or 486 in a 3D program.
    /// </summary>
    private int BenchmarkDATA(DATA data, MOBO mobo)
    {
        int result = 0;
        int speedLimiter = 0;

        if (data.Type == "HDD")
        {
            result += (int)(data.Speed / 70f);
        }
        else
        {
            // An unlisted SATA string leaves the cap at 0, so the drive scores 0.
            switch (mobo.SATA)
            {
                case "SATA 1":
                    speedLimiter = 200;
                    break;
                case "SATA 2":
                    speedLimiter = 400;
                    break;
                case "SATA 3":
                    speedLimiter = 750;
                    break;
            }

            // The lower of the interface cap and the drive's own speed is kept.
            if (speedLimiter < data.Speed)
            {

            }
            else
            {
                speedLimiter = (int)data.Speed;
            }

            result += (int)(speedLimiter * 0.9);

            switch (currentBench.programType)
            {
                case BenchmarkInfo.PROGRAM_TYPE.BALANCED:
                    break;
                case BenchmarkInfo.PROGRAM_TYPE.BTC:
                    break;
                case BenchmarkInfo.PROGRAM_TYPE.GAMES:
                    break;
                case BenchmarkInfo.PROGRAM_TYPE.MATH:
                    break;
                case BenchmarkInfo.PROGRAM_TYPE._3D:
                    result = (int)(result * 1.35f);
                    break;
                default:
                    break;
            }
        }



        return result;
    }

    /// <summary>
    /// Clock in GHz × 1000, scaled by core count, hyper-threading (× 1.22), turbo (× 1.12), socket
    /// and program type, then × 0.7. Example: 3.5 GHz, 4 cores, both features, socket 754,
    /// BALANCED: 3500 × 3.6 = 12600, then 15372 and 17216, unchanged by the socket, and 12051 at
    /// the end.
    /// </summary>
    private int BenchmarkCPU(CPU cpu)
    {
        int result = (int)(cpu.ClockSpeed * 1000);

        // Core counts outside the list log an error and keep the clock-only value.
        switch (cpu.Cores)
        {
            case 1:
                result = result;
                break;
            case 2:
                result *= 2;
                break;
            case 3:
                result = (int)(result * 2.8);
                break;
            case 4:
                result = (int)(result * 3.6);
                break;
            case 6:
                result = (int)(result * 4.8);
                break;
            case 8:
                result *= 6;
                break;
            case 10:
                result = (int)(result * 7.7);
                break;
            case 12:
                result = (int)(result * 9.2);
                break;
            case 14:
                result = (int)(result * 9.7);
                break;
            case 15:
                result = (int)(result * 10.2);
                break;
            case 16:
                result = (int)(result * 11.2);
                break;
            case 18:
                result = (int)(result * 12.2);
                break;
            case 20:
                result *= 13;
                break;
            case 22:
                result *= 14;
                break;
            case 24:
                result *= 15;
                break;
            case 28:
                result *= 16;
                break;
            case 32:
                result = (int)(result * 17.5);
                break;
            default:
                Debug.LogError("Unspecified CPU Cores!!! " + cpu.Cores);
                break;
        }

        if (cpu.Hyperthreading)
        {
            result = (int)(result * 1.22f);
        }

        if (cpu.TurboBoost)
        {
            result = (int)(result * 1.12f);
        }

        // Each listed socket applies its own multiplier; an unlisted socket logs an error and
        // applies none.
        switch (cpu.Socket)
        {
            case "A":
                result = (int)(result * 0.95);
                break;
            case "754":
                result = result;
                break;
            case "939":
                result = (int)(result * 1.03);
                break;
            case "LGA775":
                result = (int)(result * 1.07);
                break;
            case "AM2":
                result = (int)(result * 1.08);
                break;
            case "AM2+":
                result = (int)(result * 1.10);
                break;
            case "LGA1366":
                result = (int)(result * 1.10);
                break;
            case "AM3":
                result = (int)(result * 1.14);
                break;
            case "LGA1156":
                result = (int)(result * 1.14);
                break;
            case "LGA1567":
                result = (int)(result * 1.16);
                break;
            case "LGA1155":
                result = (int)(result * 1.18);
                break;
            case "AM3+":
                result = (int)(result * 1.18);
                break;
            case "LGA2011-v1":
                result = (int)(result * 1.21);
                break;
            case "LGA1356":
                result = (int)(result * 1.19);
                break;
            case "LGA1150":
                result = (int)(result * 1.23);
                break;
            case "LGA2011-v3":
                result = (int)(result * 1.24);
                break;
            case "LGA1151":
                result = (int)(result * 1.249);
                break;
            case "AM4":
                result = (int)(result * 1.302);
                break;
            case "LGA2066":
                result = (int)(result * 1.352);
                break;
            case "TR4":
                result = (int)(result * 1.338);
                break;
            case "LGA1151v2":
                result = (int)(result * 1.352);
                break;
            default:
                Debug.LogError("Unspecified CPU Socket Type!!! " + cpu.Socket);
                break;
        }

        // Program types without a case here, CPU_1_THREAD included, leave the score unchanged
        // before the final × 0.7.
        switch (currentBench.programType)
        {
            case BenchmarkInfo.PROGRAM_TYPE.BALANCED:
                break;
            case BenchmarkInfo.PROGRAM_TYPE.BTC:
                result = (int)(result * 0.30f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE.GAMES:
                result = (int)(result * 0.75f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE.MATH:
                result = (int)(result * 3.00f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE._3D:
                result = (int)(result * 0.65f);
                break;
            default:
                break;
        }

        return (int)(result * 0.7f);
    }

    /// <summary>
    /// Single-thread estimate: hyper-threading divides the clock value by 1.6 and turbo multiplies
    /// it by 1.2, then the socket multiplier and a division by 3 apply. Example: 3.0 GHz without
    /// either feature on socket 754 gives 3000 / 3 = 1000 in BALANCED, and 3000 in MATH or
    /// CPU_1_THREAD.
    /// </summary>
    private int BenchmarkCPUSingleCore(CPU cpu)
    {
        int result = 0;

        result += (int)(1000 * cpu.ClockSpeed);

        if (cpu.Hyperthreading)
        {
            result = (int)(result / 1.6f);
        }

        if (cpu.TurboBoost)
        {
            result = (int)(result * 1.2f);
        }

        switch (cpu.Socket)
        {
            case "A":
                result = (int)(result * 0.95);
                break;
            case "754":
                result = result;
                break;
            case "939":
                result = (int)(result * 1.03);
                break;
            case "LGA775":
                result = (int)(result * 1.07);
                break;
            case "AM2":
                result = (int)(result * 1.08);
                break;
            case "AM2+":
                result = (int)(result * 1.10);
                break;
            case "LGA1366":
                result = (int)(result * 1.10);
                break;
            case "AM3":
                result = (int)(result * 1.14);
                break;
            case "LGA1156":
                result = (int)(result * 1.14);
                break;
            case "LGA1567":
                result = (int)(result * 1.16);
                break;
            case "LGA1155":
                result = (int)(result * 1.18);
                break;
            case "AM3+":
                result = (int)(result * 1.18);
                break;
            case "LGA2011-v1":
                result = (int)(result * 1.21);
                break;
            case "LGA1356":
                result = (int)(result * 1.19);
                break;
            case "LGA1150":
                result = (int)(result * 1.23);
                break;
            case "LGA2011-v3":
                result = (int)(result * 1.24);
                break;
            case "LGA1151":
                result = (int)(result * 1.249);
                break;
            case "AM4":
                result = (int)(result * 1.302);
                break;
            case "LGA2066":
                result = (int)(result * 1.352);
                break;
            case "TR4":
                result = (int)(result * 1.338);
                break;
            case "LGA1151v2":
                result = (int)(result * 1.352);
                break;
            default:
                Debug.LogError("Unspecified CPU Socket Type!!! " + cpu.Socket);
                break;
        }

        result /= 3;

        switch (currentBench.programType)
        {
            case BenchmarkInfo.PROGRAM_TYPE.BALANCED:
                break;
            case BenchmarkInfo.PROGRAM_TYPE.BTC:
                result /= 3;
                break;
            case BenchmarkInfo.PROGRAM_TYPE.GAMES:
                result = (int)(result * 0.75f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE.MATH:
                result *= 3;
                break;
            case BenchmarkInfo.PROGRAM_TYPE.CPU_1_THREAD:
                result *= 3;
                break;
        }

        return result;
    }

    /// <summary>
    /// Integrated graphics: 100 × the iGPU clock, the socket multiplier, then a division by 30 and
    /// the program multiplier. Example: clock 1100 on socket 754 in BALANCED gives 110000 / 30 =
    /// 3666.
    /// </summary>
    private int BenchmarkIGPU(CPU cpu)
    {
        int result = 0;

        result += 100 * cpu.igpuClockSpeed;
        switch (cpu.Socket)
        {
            case "A":
                result = (int)(result * 0.95);
                break;
            case "754":
                result = result;
                break;
            case "939":
                result = (int)(result * 1.03);
                break;
            case "LGA775":
                result = (int)(result * 1.07);
                break;
            case "AM2":
                result = (int)(result * 1.08);
                break;
            case "AM2+":
                result = (int)(result * 1.10);
                break;
            case "LGA1366":
                result = (int)(result * 1.10);
                break;
            case "AM3":
                result = (int)(result * 1.14);
                break;
            case "LGA1156":
                result = (int)(result * 1.14);
                break;
            case "LGA1567":
                result = (int)(result * 1.16);
                break;
            case "LGA1155":
                result = (int)(result * 1.18);
                break;
            case "AM3+":
                result = (int)(result * 1.18);
                break;
            case "LGA2011-v1":
                result = (int)(result * 1.21);
                break;
            case "LGA1356":
                result = (int)(result * 1.19);
                break;
            case "LGA1150":
                result = (int)(result * 1.23);
                break;
            case "LGA2011-v3":
                result = (int)(result * 1.24);
                break;
            case "LGA1151":
                result = (int)(result * 1.249);
                break;
            case "AM4":
                result = (int)(result * 1.302);
                break;
            case "LGA2066":
                result = (int)(result * 1.352);
                break;
            case "TR4":
                result = (int)(result * 1.338);
                break;
            case "LGA1151v2":
                result = (int)(result * 1.352);
                break;
            default:
                Debug.LogError("Unspecified CPU Socket Type!!! " + cpu.Socket);
                break;
        }
        result /= 30;

        switch (currentBench.programType)
        {
            case BenchmarkInfo.PROGRAM_TYPE.BALANCED:
                break;
            case BenchmarkInfo.PROGRAM_TYPE.BTC:
                result = (int)(result * 0.30f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE.GAMES:
                result = (int)(result * 0.75f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE.MATH:
                result = (int)(result * 3.00f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE._3D:
                result = (int)(result * 0.65f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE.CPU_1_THREAD:
                result = (int)(result * 3.00f);
                break;
            default:
                break;
        }
        return result;

    }

    /// <summary>
    /// RAM: frequency scaled by memory type and capacity, then × 0.6 and the program multiplier.
    /// Example: DDR4 at 2400 with capacity 8 in BALANCED gives 6960, then 8769, then 5261.
    /// </summary>
    private int BenchmarkRAM(RAM ram)
    {
        int result = 0;

        result = ram.Frequency;

        switch (ram.Type)
        {
            case "EDO":
                break;
            case "FPM":
                break;
            case "SDRAM":
                result = (int)(result * 0.5f);
                break;
            case "DDR":
                result = result;
                break;
            case "DDR2":
                result *= 2;
                break;
            case "DDR3":
                result = (int)(result * 2.5f);
                break;
            case "DDR4":
                result = (int)(result * 2.9f);
                break;
            default:
                break;
        }

        // Capacity values are matched exactly as written; any other value logs an error and adds
        // capacity × 1002 to the score.
        switch (ram.Capacity)
        {
            case 512:
                result = (int)(result * 0.9f);
                break;
            case 1:
                result = (int)(result * 0.95f);
                break;
            case 2:
                result = result;
                break;
            case 3:
                result = (int)(result * 1.06f);
                break;
            case 4:
                result = (int)(result * 1.15f);
                break;
            case 8:
                result = (int)(result * 1.26f);
                break;
            case 16:
                result = (int)(result * 1.46f);
                break;
            case 32:
                result = (int)(result * 1.56f);
                break;
            default:
                Debug.LogError("Unknown RAM capacity!!!");
                result += ram.Capacity * 1002;
                break;
        }

        result = (int)(result * 0.6f);

        switch (currentBench.programType)
        {
            case BenchmarkInfo.PROGRAM_TYPE.BALANCED:
                break;
            case BenchmarkInfo.PROGRAM_TYPE.BTC:
                result = (int)(result * 0.1f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE.GAMES:
                result = (int)(result * 0.7f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE.MATH:
                result = (int)(result / 3f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE._3D:
                result = (int)(result * 0.9f);
                break;
            default:
                break;
        }
        return result;

    }

    /// <summary>
    /// Mining estimate: the GPUs in slots 0, 25, 26 and 27 are counted in that order, the first at
    /// full weight and the second to fourth at 0.8, 0.65 and 0.5, weights that differ from
    /// BenchmarkPC's. The sum is raised by PSU headroom and multiplied by 10000, so slot 4 must
    /// hold a PSU.
    /// </summary>
    private float MineBitcoinAmmount(Item[] PC, int buildPower)
    {
        int gpuCount = 0;
        float result = 0;

        if (PC[0] != null && PC[0].type != -1)
        {
            GPU tempGPU = (GPU)PC[0];
            gpuCount++;
            if (gpuCount == 1)
                result += BitcoinMiningGPU(tempGPU);
        }
        if (PC[25] != null && PC[25].type != -1)
        {
            GPU tempGPU = (GPU)PC[25];
            gpuCount++;
            switch (gpuCount)
            {
                case 2:
                    result += BitcoinMiningGPU(tempGPU) * 0.8f;
                    break;
                case 3:
                    result += BitcoinMiningGPU(tempGPU) * 0.65f;
                    break;
                case 4:
                    result += BitcoinMiningGPU(tempGPU) * 0.5f;
                    break;
            }
        }
        if (PC[26] != null && PC[26].type != -1)
        {
            GPU tempGPU = (GPU)PC[26];
            gpuCount++;
            switch (gpuCount)
            {
                case 2:
                    result += BitcoinMiningGPU(tempGPU) * 0.8f;
                    break;
                case 3:
                    result += BitcoinMiningGPU(tempGPU) * 0.65f;
                    break;
                case 4:
                    result += BitcoinMiningGPU(tempGPU) * 0.5f;
                    break;
            }
        }
        if (PC[27] != null && PC[27].type != -1)
        {
            GPU tempGPU = (GPU)PC[27];
            gpuCount++;
            switch (gpuCount)
            {
                case 2:
                    result += BitcoinMiningGPU(tempGPU) * 0.8f;
                    break;
                case 3:
                    result += BitcoinMiningGPU(tempGPU) * 0.65f;
                    break;
                case 4:
                    result += BitcoinMiningGPU(tempGPU) * 0.5f;
                    break;
            }
        }

        PSU tempPSU = (PSU)PC[4];
        float powerResult = 0;
        // Headroom bonus: 500 W or more spare gives +20%, then 15, 10, 5 and 3% from 400, 300, 200
        // and 100 W, and less gives none. Example: a 750 W PSU and a 420 W draw leave 330 W, so
        // the sum is multiplied by 1.10.
        if ((tempPSU.power - buildPower) >= 500)
        {
            powerResult += 20;
        }
        else if ((tempPSU.power - buildPower) >= 400)
        {
            powerResult += 15;
        }
        else if ((tempPSU.power - buildPower) >= 300)
        {
            powerResult += 10;
        }
        else if ((tempPSU.power - buildPower) >= 200)
        {
            powerResult += 5;
        }
        else if ((tempPSU.power - buildPower) >= 100)
        {
            powerResult += 3;
        }

        powerResult = (powerResult / 100) + 1;
        result *= powerResult;
        result *= 10000;
        return result;
    }

    /// <summary>
    /// Per-GPU mining rate: clock / 7 in integer division (1400 gives 200) and the shader count get
    /// architecture multipliers, are summed with half the bandwidth, and the sum passes through a
    /// squared base-1.1 logarithm, × 0.8, / 100000 and × 0.16.
    /// </summary>
    private float BitcoinMiningGPU(GPU gpu)
    {
        float result = 0;

        float clockSpeed = gpu.ClockSpeed / 7;
        float shaderCores = (float)gpu.ShaderCores;
        switch (gpu.Architecture)
        {
            //Very poor OCL support - Around 20% of actual performance
            case "TeraScale1":
                shaderCores *= 1f;
                break;
            case "Tesla":
                shaderCores = (int)(shaderCores * 3.2);
                clockSpeed = (int)(clockSpeed * 1.3);
                break;
            case "TeslaV2":
                shaderCores = (int)(shaderCores * 1.3);
                clockSpeed = (int)(clockSpeed * 1.15);
                break;

            //Poor OCL support - Around 35% of actual performance
            case "TeraScale2":
                shaderCores = (int)(shaderCores * 1.11);
                clockSpeed = (int)(clockSpeed * 1.15);
                break;

            //Good OCL support - Around 65% of actual performance
            case "Fermi":
                shaderCores = (int)(shaderCores * 3f);
                clockSpeed = (int)(clockSpeed * 1.3);
                break;
            case "TeraScale3":
                shaderCores = (int)(shaderCores * 1.19);
                clockSpeed = (int)(clockSpeed * 1.2);
                break;
            case "GCN1stGen":
                shaderCores = (int)(shaderCores * 1.24);
                clockSpeed = (int)(clockSpeed * 1.3);
                break;
            case "GCN2ndGen":
                shaderCores = (int)(shaderCores * 1.28);
                clockSpeed = (int)(clockSpeed * 1.33);
                break;

            //Very good OCL support - Around 80% of actual performance
            case "Kepler":
                shaderCores = (int)(shaderCores * 2.6);
                clockSpeed = (int)(clockSpeed * 1.36);
                break;
            case "GCN3rdGen":
                shaderCores = (int)(shaderCores * 1.3);
                clockSpeed = (int)(clockSpeed * 1.36);
                break;
            case "GCN4thGen":
                shaderCores = (int)(shaderCores * 1.3);
                clockSpeed = (int)(clockSpeed * 1.4);
                break;

            //Incredible OCL support - Around 95% of actual performance
            case "Maxwell":
                shaderCores = (int)(shaderCores * 2.3);
                clockSpeed = (int)(clockSpeed * 1.8);
                break;
            case "Pascal":
                shaderCores = (int)(shaderCores * 2f);
                clockSpeed = (int)(clockSpeed * 1.8);
                break;
            case "GCN5thGen":
                shaderCores = (int)(shaderCores * 2.1);
                clockSpeed = (int)(clockSpeed * 1.8);
                break;

            //RTX - Around 98 percent of actual performance
            case "Volta":
                shaderCores = (int)(shaderCores * 2.3);
                clockSpeed = (int)(clockSpeed * 1.9);
                break;
            case "Turing":
                shaderCores = (int)(shaderCores * 2.28);
                clockSpeed = (int)(clockSpeed * 1.9);
                break;

            // Unknown architectures log an error and add clock and shaders unscaled.
            default:
                Debug.LogError("GPU ARCHITECTURE FOR BTC MINING UNKNOWN!!! " + gpu.Architecture);
                break;
        }
        result += clockSpeed;
        result += shaderCores;

        result += gpu.Bandwidth / 2;

        // Example: a sum of 2000 gives a base-1.1 logarithm of about 79.75; squaring and × 0.8
        // give about 5088, and the final scaling about 0.0081.
        double tempResult = Mathf.Log(result, 1.1f);
        result = (float)(tempResult * tempResult * 0.8f);

        result /= 100000f;
        result *= 0.16f;
        return result;
    }
    #endregion

}
