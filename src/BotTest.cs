/*
 * Builds a computer for a computer-controlled opponent from the priced part lists and shows the
 * result in the UI. GenerateBot reads the difficulty and date inputs and clones the available
 * parts once into AvailableItems. It then repeats GenerateBotItemList up to 30 times: each pass
 * sorts and trims every category for the event type and sponsor, and BuildPC walks the Steps
 * order, filling fresh BotItems clones and choosing CPU, board, RAM, GPUs, PSU, case, drives and
 * extras against bench.budgetLimit. A pass that goes over budget, lacks a PSU or has too weak a
 * PSU lowers the opponent's difficulty and tries again; the final build then goes through the
 * OCManager overclock calls, is scored by BenchmarkPC and the per-part Benchmark methods, and is
 * listed under botContent. Slot numbers into Opponent.PC are fixed across all methods, and
 * Item.temporary is a scratch value that holds a copy count, a combined performance or a total
 * price, depending on which helper last wrote it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class BotTest : MonoBehaviour
{

    /// <summary>
    /// GenerateBot parses the difficulty inputs with int.Parse, so any text that is not a whole
    /// number throws FormatException before build work starts. The opponent value acts as a
    /// percentage position inside ranked part lists. The overclock value chooses the PSU reserve
    /// tier and decides whether any part is overclocked.
    /// </summary>
    public InputField I_benchDifficulty;
    public InputField I_oppDifficulty;
    public InputField I_OCDifficulty;

    /// <summary>
    /// The date inputs are written to AllItems.instance.otherData before GenerateAvailableParts is
    /// called, so that call sees the day, month and year entered here. They are parsed the same way
    /// as the difficulty inputs.
    /// </summary>
    public InputField I_day;
    public InputField I_month;
    public InputField I_year;

    /// <summary>
    /// GenerateBot replaces bot with a new Opponent on every call. bench is read by every stage: it
    /// supplies budgetLimit, limitPrice, ItemMaxLimit, type and sponsor, and its programType also
    /// changes the result of every Benchmark method.
    /// </summary>
    public Opponent bot;
    public BenchmarkInfo bench;

    /// <summary>
    /// DisplayBotPC places one ItemInfoWindow copy per filled slot under this parent, and
    /// DeletePCSlots empties it first.
    /// </summary>
    public Transform botContent;
    public GameObject ItemInfoWindow;

    /// <summary>
    /// These texts show the final price, power and score, read after the overclock pass has
    /// recomputed power and score.
    /// </summary>
    public Text botPriceTxt;
    public Text botPowerTxt;
    public Text botScoreTxt;

    int bench_powerLimit;
    /// <summary>
    /// AvailableItems holds price-updated clones of the parts, one list per category index, and
    /// GenerateBotItemList sorts and trims it in place on every attempt. BotItems is cloned from it
    /// at the start of each BuildPC, so build steps can remove items, reorder lists and overwrite
    /// temporary without affecting the next attempt.
    /// </summary>
    private List<List<Item>> AvailableItems = new List<List<Item>>();
    private List<List<Item>> BotItems = new List<List<Item>>();

    public int Guess_accuracy = 50;

    /// <summary>
    /// Category numbers that BuildPC handles in this order. Each value selects a case of its switch
    /// (5 CPU, 2 MOBO, 1 RAM, 0 GPU, 4 PSU, 6 case, 3 DATA, 9 DVD, 12 audio, 11 case cooler, 10 GPU
    /// cooler); any other value only runs the over-budget check. The PSU step reads buildPower at
    /// the moment it runs, so parts chosen later are covered only by its fixed reserve.
    /// </summary>
    public int[] Steps;
    /// <summary>
    /// After GenerateBotItemList assigns it, limitPrice is the same array object as
    /// bench.limitPrice. When the DATA and GPU cooler steps write into it, bench.limitPrice changes
    /// too.
    /// </summary>
    private int[] limitPrice;
    private int[] limitPower;

    /// <summary>
    /// BenchmarkDATA uses this board to set the SATA cap for drives that are scored outside a
    /// finished build, both during ranking and for the player's parts.
    /// </summary>
    public Item bestTempMOBO;
    /// <summary>
    /// Slot indexes in the order DisplayBotPC lists them; each must be a valid index of bot.PC.
    /// </summary>
    public int[] infoSteps;

    /// <summary>
    /// OCManager receives the build for RefreshTemperatureOfPC and for the overclock calls made in
    /// TryToOCPart.
    /// </summary>
    public BotOC OCManager;


    /// <summary>
    /// Fills the inputs with defaults when the component wakes, so GenerateBot can parse them
    /// without any user entry: bench difficulty 10, opponent difficulty 100, overclock difficulty
    /// 0, plus a default day, month and year. With overclock difficulty 0, ManageBotOverclocking2
    /// skips overclocking and the PSU reserve uses its lowest tier.
    /// </summary>
    private void Awake()
    {
        I_benchDifficulty.text = 10.ToString();
        I_oppDifficulty.text = 100.ToString();
        I_OCDifficulty.text = 0.ToString();

        I_day.text = 1.ToString();
        I_month.text = 1.ToString();
        I_year.text = 2020.ToString();
    }

    /// <summary>
    /// Builds and shows one bot PC, and the order of steps matters. Old UI slots are removed, the
    /// inputs are parsed, the date is set and GenerateAvailableParts is called before
    /// PrepareAvailableItems clones AllItems.instance.AvailableItems. Scoring, overclocking and
    /// display run only after the retry loop has settled on a build.
    /// </summary>
    public void GenerateBot()
    {
        DeletePCSlots();

        // A fresh Opponent on each call, so a previous build, lowered difficulty or GPU count does
        // not carry over.
        bot = new Opponent();
        bot.difficulty = int.Parse(I_oppDifficulty.text);
        bot.OCDifficulty = int.Parse(I_OCDifficulty.text);

        bench.difficulty = int.Parse(I_benchDifficulty.text);

        AllItems.instance.otherData.day = int.Parse(I_day.text);
        AllItems.instance.otherData.month = int.Parse(I_month.text);
        AllItems.instance.otherData.year = int.Parse(I_year.text);
        // This call must come after the date is set and before PrepareAvailableItems, which reads
        // AllItems.instance.AvailableItems.
        AllItems.instance.GenerateAvailableParts();

        bool EndSolution = false;
        // Runs once, outside the retry loop, so every attempt reuses the same clones and prices.
        // GenerateBotItemList then re-sorts and re-cuts those lists in place on each attempt.
        PrepareAvailableItems();

        // Up to 30 attempts. Each failed attempt lowers bot.difficulty by 1 and clears the PC.
        // After 30 failures the loop ends with the PC array just cleared, so an empty build goes
        // on to scoring and display.
        for (int BUILDAGAIN = 0; BUILDAGAIN < 30 && !EndSolution; BUILDAGAIN++)
        {
            // Each attempt ranks AvailableItems again and builds from fresh BotItems clones, using
            // bot.difficulty as lowered by earlier failures.
            GenerateBotItemList();

            EndSolution = true;
            // An attempt is accepted only when three checks pass: the total price is within
            // bench.budgetLimit, slot 4 holds a PSU that is not an empty marker (type -1), and
            // that PSU's power is at least buildPower, which leaves out the PSU itself.
            if (bot.buildPrice > bench.budgetLimit)
            {
                EndSolution = false;
                Debug.LogError("(BOT ERROR) Bot Built Too expensive PC!!!");
            }
            // An Item with type -1 counts as an empty slot here, as it does in the scoring and
            // overclock code.
            if (bot.PC[4] != null && bot.PC[4].type != -1)
            {
                if (bot.PC[4].power < bot.buildPower)
                {
                    EndSolution = false;
                    Debug.LogError("(BOT ERROR) Bot Built PC with insufficiant PSU!!!");
                }

            }
            else
            {
                EndSolution = false;
                Debug.LogError("(BOT ERROR) Bot didn't insert PSU!!!");
            }
            // On failure, a new array of the same length drops every chosen part. buildPower and
            // buildPrice are zeroed here and again at the start of BuildPC.
            if (!EndSolution)
            {
                //FOR UNLIMITED TESTING
                bot.PC = new Item[bot.PC.Length];

                // Lower difficulty moves each pick made by difficulty toward the start of its
                // list. Example: with 11 candidates, 100 picks index 10 and 99 picks (10 × 99) /
                // 100 = 9; with 3 candidates, 100 picks 2 and 99 picks 1.
                bot.difficulty--;
                bot.buildPower = 0;
                bot.buildPrice = 0;
                Debug.LogError("(BOT ERROR) Decreased Bot difficulty");
            }

        }


        // Writes bench_perf on the player's parts using the same bench settings the bot was built
        // for; it does not depend on the bot build.
        GetPlayerScores();

        // The temperature refresh runs before ManageBotOverclocking2, which works on the same PC
        // array.
        OCManager.RefreshTemperatureOfPC(bot.PC);
        ManageBotOverclocking2(bot);

        DisplayBotPC();


        // buildPower and benchScore were recomputed from the final parts at the end of
        // ManageBotOverclocking2, so these texts include the overclock pass.
        botPriceTxt.text = bot.buildPrice.ToString();
        botScoreTxt.text = bot.benchScore.ToString();
        botPowerTxt.text = bot.buildPower.ToString();


    }

    /// <summary>
    /// For each slot in infoSteps order, creates one ItemInfoWindow copy under botContent and hands
    /// it the bot's part copy before Refresh is called.
    /// </summary>
    public void DisplayBotPC()
    {

        for (int i = 0; i < infoSteps.Length; i++)
        {
            int slotID = infoSteps[i];
            // Slots holding null are skipped. A slot holding an item of type -1 still gets a
            // window.
            if (bot.PC[slotID] != null)
            {
                // Every window is a new copy parented to botContent, so windows pile up unless
                // DeletePCSlots runs first, as GenerateBot does.
                GameObject itemInfoSlot = Instantiate(ItemInfoWindow, botContent);
                ItemInfoSlot itemInfo = itemInfoSlot.GetComponent<ItemInfoSlot>();

                itemInfo.Item = bot.PC[slotID];
                itemInfo.Refresh();

            }

        }

    }

    /// <summary>
    /// Removes every child of botContent. Destroy takes effect at the end of the frame, so
    /// childCount does not shrink during the loop; walking from the last index down keeps each
    /// GetChild index valid in either case.
    /// </summary>
    public void DeletePCSlots()
    {
        for (int i = botContent.childCount - 1; i >= 0; i--)
        {
            Destroy(botContent.GetChild(i).gameObject);
        }

    }

    /// <summary>
    /// Rebuilds BotItems as a deep copy of AvailableItems: one list per category and an Instantiate
    /// clone of each non-null item, in the order GenerateBotItemList left them. BuildPC calls it
    /// first, so each attempt starts from the trimmed, ranked lists, and whatever the steps remove
    /// or write into temporary is thrown away with the clones.
    /// </summary>
    private void CopyToBotItems()
    {
        BotItems.Clear();
        for (int i = 0; i < AvailableItems.Count; i++)
        {
            BotItems.Add(new List<Item>());
        }

        //new list = available items
        for (int i = 0; i < AvailableItems.Count; i++)
        {
            for (int j = 0; j < AvailableItems[i].Count; j++)
            {
                if (AvailableItems[i][j] != null)
                {
                    BotItems[i].Add(Instantiate(AvailableItems[i][j]));
                }
            }
        }
    }

    /// <summary>
    /// Clones AllItems.instance.AvailableItems into AvailableItems. It makes one list per entry of
    /// AllItems.instance.allItems so category indexes line up with the full lists, and skips null
    /// entries.
    /// </summary>
    private void PrepareAvailableItems()
    {
        AvailableItems.Clear();
        for (int i = 0; i < AllItems.instance.allItems.Count; i++)
        {
            AvailableItems.Add(new List<Item>());
        }

        //new list = available items
        for (int i = 0; i < AllItems.instance.AvailableItems.Count; i++)
        {
            for (int j = 0; j < AllItems.instance.AvailableItems[i].Count; j++)
            {
                if (AllItems.instance.AvailableItems[i][j] != null)
                {
                    AvailableItems[i].Add(Instantiate(AllItems.instance.AvailableItems[i][j]));
                    AvailableItems[i][AvailableItems[i].Count - 1].GetNewerPrice();
                    // The new price from GetNewerPrice is also stored as boughtPrice, so both
                    // fields agree on every clone the bot can pick.
                    AvailableItems[i][AvailableItems[i].Count - 1].boughtPrice = AvailableItems[i][AvailableItems[i].Count - 1].currentPrice;
                }
            }
        }
    }

    /// <summary>
    /// Ranks AvailableItems for the event, then builds. Every category is first sorted by price,
    /// ascending, and cut at its limitPrice. GPU, RAM, DATA and CPU are then re-ranked by
    /// bench.type so that a higher difficulty position reaches a different kind of part: a stronger
    /// part for NORMAL, BETTING, GUESS and SPONSORED events, a weaker one for POTATO, a lower power
    /// draw for ECO, and a better performance ratio for the FPS events. Sponsor cuts keep only that
    /// brand's names. All of this runs in place, so later attempts start from lists that are
    /// already sorted and cut.
    /// </summary>
    public void GenerateBotItemList()
    {
        //---SETTING UP BASIC BENCH VARS
        bench.SetLimitPrice();
        // SetLimitPrice is called just before limitPrice is read. The field stores the array
        // reference from bench, not a copy.
        limitPrice = bench.limitPrice;

        // POTATO and ECO builds are limited to one GPU, one RAM stick and one drive, with no GPU
        // or case coolers. These caps feed the MOBO step's slot needs, the DATA and cooler counts,
        // and the PSU reserve in BuildPC.
        if (bench.type == EventInfo.EVENT_TYPE.B_POTATO || bench.type == EventInfo.EVENT_TYPE.B_ECO)
        {
            bot.GPUCooler = false;
            bot.MaxCaseCoolers = 0;
            bot.MaxDATA = 1;
            bot.MaxRAM = 1;
            bot.MaxSLI = 1;

        }
        // The FPS per dollar and FPS per watt events get the same single-part limits.
        if (bench.type == EventInfo.EVENT_TYPE.B_FPS_DOLLAR || bench.type == EventInfo.EVENT_TYPE.B_FPS_W)
        {
            bot.GPUCooler = false;
            bot.MaxCaseCoolers = 0;
            bot.MaxDATA = 1;
            bot.MaxRAM = 1;
            bot.MaxSLI = 1;

        }

        //---PRE PROCESSING
        for (int AvailableItemTab = 0; AvailableItemTab < AvailableItems.Count; AvailableItemTab++)
        {

            //---SORT & CUT ITEMS BY BUDGET LIMIT
            PCBuildActions_SortBy_CurrentPrice(AvailableItems, AvailableItemTab, true);
            // After the ascending sort, everything from the first part priced above this
            // category's limit is removed. A category whose cheapest part exceeds its limit ends
            // up empty.
            PCBuildActions_CutBy_CurrentPrice(AvailableItems, AvailableItemTab, limitPrice[AvailableItemTab], true);

            // NORMAL-type ranking orders GPU, RAM and DATA by the combined performance of as many
            // copies as fit within limitPrice (up to 4 GPUs, 6 RAM sticks, 8 drives). Example: a
            // GPU with bench_perf 1000 and price 300 under a limit of 1000 fits 3 copies, and it
            // is placed by 1000 + 800 + 550 = 2350.
            if (bench.type == EventInfo.EVENT_TYPE.B_NORMAL || bench.type == EventInfo.EVENT_TYPE.B_BETTING || bench.type == EventInfo.EVENT_TYPE.B_GUESS || bench.type == EventInfo.EVENT_TYPE.B_SPONSORED)
            {

                //---GET PERFORMANCE AND PARTS THAT CAN FIT ON PRICE VALUE
                switch (AvailableItemTab)
                {
                    //GPU
                    case 0:
                        // bench_perf is filled first because MultiplePartPerformance reads it.
                        PCBuildActions_Get_Performance(AvailableItems, AvailableItemTab);
                        PCBuildActions_Get_HowManyCanFit(AvailableItems, AvailableItemTab, 4);
                        PCBuildActions_Get_MultiplePartPerformance(AvailableItems, AvailableItemTab);

                        // The second HowManyCanFit replaces the combined scores with copy counts
                        // again. After ranking, temporary therefore holds the number of copies
                        // that the RAM, GPU and DATA steps in BuildPC install.
                        PCBuildActions_SortBy_Temporary(AvailableItems, AvailableItemTab, true);
                        PCBuildActions_Get_HowManyCanFit(AvailableItems, AvailableItemTab, 4);


                        //CUT BY SPONSOR
                        if (bench.sponsor == BenchmarkInfo.SPONSOR.RVIDIA || bench.sponsor == BenchmarkInfo.SPONSOR.RMD)
                        {
                            
                            // The sponsor cut runs after ranking. Removal keeps the relative order
                            // of what remains, so the list stays ranked.
                            PCBuildActions_CutBy_Sponsor(AvailableItems, AvailableItemTab, bench.sponsor);
                        }
                        break;
                    //RAM
                    case 1:
                        PCBuildActions_Get_Performance(AvailableItems, AvailableItemTab);
                        PCBuildActions_Get_HowManyCanFit(AvailableItems, AvailableItemTab, 6);
                        PCBuildActions_Get_MultiplePartPerformance(AvailableItems, AvailableItemTab);

                        PCBuildActions_SortBy_Temporary(AvailableItems, AvailableItemTab, true);
                        PCBuildActions_Get_HowManyCanFit(AvailableItems, AvailableItemTab, 6);

                        //CUT BY SPONSOR
                        if (bench.sponsor == BenchmarkInfo.SPONSOR.MORTAR)
                        {
                            PCBuildActions_CutBy_Sponsor(AvailableItems, AvailableItemTab, bench.sponsor);
                        }
                        break;
                    //MOBO
                    case 2:
                        // Boards keep only the price sort and cut. The CPU and MOBO steps in
                        // BuildPC filter them by socket, and index 0 is then the cheapest board
                        // still in the list.
                        break;
                    //DATA
                    case 3:
                        PCBuildActions_Get_Performance(AvailableItems, AvailableItemTab);
                        PCBuildActions_Get_HowManyCanFit(AvailableItems, AvailableItemTab, 8);
                        PCBuildActions_Get_MultiplePartPerformance(AvailableItems, AvailableItemTab);

                        PCBuildActions_SortBy_Temporary(AvailableItems, AvailableItemTab, true);
                        PCBuildActions_Get_HowManyCanFit(AvailableItems, AvailableItemTab, 8);

                        //CUT BY SPONSOR
                        if (bench.sponsor == BenchmarkInfo.SPONSOR.MORTAR)
                        {
                            PCBuildActions_CutBy_Sponsor(AvailableItems, AvailableItemTab, bench.sponsor);
                        }
                        break;
                    //PSU
                    case 4:
                        //CUT BY SPONSOR
                        if (bench.sponsor == BenchmarkInfo.SPONSOR.MORTAR)
                        {
                            PCBuildActions_CutBy_Sponsor(AvailableItems, AvailableItemTab, bench.sponsor);
                        }
                        break;
                    //CPU
                    case 5:
                        // CPUs are ranked by their BenchmarkCPU score, weakest first. CPU
                        // temporary values are not used afterwards.
                        PCBuildActions_Get_Performance(AvailableItems, AvailableItemTab);
                        PCBuildActions_SortBy_Performance(AvailableItems, AvailableItemTab, true);
                        //CUT BY SPONSOR
                        if (bench.sponsor == BenchmarkInfo.SPONSOR.RMD || bench.sponsor == BenchmarkInfo.SPONSOR.KINTEL)
                        {
                            PCBuildActions_CutBy_Sponsor(AvailableItems, AvailableItemTab, bench.sponsor);
                        }
                        break;
                }
            }
            // POTATO ranking puts the strongest part first (bench_perf descending) and sets one
            // copy each, so a higher difficulty position lands on a weaker part. BenchmarkPC
            // subtracts the raw total from 350000 for POTATO, so a lower raw score gives a higher
            // result.
            if (bench.type == EventInfo.EVENT_TYPE.B_POTATO)
            {
                switch (AvailableItemTab)
                {
                    //GPU
                    case 0:
                        PCBuildActions_Get_Performance(AvailableItems, AvailableItemTab);
                        PCBuildActions_SortBy_Performance(AvailableItems, AvailableItemTab, false);
                        // One copy per part outside NORMAL-type events, because the RAM, GPU and
                        // DATA steps read temporary as the number of copies to install.
                        PCBuildActions_Get_ResetTemporary(AvailableItems, AvailableItemTab);

                        //CUT BY SPONSOR
                        if (bench.sponsor == BenchmarkInfo.SPONSOR.RVIDIA || bench.sponsor == BenchmarkInfo.SPONSOR.RMD)
                        {
                            PCBuildActions_CutBy_Sponsor(AvailableItems, AvailableItemTab, bench.sponsor);
                        }
                        break;
                    //RAM
                    case 1:
                        PCBuildActions_Get_Performance(AvailableItems, AvailableItemTab);
                        PCBuildActions_SortBy_Performance(AvailableItems, AvailableItemTab, false);
                        PCBuildActions_Get_ResetTemporary(AvailableItems, AvailableItemTab);

                        //CUT BY SPONSOR
                        if (bench.sponsor == BenchmarkInfo.SPONSOR.MORTAR)
                        {
                            PCBuildActions_CutBy_Sponsor(AvailableItems, AvailableItemTab, bench.sponsor);
                        }
                        break;
                    //MOBO
                    case 2:
                        break;
                    //DATA
                    case 3:
                        PCBuildActions_Get_Performance(AvailableItems, AvailableItemTab);
                        PCBuildActions_SortBy_Performance(AvailableItems, AvailableItemTab, false);
                        PCBuildActions_Get_ResetTemporary(AvailableItems, AvailableItemTab);

                        //CUT BY SPONSOR
                        if (bench.sponsor == BenchmarkInfo.SPONSOR.MORTAR)
                        {
                            PCBuildActions_CutBy_Sponsor(AvailableItems, AvailableItemTab, bench.sponsor);
                        }
                        break;
                    //PSU
                    case 4:
                        //CUT BY SPONSOR
                        if (bench.sponsor == BenchmarkInfo.SPONSOR.MORTAR)
                        {
                            PCBuildActions_CutBy_Sponsor(AvailableItems, AvailableItemTab, bench.sponsor);
                        }
                        break;
                    //CPU
                    case 5:
                        PCBuildActions_Get_Performance(AvailableItems, AvailableItemTab);
                        PCBuildActions_SortBy_Performance(AvailableItems, AvailableItemTab, false);
                        //CUT BY SPONSOR
                        if (bench.sponsor == BenchmarkInfo.SPONSOR.RMD || bench.sponsor == BenchmarkInfo.SPONSOR.KINTEL)
                        {
                            PCBuildActions_CutBy_Sponsor(AvailableItems, AvailableItemTab, bench.sponsor);
                        }
                        break;
                    case 6:
                        // For POTATO, cases are ordered most expensive first, after the ascending
                        // price cut.
                        PCBuildActions_SortBy_CurrentPrice(AvailableItems, AvailableItemTab, false);
                        break;
                }
            }

            // ECO ranking orders GPU, RAM, DATA and CPU by power draw, highest first, with one
            // copy each, so a higher difficulty picks a part that draws less.
            if (bench.type == EventInfo.EVENT_TYPE.B_ECO)
            {
                switch (AvailableItemTab)
                {
                    //GPU
                    case 0:
                        PCBuildActions_Get_ResetTemporary(AvailableItems, AvailableItemTab);
                        PCBuildActions_SortBy_Power(AvailableItems, AvailableItemTab, false);
                        
                        //CUT BY SPONSOR
                        if (bench.sponsor == BenchmarkInfo.SPONSOR.RVIDIA || bench.sponsor == BenchmarkInfo.SPONSOR.RMD)
                        {
                            PCBuildActions_CutBy_Sponsor(AvailableItems, AvailableItemTab, bench.sponsor);
                        }
                        break;
                    //RAM
                    case 1:
                        PCBuildActions_Get_ResetTemporary(AvailableItems, AvailableItemTab);
                        PCBuildActions_SortBy_Power(AvailableItems, AvailableItemTab, false);

                        //CUT BY SPONSOR
                        if (bench.sponsor == BenchmarkInfo.SPONSOR.MORTAR)
                        {
                            PCBuildActions_CutBy_Sponsor(AvailableItems, AvailableItemTab, bench.sponsor);
                        }
                        break;
                    //MOBO
                    case 2:
                        break;
                    //DATA
                    case 3:
                        PCBuildActions_Get_ResetTemporary(AvailableItems, AvailableItemTab);
                        PCBuildActions_SortBy_Power(AvailableItems, AvailableItemTab, false);

                        //CUT BY SPONSOR
                        if (bench.sponsor == BenchmarkInfo.SPONSOR.MORTAR)
                        {
                            PCBuildActions_CutBy_Sponsor(AvailableItems, AvailableItemTab, bench.sponsor);
                        }
                        break;
                    //PSU
                    case 4:
                        //CUT BY SPONSOR
                        if (bench.sponsor == BenchmarkInfo.SPONSOR.MORTAR)
                        {
                            PCBuildActions_CutBy_Sponsor(AvailableItems, AvailableItemTab, bench.sponsor);
                        }
                        break;
                    //CPU
                    case 5:
                        PCBuildActions_Get_ResetTemporary(AvailableItems, AvailableItemTab);
                        PCBuildActions_SortBy_Power(AvailableItems, AvailableItemTab, false);
                        //CUT BY SPONSOR
                        if (bench.sponsor == BenchmarkInfo.SPONSOR.RMD || bench.sponsor == BenchmarkInfo.SPONSOR.KINTEL)
                        {
                            PCBuildActions_CutBy_Sponsor(AvailableItems, AvailableItemTab, bench.sponsor);
                        }
                        break;
                    case 6:
                        PCBuildActions_SortBy_CurrentPrice(AvailableItems, AvailableItemTab, false);
                        break;
                }
            }

            // Get_Performance has already divided bench_perf by price (FPS_DOLLAR) or by power
            // (FPS_W). The ascending sort therefore puts the best ratio last, where the highest
            // difficulty reaches it.
            if (bench.type == EventInfo.EVENT_TYPE.B_FPS_DOLLAR || bench.type == EventInfo.EVENT_TYPE.B_FPS_W)
            {
                switch (AvailableItemTab)
                {
                    //GPU
                    case 0:
                        PCBuildActions_Get_Performance(AvailableItems, AvailableItemTab);
                        PCBuildActions_SortBy_Performance(AvailableItems, AvailableItemTab, true);
                        PCBuildActions_Get_ResetTemporary(AvailableItems, AvailableItemTab);

                        //CUT BY SPONSOR
                        if (bench.sponsor == BenchmarkInfo.SPONSOR.RVIDIA || bench.sponsor == BenchmarkInfo.SPONSOR.RMD)
                        {
                            PCBuildActions_CutBy_Sponsor(AvailableItems, AvailableItemTab, bench.sponsor);
                        }
                        break;
                    //RAM
                    case 1:
                        PCBuildActions_Get_Performance(AvailableItems, AvailableItemTab);
                        PCBuildActions_SortBy_Performance(AvailableItems, AvailableItemTab, true);
                        PCBuildActions_Get_ResetTemporary(AvailableItems, AvailableItemTab);

                        //CUT BY SPONSOR
                        if (bench.sponsor == BenchmarkInfo.SPONSOR.MORTAR)
                        {
                            PCBuildActions_CutBy_Sponsor(AvailableItems, AvailableItemTab, bench.sponsor);
                        }
                        break;
                    //MOBO
                    case 2:
                        break;
                    //DATA
                    case 3:
                        PCBuildActions_Get_Performance(AvailableItems, AvailableItemTab);
                        PCBuildActions_SortBy_Performance(AvailableItems, AvailableItemTab, true);
                        PCBuildActions_Get_ResetTemporary(AvailableItems, AvailableItemTab);

                        //CUT BY SPONSOR
                        if (bench.sponsor == BenchmarkInfo.SPONSOR.MORTAR)
                        {
                            PCBuildActions_CutBy_Sponsor(AvailableItems, AvailableItemTab, bench.sponsor);
                        }
                        break;
                    //PSU
                    case 4:
                        //CUT BY SPONSOR
                        if (bench.sponsor == BenchmarkInfo.SPONSOR.MORTAR)
                        {
                            PCBuildActions_CutBy_Sponsor(AvailableItems, AvailableItemTab, bench.sponsor);
                        }
                        break;
                    //CPU
                    case 5:
                        PCBuildActions_Get_Performance(AvailableItems, AvailableItemTab);
                        PCBuildActions_SortBy_Performance(AvailableItems, AvailableItemTab, true);
                        //CUT BY SPONSOR
                        if (bench.sponsor == BenchmarkInfo.SPONSOR.RMD || bench.sponsor == BenchmarkInfo.SPONSOR.KINTEL)
                        {
                            PCBuildActions_CutBy_Sponsor(AvailableItems, AvailableItemTab, bench.sponsor);
                        }
                        break;
                }
            }

        }

        // Runs after ranking and before BuildPC, which reads bench.ItemMaxLimit and budgetLimit
        // throughout.
        bench.SetDifficulty();
        BuildPC(bot);

    }

    /// <summary>
    /// Fills opponent.PC step by step in Steps order, working from fresh clones in BotItems. Most
    /// steps pick position (Count - 1) × difficulty / 100 in a ranked list. AddPartToOpponentPC
    /// keeps buildPrice and buildPower as running totals, and after every step a build over
    /// budgetLimit with more than 100 W of PSU headroom may get a lower-rated PSU.
    /// </summary>
    private void BuildPC(Opponent opponent)
    {

        CopyToBotItems();

        opponent.buildPower = 0;
        opponent.buildPrice = 0;

        // Runs after the totals are reset and before any step reads the opponent's difficulty and
        // part limits.
        opponent.SetDifficulty(bench);

        for (int i = 0; i < Steps.Length; i++)
        {
            int step = Steps[i];
            // temp holds the copy count read from temporary in the RAM, GPU, DATA and case cooler
            // steps.
            int itemID = 0;
            int temp = 0;
            switch (step)
            {

                //aims for: CPU->MOBO***->RAM***->GPU**->(4->5)->12->(6)->9->(3)-
                //>13/14/15/16/17->10->11->18

                // *** one item may required reselection
                // ** multiple items might need to be selected


                //CPU
                case 5:
                    // BackupMobos keeps clones of the full board list, because each CPU tried
                    // filters BotItems[2] down to its own socket and a rejected CPU needs the full
                    // list back.
                    bool cpuFitting = false;
                    List<Item> BackupMobos = new List<Item>();
                    for (int j = 0; j < BotItems[2].Count; j++)
                    {
                        BackupMobos.Add(Instantiate(BotItems[2][j]));
                    }
                    
                    // Keeps the first ItemMaxLimit share of the ranked CPUs. Example: 20 CPUs with
                    // a share of 0.5 gives 20 × 0.5 - 1 = 9, so indexes 0 to 9 stay and the other
                    // 10 are removed.
                    int cpu_temp_limit = (int)(BotItems[step].Count * bench.ItemMaxLimit[step]) - 1;
                    if (cpu_temp_limit < 0)
                    {
                        cpu_temp_limit = 0;
                    }
                    // RemoveRange starts just after the last kept index and removes everything
                    // beyond it. When the share rounds below one, the clamp still keeps index 0 of
                    // a non-empty list.
                    BotItems[step].RemoveRange(cpu_temp_limit + 1, BotItems[step].Count - (cpu_temp_limit + 1));
                    while (!cpuFitting && BotItems[step].Count > 0)
                    {
                        // The pick moves with difficulty inside the kept range; e.g. 10 CPUs at
                        // difficulty 60 gives 9 × 60 / 100 = 5.
                        itemID = (BotItems[step].Count - 1) * opponent.difficulty / 100;
                        if (itemID < 0)
                        {
                            itemID = 0;
                        }
                        BotItemActions_Filter_MOBO_ByCPU(((CPU)BotItems[step][itemID]).Socket);
                        // A CPU is accepted when the cheapest board left for its socket (index 0,
                        // since boards are still in ascending price order) plus the CPU costs at
                        // most half the budget. For example, a budget of 1000 allows 500 for both
                        // together.
                        if (BotItems[2].Count > 0 && BotItems[2][0].currentPrice + BotItems[step][itemID].currentPrice <= bench.budgetLimit * 0.5f)
                        {
                            // Only the CPU is added here. The board list stays filtered to this
                            // socket for the MOBO step.
                            AddPartToOpponentPC(BotItems[step][itemID], opponent, 5);

                            cpuFitting = true;
                        }
                        else
                        {
                            // The rejected CPU is removed, so the next loop pass picks a different
                            // one. The loop ends once some CPU fits, or with no CPU when every one
                            // has been rejected.
                            BotItems[step].RemoveAt(itemID);
                            //if new cpu is too expensive, restore best mobos and change cpu
                            BotItems[2].Clear();
                            // The restored boards are fresh clones of the backup, so each CPU
                            // tried filters the full board list again.
                            for (int j = 0; j < BackupMobos.Count; j++)
                            {
                                BotItems[2].Add(Instantiate(BackupMobos[j]));
                            }
                        }


                    }

                    break;
                //MOBO
                case 2:
                    // The MOBO step first estimates how many GPUs and RAM sticks later steps will
                    // install. It uses the same kept share and difficulty position as the GPU and
                    // RAM steps, so the chosen board has enough PCIx and DIMM slots for them.
                    int tempGPULimit = (int)(BotItems[0].Count * bench.ItemMaxLimit[0]) - 1;
                    if (tempGPULimit < 0)
                    {
                        tempGPULimit = 0;
                    }                    
                    // Example: 12 GPUs with a share of 0.5 gives 5, and difficulty 80 gives 5 × 80
                    // / 100 = 4.
                    itemID = (tempGPULimit) * opponent.difficulty / 100;
                    if (itemID < 0)
                    {
                        itemID = 0;
                    }



                    // temporary is the copy count left by ranking (1 outside NORMAL-type events),
                    // capped here by MaxSLI.
                    int limit_SLI = (int)BotItems[0][itemID].temporary;
                    if (limit_SLI > opponent.MaxSLI)
                    {
                        limit_SLI = opponent.MaxSLI;
                    }


                    int tempRAMLimit = (int)(BotItems[1].Count * bench.ItemMaxLimit[1]) - 1;
                    if (tempRAMLimit < 0)
                    {
                        tempRAMLimit = 0;
                    }
                    itemID = (tempRAMLimit) * opponent.difficulty / 100;
                    if (itemID < 0)
                    {
                        itemID = 0;
                    }

                    // The count at the matching RAM position, capped by MaxRAM, is the number of
                    // DIMMs needed.
                    int limit_RAM = (int)BotItems[1][itemID].temporary;
                    if (limit_RAM > opponent.MaxRAM)
                    {
                        limit_RAM = opponent.MaxRAM;
                    }

                    // -1 marks that the scan below found no board.
                    itemID = -1;

                    // Boards are in ascending price order, so the first one with enough PCIx and
                    // DIMMs is the cheapest that meets both needs.
                    for (int j = 0; j < BotItems[2].Count; j++)
                    {
                        if (((MOBO)BotItems[2][j]).PCIx >= limit_SLI && ((MOBO)BotItems[2][j]).DIMMs >= limit_RAM)
                        {
                            itemID = j; break;
                        }
                    }

                    //IF NONE FOUND - ADD A BASIC MOBO
                    if (itemID == -1)
                    {
                        // If no board matches, the last one is used; in ascending price order that
                        // is the most expensive board still in the list.
                        itemID = BotItems[step].Count - 1;
                    }

                    AddPartToOpponentPC(BotItems[step][itemID], opponent, 2);


                    // RAM of any other DIMMType is removed, so the RAM step only sees sticks the
                    // chosen board accepts.
                    BotItemActions_Filter_RAM_ByMOBO(((MOBO)opponent.PC[2]).DIMMType);
                    // For NORMAL-type events, GPU and RAM counts are recomputed against the chosen
                    // board, with its PCIx and DIMMs as caps in place of the fixed 4 and 6. The
                    // lists are re-ranked by combined performance and then reset to counts, and
                    // these are the counts the GPU and RAM steps install.
                    if (bench.type == EventInfo.EVENT_TYPE.B_NORMAL || bench.type == EventInfo.EVENT_TYPE.B_BETTING || bench.type == EventInfo.EVENT_TYPE.B_GUESS || bench.type == EventInfo.EVENT_TYPE.B_SPONSORED)
                    {
                        limit_SLI = opponent.MaxSLI;
                        limit_RAM = opponent.MaxRAM;

                        if (limit_SLI > ((MOBO)opponent.PC[2]).PCIx)
                        {
                            limit_SLI = ((MOBO)opponent.PC[2]).PCIx;
                        }
                        if (limit_RAM > ((MOBO)opponent.PC[2]).DIMMs)
                        {
                            limit_RAM = ((MOBO)opponent.PC[2]).DIMMs;
                        }

                        PCBuildActions_Get_HowManyCanFit(BotItems, 0, ((MOBO)opponent.PC[2]).PCIx);
                        PCBuildActions_Get_MultiplePartPerformance(BotItems, 0);

                        PCBuildActions_SortBy_Temporary(BotItems, 0, true);
                        PCBuildActions_Get_HowManyCanFit(BotItems, 0, ((MOBO)opponent.PC[2]).PCIx);

                        PCBuildActions_Get_HowManyCanFit(BotItems, 1, ((MOBO)opponent.PC[2]).DIMMs);
                        PCBuildActions_Get_MultiplePartPerformance(BotItems, 1);

                        PCBuildActions_SortBy_Temporary(BotItems, 1, true);
                        PCBuildActions_Get_HowManyCanFit(BotItems, 1, ((MOBO)opponent.PC[2]).DIMMs);

                    }


                    break;
                //RAM
                case 1:
                    // Same share cut and difficulty position as the CPU step. When the MOBO step
                    // has run first, the list contains only sticks of the board's DIMMType.
                    int ram_temp_limit = (int)(BotItems[step].Count * bench.ItemMaxLimit[step]) - 1;
                    if (ram_temp_limit < 0)
                    {
                        ram_temp_limit = 0;
                    }
                    BotItems[step].RemoveRange(ram_temp_limit + 1, BotItems[step].Count - (ram_temp_limit + 1));
                    itemID = (BotItems[step].Count - 1) * opponent.difficulty / 100;
                    if (itemID < 0)
                    {
                        itemID = 0;
                    }

                    // Copies are installed according to the count: slot 1 for the first stick and
                    // slots 7 to 11 for the second to sixth. Each AddPartToOpponentPC call clones
                    // the part, so every slot holds its own instance. A count of 0 adds nothing.
                    temp = (int)BotItems[step][itemID].temporary;

                    if (temp >= 1)
                    {
                        AddPartToOpponentPC(BotItems[step][itemID], opponent, 1);
                    }
                    if (temp >= 2)
                    {
                        AddPartToOpponentPC(BotItems[step][itemID], opponent, 7);

                    }
                    if (temp >= 3)
                    {
                        AddPartToOpponentPC(BotItems[step][itemID], opponent, 8);

                    }
                    if (temp >= 4)
                    {
                        AddPartToOpponentPC(BotItems[step][itemID], opponent, 9);

                    }
                    if (temp >= 5)
                    {
                        AddPartToOpponentPC(BotItems[step][itemID], opponent, 10);

                    }
                    if (temp >= 6)
                    {
                        AddPartToOpponentPC(BotItems[step][itemID], opponent, 11);

                    }

                    break;
                //GPU
                case 0:
                    // The same share and position formula as the MOBO step lands on the same
                    // position in the GPU list, though for NORMAL-type events the MOBO step may
                    // have re-ranked that list since.
                    int gpu_temp_limit = (int)(BotItems[step].Count * bench.ItemMaxLimit[step]) - 1;
                    if (gpu_temp_limit < 0)
                    {
                        gpu_temp_limit = 0;
                    }
                    BotItems[step].RemoveRange(gpu_temp_limit + 1, BotItems[step].Count - (gpu_temp_limit + 1));
                    itemID = (BotItems[step].Count - 1) * opponent.difficulty / 100;
                    if (itemID < 0)
                    {
                        itemID = 0;
                    }
                    // GPU copies go to slot 0 and then to slots 25, 26 and 27.
                    temp = (int)BotItems[step][itemID].temporary;

                    if (temp >= 1)
                    {
                        AddPartToOpponentPC(BotItems[step][itemID], opponent, 0);
                    }
                    if (temp >= 2)
                    {
                        AddPartToOpponentPC(BotItems[step][itemID], opponent, 25);

                    }
                    if (temp >= 3)
                    {
                        AddPartToOpponentPC(BotItems[step][itemID], opponent, 26);

                    }
                    if (temp >= 4)
                    {
                        AddPartToOpponentPC(BotItems[step][itemID], opponent, 27);

                    }
                    // Written on the bot field, which is the opponent that GenerateBotItemList
                    // passes in. The case step reads it to choose a case list by GPU count.
                    bot.PC_gpuCount = temp;



                    if (temp > 1)
                    {
                        // With more than one GPU, the first bridge whose Ways equals the count and
                        // whose Support text begins the GPU's name (compared in lower case) goes
                        // into slot 18. If no bridge matches, none is added.
                        for (int j = 0; j < BotItems[8].Count; j++)
                        {
                            if (((BRIDGE)BotItems[8][j]).Ways == temp && opponent.PC[0].name.ToLower().StartsWith(((BRIDGE)BotItems[8][j]).Support.ToLower()))
                            {
                                AddPartToOpponentPC(BotItems[8][j], opponent, 18);
                                break;
                            }
                        }


                    }

                    break;



                //PSU
                case 4:

                    // The wattage target is the power of everything chosen so far plus a reserve
                    // for parts later steps may add and for overclocking. Example: buildPower 300,
                    // MaxDATA 2, 3 case coolers, no GPU cooler and OCDifficulty 50 give 300 + 10 +
                    // 36 + 200 = 546.
                    int wattBuffer = opponent.buildPower;
                    wattBuffer += (opponent.MaxDATA * 5);
                    wattBuffer += (opponent.MaxCaseCoolers * 12);
                    if (opponent.GPUCooler)
                    {
                        // Reserves the power of the last entry in the full GPU cooler list.
                        wattBuffer += AllItems.instance.allItems[10][AllItems.instance.allItems[10].Length - 1].power;
                    }
                    //opponent OC difficulty
                    if (opponent.OCDifficulty >= 85)
                    {
                        // The overclock reserve rises by 50 for each tier of 10, from 50 at 15 up
                        // to 400 at 85 and above, and is 20 below 15.
                        wattBuffer += 400;
                    }
                    else if (opponent.OCDifficulty >= 75)
                    {
                        wattBuffer += 350;
                    }
                    else if (opponent.OCDifficulty >= 65)
                    {
                        wattBuffer += 300;
                    }
                    else if (opponent.OCDifficulty >= 55)
                    {
                        wattBuffer += 250;
                    }
                    else if (opponent.OCDifficulty >= 45)
                    {
                        wattBuffer += 200;
                    }
                    else if (opponent.OCDifficulty >= 35)
                    {
                        wattBuffer += 150;
                    }
                    else if (opponent.OCDifficulty >= 25)
                    {
                        wattBuffer += 100;
                    }
                    else if (opponent.OCDifficulty >= 15)
                    {
                        wattBuffer += 50;
                    }
                    else
                    {
                        wattBuffer += 20;
                    }



                    // priceTempVar sums the cheapest drive, case, DVD drive and audio part, so the
                    // PSU choice leaves that much of the remaining budget for them.
                    double availableTempBudget = bench.budgetLimit - opponent.buildPrice;


                    double priceTempVar = 0;

                    // Drives are sorted by price here only so the cheapest can be read at index 0.
                    // The DATA step ranks them again for every event type.
                    PCBuildActions_SortBy_CurrentPrice(BotItems, 3, true);
                    priceTempVar += BotItems[3][0].currentPrice;

                    PCBuildActions_SortBy_Temporary(BotItems, 3, true);
                    // Cases too, as POTATO and ECO events list them most expensive first.
                    PCBuildActions_SortBy_CurrentPrice(BotItems, 6, true);
                    priceTempVar += BotItems[6][0].currentPrice;

                    priceTempVar += BotItems[9][0].currentPrice;
                    priceTempVar += BotItems[12][0].currentPrice;

                    Debug.LogWarning("cash needed: " + priceTempVar + "; estimated power: " + wattBuffer + "can use on PSU: " + (availableTempBudget - priceTempVar));


                    // Walks the PSUs in list order for the first one with enough rating that is
                    // affordable. When the first one with enough rating is too expensive, or the
                    // list ends with no match, the wattage target drops by 50 and the walk
                    // restarts at index 0 (j = -1 before j++). It stops once the target goes
                    // below 0.
                    for (int j = 0; j < BotItems[step].Count; j++)
                    {
                        Debug.LogWarning("psu choosing: " + j);
                        // PSUs are in ascending price order, so the first one with enough rating
                        // is the cheapest that meets the target, and it is taken only if it costs
                        // strictly less than the money left after the reserved parts. Example:
                        // target 546 with 400 to spend, PSUs rated 500 at 50 and 600 at 450: the
                        // 600 is too expensive, the target drops to 496, and the 500 is taken.
                        if (BotItems[step][j].power >= wattBuffer)
                        {
                            //NEW IDEA BUY THE CHEAPEST THEN CORRECT PRICE AWAY
                            if (availableTempBudget - priceTempVar > BotItems[step][j].currentPrice)
                            {
                                // The break ends the walk with this PSU added. The only other way
                                // out is the target falling below 0.
                                AddPartToOpponentPC(BotItems[step][j], opponent, 4);
                                break;

                            }
                            else
                            {
                                Debug.LogWarning("BOT CHOSEN TOO EXPENSIVE PSU!!!");
                                wattBuffer -= 50;
                                j = -1;
                                if (wattBuffer < 0)
                                {
                                    Debug.LogWarning("DIDN'T FIND DECENT PSU");
                                    break;
                                }
                            }


                        }
                        else
                        {
                            
                            // Only reaching the last entry lowers the target, so each target gets
                            // a full pass over the list.
                            if (j == BotItems[step].Count - 1) //LAST ITEM & stll no item found
                            {
                                wattBuffer -= 50;
                                j = -1;
                                // Below 0 the walk ends with no PSU, and GenerateBot counts that
                                // attempt as failed.
                                if (wattBuffer < 0)
                                {
                                    Debug.LogWarning("DIDN'T FIND DECENT PSU");
                                    break;

                                }

                            }
                        }
                    }
                    break;

                //-------------------------------------------------
                //FROM NOW ON, BUDGET HAS TO BE PUSHED TO THE LIMIT
                //-------------------------------------------------

                //CASE 
                case 6:
                    // Candidates are fixed entries of the full case list
                    // AllItems.instance.allItems[6], chosen by GPU count, with a smaller set when
                    // less than 1000 of budget is left. The case is not taken from BotItems, and
                    // its price is checked only by the over-budget check after the step.
                    List<Item> cases = new List<Item>();

                    // Example: a budget of 2000 with 1200 spent leaves 800, so the smaller
                    // candidate sets are used.
                    if (bench.budgetLimit - opponent.buildPrice < 1000)
                    {
                        switch (opponent.PC_gpuCount)
                        {
                            case 1:
                                cases.Add(AllItems.instance.allItems[6][0]);
                                cases.Add(AllItems.instance.allItems[6][1]);
                                break;
                            case 2:
                                cases.Add(AllItems.instance.allItems[6][5]);
                                break;
                            case 3:
                                cases.Add(AllItems.instance.allItems[6][9]);
                                break;
                            case 4:
                                cases.Add(AllItems.instance.allItems[6][9]);
                                break;
                            default:
                                break;
                        }
                        //ONLY BREAKERS WITH GLASS
                        if (bench.sponsor == BenchmarkInfo.SPONSOR.MORTAR)
                        {
                            // The MORTAR sponsor replaces the GPU-count choice with its own three
                            // entries.
                            cases.Clear();
                            cases.Add(AllItems.instance.allItems[6][3]);
                            cases.Add(AllItems.instance.allItems[6][2]);
                            cases.Add(AllItems.instance.allItems[6][1]);

                        }

                        // The index uses integer division: difficulty / 100 is 0 below 100, which
                        // selects the last candidate, and 1 at 100, which selects the first.
                        // Example with 3 candidates: difficulty 80 picks index 2 and difficulty
                        // 100 picks index 0.
                        AddPartToOpponentPC(cases[(cases.Count - 1) * (1 - opponent.difficulty / 100)], opponent, 6);
                    }
                    else
                    {
                        switch (opponent.PC_gpuCount)
                        {
                            case 1:
                                cases.Add(AllItems.instance.allItems[6][4]);
                                cases.Add(AllItems.instance.allItems[6][3]);
                                cases.Add(AllItems.instance.allItems[6][2]);
                                cases.Add(AllItems.instance.allItems[6][1]);
                                break;
                            case 2:
                                cases.Add(AllItems.instance.allItems[6][6]);
                                cases.Add(AllItems.instance.allItems[6][5]);
                                cases.Add(AllItems.instance.allItems[6][4]);
                                cases.Add(AllItems.instance.allItems[6][3]);
                                break;
                            case 3:
                                cases.Add(AllItems.instance.allItems[6][7]);
                                cases.Add(AllItems.instance.allItems[6][9]);
                                cases.Add(AllItems.instance.allItems[6][8]);
                                cases.Add(AllItems.instance.allItems[6][6]);
                                cases.Add(AllItems.instance.allItems[6][5]);
                                cases.Add(AllItems.instance.allItems[6][4]);
                                break;
                            case 4:
                                cases.Add(AllItems.instance.allItems[6][7]);
                                cases.Add(AllItems.instance.allItems[6][9]);
                                break;
                            default:
                                break;
                        }

                        // Same index rule over the larger set; with 4 candidates, any difficulty
                        // below 100 takes index 3 and 100 takes index 0.
                        AddPartToOpponentPC(cases[(cases.Count - 1) * (1 - opponent.difficulty / 100)], opponent, 6);

                    }
                    //CORRECT MAX DATA
                    if (opponent.MaxDATA > ((PCCASE)opponent.PC[6]).supportedDATACount)
                    {
                        // The drive count may not exceed what the case supports, so a DATA step
                        // run after this installs at most supportedDATACount drives. The PSU
                        // reserve was computed with the earlier MaxDATA.
                        opponent.MaxDATA = ((PCCASE)opponent.PC[6]).supportedDATACount;
                    }

                    break;

                //DATA
                case 3:

                    //UPDATE BUDGET

                    availableTempBudget = bench.budgetLimit - opponent.buildPrice;
                    // A fifth of the money left becomes the drive budget; e.g. 500 left gives 100.
                    // It is stored in limitPrice[3], and so in bench.limitPrice[3], where
                    // HowManyCanFit reads it.
                    double tempBudget = (availableTempBudget * 0.2f);

                    limitPrice[3] = (int)tempBudget; //20%


                    // With overclocking on and less than 300 left, only one drive is allowed.
                    if (bot.OCDifficulty != 0 && availableTempBudget < 300)
                    {
                        bot.MaxDATA = 1;
                    }


                    if (bench.type == EventInfo.EVENT_TYPE.B_NORMAL || bench.type == EventInfo.EVENT_TYPE.B_BETTING || bench.type == EventInfo.EVENT_TYPE.B_GUESS || bench.type == EventInfo.EVENT_TYPE.B_SPONSORED)
                    {

                        
                        // For NORMAL-type events, temporary becomes the copy count within the new
                        // slice and then the total price of those copies. Example: slice 100 and a
                        // drive at 40 give 2 copies (if MaxDATA allows) and a total of 80. A drive
                        // priced above the slice gets 0 copies and a total of 0.
                        PCBuildActions_Get_HowManyCanFit(BotItems, step, opponent.MaxDATA);
                        PCBuildActions_Get_MultiplePrice(BotItems, step);
                    }
                    // Removes drives whose temporary is 0. RemoveAt shifts later items down, so
                    // j-- reads the same index again. In other event types temporary is 1 from
                    // ranking, so nothing is removed.
                    for (int j = 0; j < BotItems[3].Count; j++)
                    {
                        if (BotItems[3][j].temporary == 0) 
                        {
                            BotItems[3].RemoveAt(j);
                            j--;
                        }
                    }
                    // If no drive is left, a fresh clone of entry [3][1] of the full list, with a
                    // new price, is added so the step still has one drive to pick.
                    if (BotItems[3].Count == 0 )
                    {
                        BotItems[3].Add(Instantiate(AllItems.instance.allItems[3][1]));
                        BotItems[3][0].GetNewerPrice();
                                 
                    }
                        
                    // Drives are re-ranked by the combined performance of the copies that fit, and
                    // temporary is then reset to the copy count, as in GenerateBotItemList but
                    // with the new slice and MaxDATA.
                    if (bench.type == EventInfo.EVENT_TYPE.B_NORMAL || bench.type == EventInfo.EVENT_TYPE.B_BETTING || bench.type == EventInfo.EVENT_TYPE.B_GUESS || bench.type == EventInfo.EVENT_TYPE.B_SPONSORED)
                    {

                        
               
                        PCBuildActions_Get_HowManyCanFit(BotItems, step, opponent.MaxDATA);
                        
                        PCBuildActions_Get_MultiplePartPerformance(BotItems, step);
                        
                        PCBuildActions_SortBy_Temporary(BotItems, 3, true);
                        
                        PCBuildActions_Get_HowManyCanFit(BotItems, step, opponent.MaxDATA);

                    }
                    // Other events rank as in GenerateBotItemList: POTATO puts the strongest
                    // first, ECO the highest draw first, and the FPS events the best ratio last.
                    if (bench.type == EventInfo.EVENT_TYPE.B_POTATO)
                    {
                        PCBuildActions_Get_ResetTemporary(BotItems, step);
                        PCBuildActions_SortBy_Performance(BotItems, step, false);
                    }
                    if (bench.type == EventInfo.EVENT_TYPE.B_ECO)
                    {
                        PCBuildActions_SortBy_Power(BotItems, step, false);
                    }
                    if (bench.type == EventInfo.EVENT_TYPE.B_FPS_DOLLAR || bench.type == EventInfo.EVENT_TYPE.B_FPS_W )
                    {
                        PCBuildActions_SortBy_Performance(BotItems, step, true);
                    }

                    // Pick by difficulty over the re-ranked drives; e.g. 5 drives at difficulty 50
                    // gives 4 × 50 / 100 = 2.
                    itemID = (BotItems[step].Count - 1) * opponent.difficulty / 100;
                    if (itemID < 0)
                    {
                        itemID = 0;
                    }
                    // When the pick is index 0 and shows 0 copies, one copy is forced so that this
                    // drive is still installed.
                    if (itemID == 0&& BotItems[step][itemID].temporary == 0)
                    {
                        BotItems[step][itemID].temporary = 1;
                       
                       
                    }


                    // The count is capped at MaxDATA. Copies go to slot 3 and then to slots 13 to
                    // 17.
                    temp = (int)BotItems[step][itemID].temporary;
                    if (temp > opponent.MaxDATA)
                    {
                        temp = opponent.MaxDATA;
                    }
                    if (temp >= 1)
                    {
                        AddPartToOpponentPC(BotItems[step][itemID], opponent, 3);
                    }
                    if (temp >= 2)
                    {
                        AddPartToOpponentPC(BotItems[step][itemID], opponent, 13);

                    }
                    if (temp >= 3)
                    {
                        AddPartToOpponentPC(BotItems[step][itemID], opponent, 14);

                    }
                    if (temp >= 4)
                    {
                        AddPartToOpponentPC(BotItems[step][itemID], opponent, 15);

                    }
                    if (temp >= 5)
                    {
                        AddPartToOpponentPC(BotItems[step][itemID], opponent, 16);

                    }
                    if (temp >= 6)
                    {
                        AddPartToOpponentPC(BotItems[step][itemID], opponent, 17);

                    }
                    break;

                //DVD DRIVE
                case 9:
                    // For NORMAL-type and POTATO events the list is still in ascending price
                    // order, and the walk takes the last drive that fits the money left: the one
                    // before the first too-expensive entry, or the last entry when all fit.
                    // Example: 60 left and prices 20, 45, 70: 70 is too expensive, so 45 is taken.
                    availableTempBudget = bench.budgetLimit - opponent.buildPrice;
                    tempBudget = availableTempBudget;

                    if (bench.type == EventInfo.EVENT_TYPE.B_NORMAL || bench.type == EventInfo.EVENT_TYPE.B_POTATO || bench.type == EventInfo.EVENT_TYPE.B_BETTING || bench.type == EventInfo.EVENT_TYPE.B_GUESS || bench.type == EventInfo.EVENT_TYPE.B_SPONSORED)
                    {
                        for (int j = 0; j < BotItems[step].Count; j++)
                        {
                            if (BotItems[step][j].currentPrice > tempBudget)
                            {

                                if (j > 0)
                                {
                                    AddPartToOpponentPC(BotItems[step][j - 1], opponent, 19);

                                }

                                break;
                            }
                            else
                            {
                                if (j == BotItems[step].Count - 1)
                                {
                                    AddPartToOpponentPC(BotItems[step][j], opponent, 19);
                                }
                            }
                        }
                        // If even the first entry costs more than is left, that cheapest entry is
                        // added anyway, which takes the build over budget.
                        if (opponent.PC[19] == null || opponent.PC[19].type == -1)
                        {
                            AddPartToOpponentPC(BotItems[step][0], opponent, 19);
                        }
                    }
                    // FPS_DOLLAR sorts the most expensive first, so a higher difficulty picks a
                    // cheaper drive.
                    if (bench.type == EventInfo.EVENT_TYPE.B_FPS_DOLLAR)
                    {
                        PCBuildActions_SortBy_CurrentPrice(BotItems, 9, false);
                        itemID = (BotItems[step].Count - 1) * opponent.difficulty / 100;
                        if (itemID < 0)
                        {
                            itemID = 0;
                        }
                        AddPartToOpponentPC(BotItems[step][itemID], opponent, 19);
                    }
                    // ECO and FPS_W sort by power draw, highest first, so a higher difficulty
                    // picks a drive that draws less.
                    if (bench.type == EventInfo.EVENT_TYPE.B_ECO || bench.type == EventInfo.EVENT_TYPE.B_FPS_W)
                    {
                        PCBuildActions_SortBy_Power(BotItems, 9, false);

                        itemID = (BotItems[step].Count - 1) * opponent.difficulty / 100;
                        if(itemID < 0)
                        {
                            itemID = 0;
                        }
                        AddPartToOpponentPC(BotItems[step][itemID], opponent, 19);
                    }
                    
                    break;


                //AUDIO
                case 12:
                    // Audio takes the first entry, which is the cheapest after the ascending price
                    // sort, with no budget check.
                    AddPartToOpponentPC(BotItems[step][0], opponent, 24);
                    break;

                //CASECOOLER
                case 11:

                    // The budget here is the money left minus the cheapest GPU cooler, when
                    // GPUCooler is on and that cooler is affordable, so a GPU cooler step keeps
                    // money for one.
                    availableTempBudget = bench.budgetLimit - opponent.buildPrice;
                    tempBudget = availableTempBudget;
                    //temporarily add gpu cooler
                    if (opponent.GPUCooler)
                    {
                        if (tempBudget >= BotItems[10][0].currentPrice)
                        {
                            tempBudget -= BotItems[10][0].currentPrice;
                        }
                    }

                    bool foundCooler = false;
                    //if not available, skip that!
                    if (opponent.MaxCaseCoolers > 0 && tempBudget >= BotItems[step][0].currentPrice)
                    {
                        // Counts come from limitPrice[11], which a GPU cooler step run earlier
                        // with GPUCooler on has set to the money it saw. They are capped at
                        // MaxCaseCoolers and sorted largest count first.
                        PCBuildActions_Get_HowManyCanFit(BotItems, 11, opponent.MaxCaseCoolers);
                        PCBuildActions_SortBy_Temporary(BotItems, 11, false);

                    }
                    else
                    {
                        // When no case coolers are allowed, or not even the cheapest one is
                        // affordable, the loop is skipped and temp stays 0, so none are added.
                        foundCooler = true;
                    }

                    itemID = 0;
                    temp = 0;
                    // Lowers the count of the top entry until its copies fit the budget,
                    // re-sorting after each drop so index 0 again holds the largest count.
                    // Example: 50 to spend and a top cooler at 20 with 3 copies costs 60; it drops
                    // to 2 copies (40) and, if still on top, is taken twice. A count that reaches
                    // 0 costs 0 and ends the loop with nothing added.
                    while (!foundCooler)
                    {
                        temp = (int)BotItems[step][itemID].temporary;
                        if (BotItems[step][itemID].currentPrice * temp > tempBudget)
                        {
                            BotItems[step][itemID].temporary--;
                            PCBuildActions_SortBy_Temporary(BotItems, 11, false);

                        }
                        else
                        {
                            foundCooler = true;
                        }

                    }

                    // Copies go to slots 21, 22 and 23.
                    if (temp >= 1)
                    {
                        AddPartToOpponentPC(BotItems[step][itemID], opponent, 21);
                    }
                    if (temp >= 2)
                    {
                        AddPartToOpponentPC(BotItems[step][itemID], opponent, 22);

                    }
                    if (temp >= 3)
                    {
                        AddPartToOpponentPC(BotItems[step][itemID], opponent, 23);

                    }
                    break;


                //GPU COOLER
                case 10:
                    // Runs only when GPUCooler is on. It uses the same walk as the DVD step over
                    // the ascending price list and puts the most expensive cooler within the money
                    // left into slot 20; if the first entry already costs too much, no cooler is
                    // added.
                    availableTempBudget = bench.budgetLimit - opponent.buildPrice;
                    tempBudget = availableTempBudget;

                    if (opponent.GPUCooler)
                    {
                        // The money left is also written to limitPrice[11], and so to
                        // bench.limitPrice[11]; a later case cooler step divides it by cooler
                        // prices to get its counts.
                        limitPrice[11] = (int)tempBudget;
                        for (int j = 0; j < BotItems[step].Count; j++)
                        {
                            if (BotItems[step][j].currentPrice > tempBudget)
                            {

                                if (j > 0)
                                {
                                    AddPartToOpponentPC(BotItems[step][j - 1], opponent, 20);

                                }

                                break;
                            }
                            else
                            {
                                if (j == BotItems[step].Count - 1)
                                {
                                    AddPartToOpponentPC(BotItems[step][j], opponent, 20);
                                }
                            }
                        }
                    }

                    break;
                default:
                    break;
            }


            //--->
            //CHECK AFTER EVERY STEP IF BUILD PRICE IS OVER BUDGET
            //REMOVE PART&REPLACE IF NECESSARY
            //--->
            if (opponent.buildPrice > bench.budgetLimit)
            {
                // Checked after every step. With more than 100 W of headroom (e.g. a 650 W PSU for
                // a 400 W build), the loop searches AllItems.instance.AvailableItems[4] for
                // ratings below the current PSU but above buildPower. Each match lowers the bar,
                // so the search ends on the lowest-rated PSU that is still above buildPower.
                if (opponent.PC[4] != null && opponent.PC[4].power - opponent.buildPower > 100)
                {
                    Item comparedItem = opponent.PC[4];
                    for (int j = 0; j < AllItems.instance.AvailableItems[4].Count; j++)
                    {
                        if (AllItems.instance.AvailableItems[4][j].power < comparedItem.power && AllItems.instance.AvailableItems[4][j].power > opponent.buildPower)
                        {
                            comparedItem = AllItems.instance.AvailableItems[4][j];
                        }
                    }
                    // Slot 4 is cleared first, but AddPartToOpponentPC only adds the new price, so
                    // RefreshBuildPrice recomputes the total from all filled slots. The new PSU is
                    // taken from AllItems.instance.AvailableItems rather than the price-updated
                    // clones, and no other part changes, so the build can still be over budget and
                    // fail in GenerateBot.
                    if (comparedItem != opponent.PC[4])
                    {
                        //REMOVE PRICE OF THE CURRENT PART
                        opponent.PC[4] = null;

                        AddPartToOpponentPC(comparedItem, opponent, 4);
                        opponent.buildPrice = RefreshBuildPrice(opponent.PC);


                    }
                }

            }
        }
    }
    /// <summary>
    /// Sets the opponent's overclock difficulty from its difficulty, then sets it to 0 for the ECO,
    /// FPS_DOLLAR, FPS_W, POTATO and GUESS program types. At 0, ManageBotOverclocking2 tries no
    /// part at all.
    /// </summary>
    public void RefreshBotOCDifficulty(BenchmarkInfo tBench, Opponent bot)
    {
        // InverseLerp returns 0..1, scaled to a percentage. Example: difficulty 70 gives 50; 40 or
        // below gives 0 and 100 or above gives 100.
        bot.OCDifficulty = (int)(Mathf.InverseLerp(40,100,(float)(bot.difficulty)) * 100);

        if (tBench.programType == BenchmarkInfo.PROGRAM_TYPE.ECO || tBench.programType == BenchmarkInfo.PROGRAM_TYPE.FPS_DOLLAR
            || tBench.programType == BenchmarkInfo.PROGRAM_TYPE.FPS_W || tBench.programType == BenchmarkInfo.PROGRAM_TYPE.POTATO
            || tBench.programType == BenchmarkInfo.PROGRAM_TYPE.GUESS)
        {
            bot.OCDifficulty = 0;
        }
    }
    /// <summary>
    /// Overclocks one slot through OCManager and backs off until OCManager reports the overclock as
    /// possible. Each call first resets bot.OCDifficulty to the saved level, so every part starts
    /// from the same level rather than where the previous part ended.
    /// </summary>
    private void TryToOCPart(Item[] PC, int slotID, int OCBackup)
    {
        int ocValue = 0; bool possibleOC = false;

        // The existence check reads bot.PC, the field. In every call from ManageBotOverclocking2
        // the PC argument is that same array. Slots that are null or type -1 are skipped entirely.
        if (bot.PC[slotID] != null && bot.PC[slotID].type != -1) //IF THIS PART EXISTS
        {
            bot.OCDifficulty = OCBackup; //RESET WHOLE SEQUENCE
            // Current_PC is set before Overclock is called, so OCManager works on this build.
            OCManager.Current_PC = PC; //UPDATE PC STATE FOR OC
            OCManager.Overclock(PC[slotID], bot.PC); //TRY TO OVERCLOCK
            switch (slotID)
            {
                //GPU
                case 0:
                case 25:
                case 26:
                case 27:
                    // The requested overclock is the OCDifficulty share of the gap between a
                    // part's maximum and current speed. Example GPU: max 1800, clock 1500 and
                    // level 60 give 300 × 60 / 100 = 180. CPU speeds are multiplied by 1000 and
                    // truncated first, so 4.2 and 3.6 give a gap of 600 before the share is
                    // applied.
                    ocValue = (((GPU)bot.PC[slotID]).MaxClockSpeed - ((GPU)bot.PC[slotID]).ClockSpeed) * bot.OCDifficulty / 100;
                    break;
                //CPU
                case 5:
                    ocValue = ((int)(((CPU)bot.PC[slotID]).MaxClockSpeed * 1000) - (int)(((CPU)bot.PC[slotID]).ClockSpeed * 1000)) * bot.OCDifficulty / 100;
                    break;
                //RAM
                case 1:
                case 7:
                case 8:
                case 9:
                case 10:
                case 11:
                    ocValue = (((RAM)bot.PC[slotID]).MaxFrequency - ((RAM)bot.PC[slotID]).Frequency) * bot.OCDifficulty / 100;
                    break;

            }

            // The request is set before CountOverclockChance is called, the same order used after
            // each back-off below.
            OCManager.SetOCValue(ocValue);
            OCManager.CountOverclockChance();

            // Each failed check lowers the level by 5, never below 1, and recomputes the request.
            // From 50 the levels go 45, 40, and so on down to 5, then 0 becomes 1, after which the
            // loop ends with no further check or ConfirmOverclock. A starting level of 1 or less
            // skips the loop.
            while (bot.OCDifficulty > 1)
            {
                possibleOC = OCManager.CheckIfOverclockPossible();
                if (possibleOC)
                {
                    // The first check that reports the overclock as possible confirms it and ends
                    // the back-off.
                    OCManager.ConfirmOverclock(); break;
                }
                else
                {
                    //DECREASE OCDIFFICULTY
                    bot.OCDifficulty -= 5;
                    if (bot.OCDifficulty <= 0)
                    {
                        bot.OCDifficulty = 1;

                    }

                    UnityEngine.Debug.LogError("!!! (OC LEVEL DECREASED)" + bot.OCDifficulty);
                    switch (slotID)
                    {
                        //GPU
                        case 0:
                        case 25:
                        case 26:
                        case 27:
                            ocValue = (((GPU)bot.PC[slotID]).MaxClockSpeed - ((GPU)bot.PC[slotID]).ClockSpeed) * bot.OCDifficulty / 100;
                            break;
                        //CPU
                        case 5:
                            ocValue = ((int)(((CPU)bot.PC[slotID]).MaxClockSpeed * 1000) - (int)(((CPU)bot.PC[slotID]).ClockSpeed * 1000)) * bot.OCDifficulty / 100;
                            break;
                        //RAM
                        case 1:
                        case 7:
                        case 8:
                        case 9:
                        case 10:
                        case 11:
                            ocValue = (((RAM)bot.PC[slotID]).MaxFrequency - ((RAM)bot.PC[slotID]).Frequency) * bot.OCDifficulty / 100;
                            break;

                    }

                    OCManager.SetOCValue(ocValue);
                    OCManager.CountOverclockChance();

                }

            }
            // After each part, the manager's build power is recomputed from the PC, leaving out
            // the PSU slot.
            OCManager.Current_buildPower = (int)RefreshBuildPower(bot.PC);

        }





    }
    /// <summary>
    /// Runs the overclock pass on the finished build and then refreshes its scores. OCManager first
    /// receives the build and its power. For BALANCED, BTC, GAMES, MATH, CPU_1_THREAD, _3D and
    /// FPS_DOLLAR the slots are tried in the same order: CPU (5), RAM (1 and 7 to 11), then GPUs (0
    /// and 25 to 27). ECO, FPS_W, POTATO and any other program type try no part.
    /// </summary>
    private void ManageBotOverclocking2(Opponent bot)
    {

        OCManager.Current_buildPower = bot.buildPower;
        OCManager.Current_PC = bot.PC;
        // Saved once, so every part starts from the level set before this pass. bot.OCDifficulty
        // is left at whatever level the last part backed off to.
        int OCDifficultyBackup = bot.OCDifficulty;
        // A level of 0 or less skips all part overclocking, but the scores below are still
        // refreshed.
        if (bot.OCDifficulty > 0)
        {
            if (bench.programType == BenchmarkInfo.PROGRAM_TYPE.BALANCED) // BALANCED
            {
                TryToOCPart(bot.PC, 5, OCDifficultyBackup);
                TryToOCPart(bot.PC, 1, OCDifficultyBackup);
                TryToOCPart(bot.PC, 7, OCDifficultyBackup);
                TryToOCPart(bot.PC, 8, OCDifficultyBackup);
                TryToOCPart(bot.PC, 9, OCDifficultyBackup);
                TryToOCPart(bot.PC, 10, OCDifficultyBackup);
                TryToOCPart(bot.PC, 11, OCDifficultyBackup);
                TryToOCPart(bot.PC, 0, OCDifficultyBackup);
                TryToOCPart(bot.PC, 25, OCDifficultyBackup);
                TryToOCPart(bot.PC, 26, OCDifficultyBackup);
                TryToOCPart(bot.PC, 27, OCDifficultyBackup);



            }
            else if (bench.programType == BenchmarkInfo.PROGRAM_TYPE.BTC)//BTC
            {
                TryToOCPart(bot.PC, 5, OCDifficultyBackup);
                TryToOCPart(bot.PC, 1, OCDifficultyBackup);
                TryToOCPart(bot.PC, 7, OCDifficultyBackup);
                TryToOCPart(bot.PC, 8, OCDifficultyBackup);
                TryToOCPart(bot.PC, 9, OCDifficultyBackup);
                TryToOCPart(bot.PC, 10, OCDifficultyBackup);
                TryToOCPart(bot.PC, 11, OCDifficultyBackup);
                TryToOCPart(bot.PC, 0, OCDifficultyBackup);
                TryToOCPart(bot.PC, 25, OCDifficultyBackup);
                TryToOCPart(bot.PC, 26, OCDifficultyBackup);
                TryToOCPart(bot.PC, 27, OCDifficultyBackup);
            }
            else if (bench.programType == BenchmarkInfo.PROGRAM_TYPE.GAMES)//GAMES
            {
                TryToOCPart(bot.PC, 5, OCDifficultyBackup);
                TryToOCPart(bot.PC, 1, OCDifficultyBackup);
                TryToOCPart(bot.PC, 7, OCDifficultyBackup);
                TryToOCPart(bot.PC, 8, OCDifficultyBackup);
                TryToOCPart(bot.PC, 9, OCDifficultyBackup);
                TryToOCPart(bot.PC, 10, OCDifficultyBackup);
                TryToOCPart(bot.PC, 11, OCDifficultyBackup);
                TryToOCPart(bot.PC, 0, OCDifficultyBackup);
                TryToOCPart(bot.PC, 25, OCDifficultyBackup);
                TryToOCPart(bot.PC, 26, OCDifficultyBackup);
                TryToOCPart(bot.PC, 27, OCDifficultyBackup);
            }
            else if (bench.programType == BenchmarkInfo.PROGRAM_TYPE.MATH || BenchmarkInfo.PROGRAM_TYPE.CPU_1_THREAD == bench.programType)//MATH
            {
                TryToOCPart(bot.PC, 5, OCDifficultyBackup);
                TryToOCPart(bot.PC, 1, OCDifficultyBackup);
                TryToOCPart(bot.PC, 7, OCDifficultyBackup);
                TryToOCPart(bot.PC, 8, OCDifficultyBackup);
                TryToOCPart(bot.PC, 9, OCDifficultyBackup);
                TryToOCPart(bot.PC, 10, OCDifficultyBackup);
                TryToOCPart(bot.PC, 11, OCDifficultyBackup);
                TryToOCPart(bot.PC, 0, OCDifficultyBackup);
                TryToOCPart(bot.PC, 25, OCDifficultyBackup);
                TryToOCPart(bot.PC, 26, OCDifficultyBackup);
                TryToOCPart(bot.PC, 27, OCDifficultyBackup);
            }
            else if (bench.programType == BenchmarkInfo.PROGRAM_TYPE._3D)//3D
            {
                TryToOCPart(bot.PC, 5, OCDifficultyBackup);
                TryToOCPart(bot.PC, 1, OCDifficultyBackup);
                TryToOCPart(bot.PC, 7, OCDifficultyBackup);
                TryToOCPart(bot.PC, 8, OCDifficultyBackup);
                TryToOCPart(bot.PC, 9, OCDifficultyBackup);
                TryToOCPart(bot.PC, 10, OCDifficultyBackup);
                TryToOCPart(bot.PC, 11, OCDifficultyBackup);
                TryToOCPart(bot.PC, 0, OCDifficultyBackup);
                TryToOCPart(bot.PC, 25, OCDifficultyBackup);
                TryToOCPart(bot.PC, 26, OCDifficultyBackup);
                TryToOCPart(bot.PC, 27, OCDifficultyBackup);
            }
            else if (bench.programType == BenchmarkInfo.PROGRAM_TYPE.FPS_DOLLAR)//FPS DOLLAR
            {
                TryToOCPart(bot.PC, 5, OCDifficultyBackup);
                TryToOCPart(bot.PC, 1, OCDifficultyBackup);
                TryToOCPart(bot.PC, 7, OCDifficultyBackup);
                TryToOCPart(bot.PC, 8, OCDifficultyBackup);
                TryToOCPart(bot.PC, 9, OCDifficultyBackup);
                TryToOCPart(bot.PC, 10, OCDifficultyBackup);
                TryToOCPart(bot.PC, 11, OCDifficultyBackup);
                TryToOCPart(bot.PC, 0, OCDifficultyBackup);
                TryToOCPart(bot.PC, 25, OCDifficultyBackup);
                TryToOCPart(bot.PC, 26, OCDifficultyBackup);
                TryToOCPart(bot.PC, 27, OCDifficultyBackup);
            }
            else if (bench.programType == BenchmarkInfo.PROGRAM_TYPE.ECO)//ECO
            {

            }
            else if (bench.programType == BenchmarkInfo.PROGRAM_TYPE.FPS_W)//FPS W
            {

            }
            else if (bench.programType == BenchmarkInfo.PROGRAM_TYPE.POTATO)//POTATO
            {

            }
        }



        //REFRESH BENCH SCORE
        bot.benchScore = BenchmarkPC(bot.PC);
        // The score and the power come from the PC after overclocking. Per-part bench_perf is then
        // refreshed for display: the GPU in slot 0 only, every RAM slot, and the CPU with its
        // plain BenchmarkCPU score, without integrated graphics.
        bot.buildPower = (int)RefreshBuildPower(bot.PC);

        if (bot.PC[0] != null && bot.PC[0].type !=-1)
        {
            bot.PC[0].bench_perf = BenchmarkGPU((GPU)bot.PC[0]);
        }

        if(bot.PC[1] != null && bot.PC[1].type != -1)
        {
            bot.PC[1].bench_perf = BenchmarkRAM((RAM)bot.PC[1]);
        }
        if (bot.PC[7] != null && bot.PC[7].type != -1)
        {
            bot.PC[7].bench_perf = BenchmarkRAM((RAM)bot.PC[7]);
        }
        if (bot.PC[8] != null && bot.PC[8].type != -1)
        {
            bot.PC[8].bench_perf = BenchmarkRAM((RAM)bot.PC[8]);
        }
        if (bot.PC[9] != null && bot.PC[9].type != -1)
        {
            bot.PC[9].bench_perf = BenchmarkRAM((RAM)bot.PC[9]);
        }
        if (bot.PC[10] != null && bot.PC[10].type != -1)
        {
            bot.PC[10].bench_perf = BenchmarkRAM((RAM)bot.PC[10]);
        }
        if (bot.PC[11] != null && bot.PC[11].type != -1)
        {
            bot.PC[11].bench_perf = BenchmarkRAM((RAM)bot.PC[11]);
        }
        if (bot.PC[5] != null && bot.PC[5].type != -1)
        {
            bot.PC[5].bench_perf = BenchmarkCPU((CPU)bot.PC[5]);
        }

    }


    private void ManageBotOverclocking(Opponent bot)
    {
        if (bot.OCDifficulty > 0)
        {
            switch (bench.programType)
            {
                case BenchmarkInfo.PROGRAM_TYPE.BALANCED://BALANCED
                    break;
                case BenchmarkInfo.PROGRAM_TYPE.GAMES://GAMES
                    break;
            }

        }
    }

    /// <summary>
    /// Scores a whole PC for the current bench. Part scores are summed by kind: the GPUs,
    /// integrated graphics when slot 0 has no GPU, every RAM slot, the CPU, and every drive. The
    /// event type then reshapes the total: POTATO inverts it, FPS_DOLLAR and FPS_W turn it into a
    /// ratio, and a BTC program replaces it with MineBitcoinAmmount.
    /// </summary>
    public float BenchmarkPC(Item[] PC)
    {
        float benchScore = 0;
        int buildPower = 0;
        float GPUScore = 0;
        float RAMScore = 0;
        float CPUScore = 0;
        float DATAscore = 0;

        //ADD POWER
        for (int i = 0; i < AllItems.instance.ItemsInSlots[0].Count; i++)
        {
            // Sums the power of slots below ItemsInSlots[0].Count, except the PSU (4). Unlike
            // RefreshBuildPower, this loop also counts items marked type -1.
            if (PC[i] != null && i != 4)
            {
                buildPower += PC[i].power;
            }
        }


        //GPU
        if (PC[0] != null && PC[0].type != -1)
        {
            GPUScore += BenchmarkGPU((GPU)PC[0]);
        }

        //SLI GPU
        if (PC[25] != null && PC[25].type != -1)
        {
            // Each extra GPU counts for less: slot 25 at 0.8, 26 at 0.55 and 27 at 0.38 of its own
            // score, the same weights MultiplePartPerformance uses when ranking. Four GPUs scoring
            // 1000 each give 2730.
            GPUScore += BenchmarkGPU((GPU)PC[25]) * 0.8f;
        }

        if (PC[26] != null && PC[26].type != -1)
        {
            GPUScore += BenchmarkGPU((GPU)PC[26]) * 0.55f;
        }

        if (PC[27] != null && PC[27].type != -1)
        {
            GPUScore += BenchmarkGPU((GPU)PC[27]) * 0.38f;
        }

        // With no discrete GPU, the CPU's integrated graphics are scored. A build without a CPU
        // (none fitted the budget) scores no graphics.
        if((PC[0] == null || PC[0].type == -1) && PC[5] != null && PC[5].type != -1)
        {
            //if there is not GPU use the iGPU
            GPUScore += BenchmarkIGPU((CPU)PC[5]);


        }

        //RAMS
        if (PC[1] != null && PC[1].type != -1)
        {
            RAMScore += BenchmarkRAM((RAM)PC[1]);
        }
        if (PC[7] != null && PC[7].type != -1)
        {
            RAMScore += BenchmarkRAM((RAM)PC[7]);
        }
        if (PC[8] != null && PC[8].type != -1)
        {
            RAMScore += BenchmarkRAM((RAM)PC[8]);
        }
        if (PC[9] != null && PC[9].type != -1)
        {
            RAMScore += BenchmarkRAM((RAM)PC[9]);
        }
        if (PC[10] != null && PC[10].type != -1)
        {
            RAMScore += BenchmarkRAM((RAM)PC[10]);
        }
        if (PC[11] != null && PC[11].type != -1)
        {
            RAMScore += BenchmarkRAM((RAM)PC[11]);
        }


        //CPU
        if (PC[5] != null && PC[5].type != -1)
        {
            CPUScore += BenchmarkCPU((CPU)PC[5]);
        }

        //DATA


        if (PC[3] != null && PC[3].type != -1)
        {
            // Every drive is scored against the board in slot 2, whose SATA level caps the speed
            // of drives other than HDDs.
            DATAscore += BenchmarkDATA((DATA)PC[3], (MOBO)PC[2]);

        }
        if (PC[13] != null && PC[13].type != -1)
        {

            DATAscore += BenchmarkDATA((DATA)PC[13], (MOBO)PC[2]);
        }
        if (PC[14] != null && PC[14].type != -1)
        {

            DATAscore += BenchmarkDATA((DATA)PC[14], (MOBO)PC[2]);
        }
        if (PC[15] != null && PC[15].type != -1)
        {

            DATAscore += BenchmarkDATA((DATA)PC[15], (MOBO)PC[2]);
        }
        if (PC[16] != null && PC[16].type != -1)
        {

            DATAscore += BenchmarkDATA((DATA)PC[16], (MOBO)PC[2]);
        }
        if (PC[17] != null && PC[17].type != -1)
        {

            DATAscore += BenchmarkDATA((DATA)PC[17], (MOBO)PC[2]);
        }

        //TOTAL EVENT MODIFIERS--------------------------------------------------------------------------------------------

        Debug.Log((PC[0] != null ? PC[0].name : "") + " = gpuScore: " + GPUScore + "; cpuScore: " + CPUScore + "; ramScore: " + RAMScore + "; dataScore: " + DATAscore + "; Overall: " + (GPUScore + CPUScore + RAMScore + DATAscore));
        // The unmodified sum; the event adjustments below either replace it or divide it.
        benchScore = GPUScore + CPUScore + RAMScore + DATAscore;
        if (bench.type == EventInfo.EVENT_TYPE.B_POTATO)
        {
            // POTATO inverts the total: a raw 300000 gives 50000, so a weaker build scores higher.
            benchScore = 350000 - benchScore;
        }
        if (bench.type == EventInfo.EVENT_TYPE.B_FPS_DOLLAR)
        {
            double priceSum = 0;

            for (int i = 0; i < AllItems.instance.ItemsInSlots[0].Count; i++)
            {
                if (PC[i] != null && i != 4)
                {
                    priceSum += PC[i].currentPrice;
                }
            }
            // Example: a raw 20000 over parts costing 1000 in total, PSU excluded, gives 20.
            benchScore /= (float)priceSum;
        }

        if (bench.type == EventInfo.EVENT_TYPE.B_FPS_W)
        {
            // FPS_W divides by the power summed above, which leaves out the PSU slot; e.g. a raw
            // 20000 over 400 W gives 50.
            benchScore /= (float)buildPower;
        }
        if (bench.programType == BenchmarkInfo.PROGRAM_TYPE.BTC)
        {
            // BTC ignores the sums above and returns the mining figure, passing the same
            // buildPower for the PSU headroom check.
            benchScore = MineBitcoinAmmount(PC, buildPower);
        }
        //----------------------------------------------------------------------------------------------------------------
        return benchScore;
    }
    /// <summary>
    /// Removes boards whose DIMMType differs from the given one. i-- after RemoveAt reads again the
    /// index the next board moved into, so no board is skipped.
    /// </summary>
    public void BotItemActions_Filter_MOBO_ByRAM(string DIMMType)
    {
        for (int i = 0; i < BotItems[2].Count; i++) //MOBO LOOP
        {
            if (((MOBO)BotItems[2][i]).DIMMType != DIMMType)
            {
                BotItems[2].RemoveAt(i); i--;
            }

        }

    }
    /// <summary>
    /// Keeps only boards whose CPUSocket equals the CPU's socket exactly. The remaining boards stay
    /// in their previous order, so index 0 remains the cheapest.
    /// </summary>
    public void BotItemActions_Filter_MOBO_ByCPU(string CPUSocket)
    {
        for (int i = 0; i < BotItems[2].Count; i++) //MOBO LOOP
        {
            if (((MOBO)BotItems[2][i]).CPUSocket != CPUSocket
                || (CPUSocket == "AM3" && ((MOBO)BotItems[2][i]).CPUSocket == "AM2+"
                || (CPUSocket == "AM2+" && ((MOBO)BotItems[2][i]).CPUSocket == "AM2"
                || (CPUSocket == "AM2" && ((MOBO)BotItems[2][i]).CPUSocket == "AM2+"
                || (CPUSocket == "AM3+" && ((MOBO)BotItems[2][i]).CPUSocket == "AM3")))))
            {
                BotItems[2].RemoveAt(i); i--;
            }

        }
    }

    /// <summary>
    /// Removes RAM whose Type differs from the board's DIMMType; the remaining sticks keep their
    /// ranked order.
    /// </summary>
    public void BotItemActions_Filter_RAM_ByMOBO(string DIMMType)
    {
        for (int i = 0; i < BotItems[1].Count; i++) //RAM LOOP
        {
            if (((RAM)BotItems[1][i]).Type != DIMMType)
            {
                BotItems[1].RemoveAt(i); i--;
            }

        }
    }

    /// <summary>
    /// Collects the distinct sockets of the given boards and removes CPUs whose socket is not among
    /// them, logging the socket of each CPU that is kept. An empty board list removes every CPU.
    /// </summary>
    public void BotItemActions_Filter_CPU(List<Item> MOBOs)
    {
        List<string> tempSockets = new List<string>();
        for (int i = 0; i < MOBOs.Count; i++)
        {
            if (!tempSockets.Contains(((MOBO)MOBOs[i]).CPUSocket))
            {
                tempSockets.Add(((MOBO)MOBOs[i]).CPUSocket);
            }
        }

        for (int i = 0; i < BotItems[5].Count; i++)
        {
            if (!tempSockets.Contains(((CPU)BotItems[5][i]).Socket))
            {
                BotItems[5].RemoveAt(i); i--;

            }
            else
            {
                Debug.Log(((CPU)BotItems[5][i]).Socket);
            }
        }

    }



    /// <summary>
    /// Writes bench_perf on each filled slot of AllItems.instance.PlayerPC with the same scorers
    /// used for the bot: GPUs and RAM by slot group, drives against bestTempMOBO rather than the
    /// player's board, and the CPU as described below. Other kinds of slot get no new score, but
    /// the FPS and BTC adjustments after the switch still apply to whatever bench_perf they hold.
    /// </summary>
    private void GetPlayerScores()
    {
        for (int i = 0; i < AllItems.instance.PlayerPC.Length; i++)
        {
            switch (i)
            {
                //GPU
                case 0:
                case 25:
                case 26:
                case 27:
                    if (AllItems.instance.PlayerPC[i] != null && AllItems.instance.PlayerPC[i].type != -1)
                    {
                        AllItems.instance.PlayerPC[i].bench_perf = BenchmarkGPU((GPU)AllItems.instance.PlayerPC[i]);
                    }
                    break;
                //RAM
                case 1:
                case 7:
                case 8:
                case 9:
                case 10:
                case 11:
                    if (AllItems.instance.PlayerPC[i] != null && AllItems.instance.PlayerPC[i].type != -1)
                    {
                        AllItems.instance.PlayerPC[i].bench_perf = BenchmarkRAM((RAM)AllItems.instance.PlayerPC[i]);
                    }
                    break;
                case 3:
                case 13:
                case 14:
                case 15:
                case 16:
                case 17:
                    if (AllItems.instance.PlayerPC[i] != null && AllItems.instance.PlayerPC[i].type != -1)
                    {
                        AllItems.instance.PlayerPC[i].bench_perf = BenchmarkDATA((DATA)AllItems.instance.PlayerPC[i],(MOBO)bestTempMOBO);
                    }
                    break;

                //CPU
                case 5:
                    // With no GPU the CPU's figure starts from its integrated graphics score, as
                    // BenchmarkPC counts it, and the CPU score is added to it.
                    if (AllItems.instance.PlayerPC[i] != null && AllItems.instance.PlayerPC[i].type != -1)
                    {
                        AllItems.instance.PlayerPC[5].bench_perf = AllItems.instance.PlayerPC[0] == null || AllItems.instance.PlayerPC[0].type == -1 ? BenchmarkIGPU((CPU)AllItems.instance.PlayerPC[i]) : 0;
                    }
                    if (AllItems.instance.PlayerPC[i] != null && AllItems.instance.PlayerPC[i].type != -1)
                    {
                        AllItems.instance.PlayerPC[i].bench_perf += BenchmarkCPU((CPU)AllItems.instance.PlayerPC[i]);
                    }
                    break;

            }
            if (AllItems.instance.PlayerPC[i] != null && AllItems.instance.PlayerPC[i].type != -1 && bench.type == EventInfo.EVENT_TYPE.B_FPS_DOLLAR)
            {
                // Each part's figure becomes a ratio over its own price, rounded to two places:
                // 1234 over a price of 300 gives 4.1133, then 411.33 is rounded to 411, giving
                // 4.11.
                AllItems.instance.PlayerPC[i].bench_perf /= (float)AllItems.instance.PlayerPC[i].currentPrice;
                AllItems.instance.PlayerPC[i].bench_perf = Mathf.Round(AllItems.instance.PlayerPC[i].bench_perf * 100f) / 100f;
            }
            if (AllItems.instance.PlayerPC[i] != null && AllItems.instance.PlayerPC[i].type != -1 && bench.type == EventInfo.EVENT_TYPE.B_FPS_W)
            {
                AllItems.instance.PlayerPC[i].bench_perf /= AllItems.instance.PlayerPC[i].power;
                AllItems.instance.PlayerPC[i].bench_perf = Mathf.Round(AllItems.instance.PlayerPC[i].bench_perf * 100f) / 100f;
            }
            // BTC sets the per-part figures to 0; a BTC score exists only for a whole PC, through
            // MineBitcoinAmmount.
            if (AllItems.instance.PlayerPC[i] != null && AllItems.instance.PlayerPC[i].type != -1 && bench.programType == BenchmarkInfo.PROGRAM_TYPE.BTC)
            {
                AllItems.instance.PlayerPC[i].bench_perf = 0;
            }
        }
    }

    //FROM NOW ON PERMANENT CHANGES ARE APPLIED, NO COPIES
    private void PCBuildActions_Get_Performance(List<List<Item>> Items, int type1)
    {
        // Writes bench_perf for every item of one category. A type1 of -1 reads the CPU list (5)
        // but scores integrated graphics with BenchmarkIGPU instead of BenchmarkCPU. Categories
        // other than 0, 1, 3 and 5 get no score but still go through the adjustments below.
        int type = type1;
        if (type == -1)
        {
            type = 5;
        }

        for (int i = 0; i < Items[type].Count; i++) //items
        {
            switch (type)
            {

                case 0://GPU
                    Items[type][i].bench_perf = BenchmarkGPU((GPU)Items[type][i]);
                    break;
                case 1://RAM
                    Items[type][i].bench_perf = BenchmarkRAM((RAM)Items[type][i]);
                    break;
                case 3://DATA
                    // bestTempMOBO sets the SATA cap for every drive ranked here.
                    Items[type][i].bench_perf = BenchmarkDATA((DATA)Items[type][i], (MOBO)bestTempMOBO);
                    break;
                case 5://CPU
                    if (type1 == 5)
                    {
                        Items[type][i].bench_perf = BenchmarkCPU((CPU)Items[type][i]);
                    }
                    else
                    {
                        Items[type][i].bench_perf = BenchmarkIGPU((CPU)Items[type][i]);

                    }
                    break;

            }


            if (bench.type == EventInfo.EVENT_TYPE.B_FPS_DOLLAR)
            {
                Items[type][i].bench_perf /= (float)Items[type][i].currentPrice;
                Items[type][i].bench_perf = Mathf.Round(Items[type][i].bench_perf * 100f) / 100f;
            }
            if (bench.type == EventInfo.EVENT_TYPE.B_FPS_W)
            {
                Items[type][i].bench_perf /= Items[type][i].power;
                Items[type][i].bench_perf = Mathf.Round(Items[type][i].bench_perf * 100f) / 100f;
            }

            // For BTC programs every score becomes 0. With all keys equal, a later performance
            // sort swaps nothing, so the price order from the earlier cut stays as it is.
            if (bench.programType == BenchmarkInfo.PROGRAM_TYPE.BTC)
            {
                Items[type][i].bench_perf = 0;
            }
        }
    }
    /// <summary>
    /// Sets temporary to 1 on every item, so steps that read it as a copy count install one copy.
    /// </summary>
    private void PCBuildActions_Get_ResetTemporary(List<List<Item>> Items, int type)
    {
        for (int i = 0; i < Items[type].Count; i++)
        {
            Items[type][i].temporary = 1; //1 part of given element
        }

    }
    /// <summary>
    /// Sets temporary to how many copies of each item fit within limitPrice for its category,
    /// capped at maxValue and otherwise truncated to a whole number. Example: a limit of 1000 and a
    /// price of 300 give 3; a price of 200 gives 5, which maxValue 4 caps to 4. It reads the shared
    /// limitPrice array, so values written by BuildPC steps take effect here.
    /// </summary>
    private void PCBuildActions_Get_HowManyCanFit(List<List<Item>> Items, int type, int maxValue)
    {
        for (int i = 0; i < Items[type].Count; i++)
        {
            Items[type][i].temporary = limitPrice[type] / Items[type][i].currentPrice;
            //if overflow -> use maxvalue
            if (Items[type][i].temporary > maxValue)
            {
                Items[type][i].temporary = maxValue;
            }
            else
            {
                //clear float
                Items[type][i].temporary = (int)Items[type][i].temporary;
            }
        }
    }

    //USE HowManyCanFit BEFORE USING MULTIPLE
    private void PCBuildActions_Get_MultiplePower(List<List<Item>> Items, int type)
    {
        // Turns the copy count in temporary into total power: 2 copies drawing 15 each give 30.
        int temp = 0;
        for (int i = 0; i < Items[type].Count; i++)
        {
            temp = (int)Items[type][i].temporary;
            Items[type][i].temporary = temp * Items[type][i].power;
        }

    }
    /// <summary>
    /// Turns the copy count into total price: 2 copies at 40 give 80, and 0 copies give 0, which
    /// the DATA step uses to drop drives that do not fit.
    /// </summary>
    private void PCBuildActions_Get_MultiplePrice(List<List<Item>> Items, int type)
    {
        int temp = 0;
        for (int i = 0; i < Items[type].Count; i++)
        {
            temp = (int)Items[type][i].temporary;
            Items[type][i].temporary = temp * Items[type][i].currentPrice;
        }

    }
    /// <summary>
    /// Turns copy counts into combined performance. GPUs use the same falloff as BenchmarkPC, 1 +
    /// 0.8 + 0.55 + 0.38, truncated to an integer, so 2 copies of 1000 give 1800. RAM and drives
    /// scale linearly, so 3 sticks of 500 give 1500. A GPU count of 0 leaves temporary at 0, and
    /// other categories are not changed.
    /// </summary>
    private void PCBuildActions_Get_MultiplePartPerformance(List<List<Item>> Items, int type)
    {
        int temp = 0;
        for (int i = 0; i < Items[type].Count; i++)//items
        {

            switch (type)
            {
                //GPU
                case 0:
                    temp = (int)Items[type][i].temporary; //modifier COPY
                    if (temp >= 1)//first time
                    {
                        Items[type][i].temporary = Items[type][i].bench_perf;
                    }//UPDATE COPY
                    if (temp >= 2)//second time
                    {
                        Items[type][i].temporary = Items[type][i].temporary + (Items[type][i].bench_perf * 0.8f);
                    }
                    if (temp >= 3)//third time
                    {
                        Items[type][i].temporary = Items[type][i].temporary + (Items[type][i].bench_perf * 0.55f);
                    }
                    if (temp >= 4)//fourth time
                    {
                        Items[type][i].temporary = Items[type][i].temporary + (Items[type][i].bench_perf * 0.38f);
                    }

                    //CROP IT TO INTEGER
                    Items[type][i].temporary = (int)Items[type][i].temporary;
                    break;


                //RAM
                case 1:
                    temp = (int)Items[type][i].temporary;
                    Items[type][i].temporary = temp * Items[type][i].bench_perf; //MULTIPLICATION IS WORK
                    break;
                case 3:
                    temp = (int)Items[type][i].temporary;
                    Items[type][i].temporary = temp * Items[type][i].bench_perf; //MULTIPLICATION IS WORK
                    break;
            }

        }
    }
    /// <summary>
    /// Sets temporary to a performance-per-price ratio rounded to two places, and bench_multiPerf
    /// to how many copies went into it. GPUs use a single copy. For RAM and drives, the loop adds
    /// up to six copies, each with the same bench_perf and price as the first, while the ratio
    /// strictly rises, and stops at the first copy that does not raise it. Example: bench_perf 600
    /// and price 100 give 6.00.
    /// </summary>
    private void PCBuildActions_Get_MultiplePartPerformance_FPSperDollar(List<List<Item>> Items, int type)
    {
        int temp = 0;
        float currentPrice = 0;
        float lastPerf = 0;
        for (int i = 0; i < Items[type].Count; i++)//items
        {
            temp = 0;
            lastPerf = 0;
            currentPrice = 0;
            switch (type)
            {
                //GPU
                case 0:

                    Items[type][i].temporary = (Items[type][i].bench_perf / Items[type][i].currentPrice);
                    Items[type][i].temporary = Mathf.Round((float)Items[type][i].temporary * 100f) / 100f;
                    Items[type][i].bench_multiPerf = 1;
                    break;


                //RAM
                case 1:

                    for (int x = 1; x < 7; x++)
                    {
                        float currentPerf = 0;
                        currentPerf = Items[type][i].bench_perf;

                        if (x == 1)//first time
                        {
                            lastPerf += currentPerf;
                            currentPrice += (float)Items[type][i].currentPrice;
                            temp++;
                        }
                        else
                        {
                            double newRatio = (lastPerf + currentPerf) / (currentPrice + Items[type][i].currentPrice);
                            float lastRatio = lastPerf / currentPrice;
                            if (newRatio > lastRatio)
                            {
                                lastPerf += currentPerf;
                                currentPrice += (float)Items[type][i].currentPrice;
                                temp++;
                            }
                            else
                            {
                                break;
                            }
                        }

                    }
                    Items[type][i].bench_multiPerf = temp;



                    Items[type][i].temporary = lastPerf / currentPrice;
                    Items[type][i].temporary = Mathf.Round((float)Items[type][i].temporary * 100f) / 100f;
                    break;

                case 3:
                    for (int x = 1; x < 7; x++)
                    {
                        float currentPerf = 0;
                        currentPerf = Items[type][i].bench_perf;

                        if (x == 1)//first time
                        {
                            lastPerf += currentPerf;
                            currentPrice += (float)Items[type][i].currentPrice;
                            temp++;
                        }
                        else
                        {
                            double newRatio = (lastPerf + currentPerf) / (currentPrice + Items[type][i].currentPrice);
                            float lastRatio = lastPerf / currentPrice;
                            if (newRatio > lastRatio)
                            {
                                lastPerf += currentPerf;
                                currentPrice += (float)Items[type][i].currentPrice;
                                temp++;
                            }
                            else
                            {
                                break;
                            }
                        }

                    }
                    Items[type][i].bench_multiPerf = temp;

                    Items[type][i].temporary = lastPerf / currentPrice;
                    Items[type][i].temporary = Mathf.Round((float)Items[type][i].temporary * 100f) / 100f;
                    break;


            }

        }
    }
    /// <summary>
    /// Copies the count from the FPS-per-dollar pass, stored in bench_multiPerf, into temporary for
    /// steps that read it as a copy count.
    /// </summary>
    private void PCBuildActions_Get_HowManyCanFit_FPSperDollar(List<List<Item>> Items, int type)
    {
        for (int i = 0; i < Items[type].Count; i++)
        {
            Items[type][i].temporary = Items[type][i].bench_multiPerf;
        }
    }
    /// <summary>
    /// Exchange sort in place, with O(n²) comparisons; increasing puts the smallest temporary
    /// first. Equal keys do not keep their earlier order: ascending [2a, 2b, 1] becomes [1, 2b,
    /// 2a]. If every key is equal, nothing is swapped.
    /// </summary>
    private void PCBuildActions_SortBy_Temporary(List<List<Item>> Items, int type, bool increasing)
    {
        for (int i = 0; i < Items[type].Count - 1; i++)
        {
            for (int j = i + 1; j < Items[type].Count; j++)
            {
                if (increasing)
                {
                    if (Items[type][i].temporary > Items[type][j].temporary)
                    {
                        Item temp = Items[type][i];
                        Items[type][i] = Items[type][j];
                        Items[type][j] = temp;
                    }
                }
                else
                {
                    if (Items[type][i].temporary < Items[type][j].temporary)
                    {
                        Item temp = Items[type][i];
                        Items[type][i] = Items[type][j];
                        Items[type][j] = temp;
                    }
                }
            }
        }
    }
    /// <summary>
    /// The same exchange sort keyed on currentPrice. Build steps rely on the ascending order to
    /// treat index 0 as the cheapest item and to cut at a price limit.
    /// </summary>
    private void PCBuildActions_SortBy_CurrentPrice(List<List<Item>> Items, int type, bool increasing)
    {
        for (int i = 0; i < Items[type].Count - 1; i++)
        {
            for (int j = i + 1; j < Items[type].Count; j++)
            {
                if (increasing)
                {
                    if (Items[type][i].currentPrice > Items[type][j].currentPrice)
                    {
                        Item temp = Items[type][i];
                        Items[type][i] = Items[type][j];
                        Items[type][j] = temp;
                    }
                }
                else
                {
                    if (Items[type][i].currentPrice < Items[type][j].currentPrice)
                    {
                        Item temp = Items[type][i];
                        Items[type][i] = Items[type][j];
                        Items[type][j] = temp;
                    }
                }
            }
        }
    }
    /// <summary>
    /// The same exchange sort keyed on power draw; the ECO and FPS_W rankings call it in descending
    /// order.
    /// </summary>
    private void PCBuildActions_SortBy_Power(List<List<Item>> Items, int type, bool increasing)
    {
        for (int i = 0; i < Items[type].Count - 1; i++)
        {
            for (int j = i + 1; j < Items[type].Count; j++)
            {
                if (increasing)
                {
                    if (Items[type][i].power > Items[type][j].power)
                    {
                        Item temp = Items[type][i];
                        Items[type][i] = Items[type][j];
                        Items[type][j] = temp;
                    }
                }
                else
                {
                    if (Items[type][i].power < Items[type][j].power)
                    {
                        Item temp = Items[type][i];
                        Items[type][i] = Items[type][j];
                        Items[type][j] = temp;
                    }
                }
            }
        }
    }
    /// <summary>
    /// The same exchange sort keyed on bench_perf, which Get_Performance must have filled
    /// beforehand.
    /// </summary>
    private void PCBuildActions_SortBy_Performance(List<List<Item>> Items, int type, bool increasing)
    {
        for (int i = 0; i < Items[type].Count - 1; i++)
        {
            for (int j = i + 1; j < Items[type].Count; j++)
            {
                if (increasing)
                {
                    if (Items[type][i].bench_perf > Items[type][j].bench_perf)
                    {
                        Item temp = Items[type][i];
                        Items[type][i] = Items[type][j];
                        Items[type][j] = temp;
                    }
                }
                else
                {
                    if (Items[type][i].bench_perf < Items[type][j].bench_perf)
                    {
                        Item temp = Items[type][i];
                        Items[type][i] = Items[type][j];
                        Items[type][j] = temp;
                    }
                }
            }
        }
    }
    private void PCBuildActions_CutBy_Temporary(List<List<Item>> Items, int type, double limit, bool increasing)
    {
        if (increasing)
        {
            // On an ascending list, removes everything from the first item whose temporary exceeds
            // limit to the end.
            for (int i = 0; i < Items[type].Count; i++)
            {
                if (Items[type].Count > 0 && Items[type][i].temporary > limit)
                {
                    Items[type].RemoveRange(i, Items[type].Count - i);
                    break;
                }
            }
        }
        else
        {
            for (int i = 0; i < Items[type].Count; i++)
            {
                if (Items[type].Count > 0 && Items[type][i].temporary < limit)
                {
                    Items[type].RemoveRange(0, i - 1);
                    break;
                }
            }
        }


    }
    private void PCBuildActions_CutBy_Performance(List<List<Item>> Items, int type, double limit, bool increasing)
    {
        if (increasing)
        {
            // On an ascending list, removes everything from the first item whose bench_perf
            // exceeds limit to the end.
            for (int i = 0; i < Items[type].Count; i++)
            {
                if (Items[type].Count > 0 && Items[type][i].bench_perf > limit)
                {
                    Items[type].RemoveRange(i, Items[type].Count - i);
                    break;
                }
            }
        }
        else
        {
            for (int i = 0; i < Items[type].Count; i++)
            {
                if (Items[type].Count > 0 && Items[type][i].bench_perf < limit)
                {
                    Items[type].RemoveRange(0, i - 1);
                    break;
                }
            }
        }


    }
    private void PCBuildActions_CutBy_CurrentPrice(List<List<Item>> Items, int type, double limit, bool increasing)
    {
        if (increasing)
        {
            // On an ascending list, removes the first item above limit and everything after it;
            // e.g. prices 50, 80, 120 with a limit of 100 keep 50 and 80. An item priced exactly
            // at the limit is kept.
            for (int i = 0; i < Items[type].Count; i++)
            {
                if (Items[type].Count > 0 && Items[type][i].currentPrice > limit)
                {
                    Items[type].RemoveRange(i, Items[type].Count - i);
                    break;
                }
            }
        }
        else
        {
            // On a descending list, removes every item before the first one at or below limit;
            // e.g. 120, 80, 50 with a limit of 100 keep 80 and 50. If no item is at or below the
            // limit, nothing is removed.
            for (int i = 0; i < Items[type].Count; i++)
            {
                if (Items[type].Count > 0 && Items[type][i].currentPrice <= limit)
                {
                    Items[type].RemoveRange(0, i);
                    break;
                }
            }
        }


    }
    /// <summary>
    /// Keeps only items whose lower-case name starts with the sponsor's enum name in lower case, so
    /// MORTAR keeps names starting with "mortar". GPUs under RMD instead keep names starting with
    /// "rmd", "ai" or "adeon". Kept items stay in order, and a list with no match ends up empty.
    /// </summary>
    private void PCBuildActions_CutBy_Sponsor(List<List<Item>> Items, int type, BenchmarkInfo.SPONSOR Enum_sponsor)
    {

        if (type == 0 && Enum_sponsor == BenchmarkInfo.SPONSOR.RMD) //ONLY ON GPUs
        {
            for (int i = 0; i < Items[type].Count; i++)
            {
                if (!Items[type][i].name.ToLower().StartsWith("rmd") && !Items[type][i].name.ToLower().StartsWith("ai") && !Items[type][i].name.ToLower().StartsWith("adeon") )
                {
                    Items[type].RemoveAt(i);
                    i--;
                }


            }
        }
        else
        {
            string sponsor = Enum_sponsor.ToString().ToLower();
            for (int i = 0; i < Items[type].Count; i++)
            {
                if (!Items[type][i].name.ToLower().StartsWith(sponsor))
                {
                    Items[type].RemoveAt(i);
                    i--;
                }


            }
        }

    }


    /// <summary>
    /// Puts a clone of the part in the slot and adds its price to buildPrice, and its power to
    /// buildPower except for the PSU slot 4. A part already in the slot is overwritten without its
    /// price or power being subtracted, so a replacement needs RefreshBuildPrice or
    /// RefreshBuildPower afterwards. A null part, a null opponent or a slot beyond PC.Length only
    /// logs an error.
    /// </summary>
    private void AddPartToOpponentPC(Item part, Opponent opponent, int slotID)
    {
        if(part != null && opponent !=null && opponent.PC.Length > slotID)
        {
            opponent.PC[slotID] = Instantiate(part);
            opponent.buildPrice += part.currentPrice;

            if(slotID != 4)
            {
                opponent.buildPower += part.power;
            }
        }
        else
        {
            UnityEngine.Debug.LogError("Trying to add item failed!");
        }
    }
    /// <summary>
    /// Sums currentPrice over every filled slot, skipping null and type -1. It is used after a slot
    /// is replaced so the old part's price is no longer counted.
    /// </summary>
    private double RefreshBuildPrice(Item[] PC)
    {
        double PRICEBUFFER = 0;
        for (int i = 0; i < PC.Length; i++)
        {
            if (PC[i] != null && PC[i].type != -1)
            {
                PRICEBUFFER += PC[i].currentPrice;
            }
        }
        return PRICEBUFFER;
    }
    /// <summary>
    /// The same sum for power, also skipping the PSU slot 4, whose power is what this total is
    /// compared against.
    /// </summary>
    private double RefreshBuildPower(Item[] PC)
    {
        double POWERBUFFER = 0;
        for (int i = 0; i < PC.Length; i++)
        {
            if (PC[i] != null && PC[i].type != -1 && i != 4)
            {
                POWERBUFFER += PC[i].power;
            }
        }
        return POWERBUFFER;
    }

    #region OTHER

    //GPU BENCHMARK ->CLOCK->ARCHITECTURE->SHADING->MEMORY
    private int BenchmarkGPU(GPU gpu)
    {
        // Adds three terms: four times the clock, scaled by architecture; three times the shader
        // cores, scaled by architecture; and eleven times the bandwidth, scaled by VRAM size and
        // memory type. The sum is halved and then scaled for bench.programType. Example: clock
        // 1000, 1000 shaders, Pascal, bandwidth 200, 1024 VRAM, GDDR5, BALANCED gives 7200 + 9000
        // + 4950 = 21150, halved to 10575.
        int benchValue = 0;

        //A LOT OF THIS COLLECTIONS ARE FROM THE INTERNET, BUT I TWEEKED SOME THINGS TOO!

        //CORE CLOCK
        int tempClock = gpu.ClockSpeed * 4;
        // Architecture names must match exactly, including case. An architecture not listed leaves
        // both its clock and shader terms unscaled.
        switch (gpu.Architecture)
        {
            //GENERAL SHADER PIPELINE
            case "TeraScale1":
                tempClock = (int)((tempClock * 1.0000) * 1); break;
            case "Tesla":
                tempClock = (int)((tempClock * 1.3000) * 1); break;
            case "TeslaV2":
                tempClock = (int)((tempClock * 1.1500) * 1); break;
            case "TeraScale2":
                tempClock = (int)((tempClock * 1.1500) * 1); break;
            case "Fermi":
                tempClock = (int)((tempClock * 1.3000) * 1); break;
            case "TeraScale3":
                tempClock = (int)((tempClock * 1.2000) * 1); break;
            case "GCN1stGen":
                tempClock = (int)((tempClock * 1.3000) * 1); break;
            case "GCN2ndGen":
                tempClock = (int)((tempClock * 1.3300) * 1); break;
            case "Kepler":
                tempClock = (int)((tempClock * 1.3600) * 1); break;
            case "GCN3rdGen":
                tempClock = (int)((tempClock * 1.3600) * 1); break;
            case "GCN4thGen":
                tempClock = (int)((tempClock * 1.4000) * 1); break;
            case "Maxwell":
                tempClock = (int)((tempClock * 1.8000) * 1); break;
            case "Pascal":
                tempClock = (int)((tempClock * 1.8000) * 1); break;
            case "GCN5thGen":
                tempClock = (int)((tempClock * 1.8000) * 1); break;
            case "Volta":
                tempClock = (int)((tempClock * 1.9000) * 1); break;
            case "Turing":
                tempClock = (int)((tempClock * 1.9000) * 1); break;



        }

        benchValue += tempClock;

        //SHADER CORES



        int tempShaderCores = gpu.ShaderCores * 3;
        switch (gpu.Architecture)
        {
            //GENERAL SHADER PIPELINE
            case "TeraScale1":
                tempShaderCores = (int)(tempShaderCores * 1.0000); break;
            case "Tesla":
                tempShaderCores = (int)(tempShaderCores * 4.4); break;
            case "TeslaV2":
                tempShaderCores = (int)(tempShaderCores * 1.3000); break;
            case "TeraScale2":
                tempShaderCores = (int)(tempShaderCores * 1.1100); break;
            case "Fermi":
                tempShaderCores = (int)(tempShaderCores * 4.4); break;
            case "TeraScale3":
                tempShaderCores = (int)(tempShaderCores * 1.1900); break;
            case "GCN1stGen":
                tempShaderCores = (int)(tempShaderCores * 1.2400); break;
            case "GCN2ndGen":
                tempShaderCores = (int)(tempShaderCores * 1.2800); break;
            case "Kepler":
                tempShaderCores = (int)(tempShaderCores * 2.3000); break;
            case "GCN3rdGen":
                tempShaderCores = (int)(tempShaderCores * 1.3000); break;
            case "GCN4thGen":
                tempShaderCores = (int)(tempShaderCores * 1.3000); break;
            case "Maxwell":
                tempShaderCores = (int)(tempShaderCores * 2.0000); break;
            case "Pascal":
                tempShaderCores = (int)(tempShaderCores * 3.0000); break;
            case "GCN5thGen":
                tempShaderCores = (int)(tempShaderCores * 2.5500); break;
            case "Volta":
                tempShaderCores = (int)(tempShaderCores * 3.2000); break;
            case "Turing":
                tempShaderCores = (int)(tempShaderCores * 3.1500); break;



        }

        benchValue += tempShaderCores;

        //MEMORY BANDWIDTH BENCHMARK
        int tempMemoryBandwidthValue = gpu.Bandwidth * 11;

        // VRAM must equal a listed size; e.g. 1024 gives ×1.25. Any other size, like an unlisted
        // memory type below, logs an error and leaves that factor out.
        switch (gpu.VRAM)
        {
            case 512:
                tempMemoryBandwidthValue = (int)(tempMemoryBandwidthValue * 1.0000); break;
            case 768:
                tempMemoryBandwidthValue = (int)(tempMemoryBandwidthValue * 1.1300); break;
            case 896:
                tempMemoryBandwidthValue = (int)(tempMemoryBandwidthValue * 1.1500); break;
            case 1024:
                tempMemoryBandwidthValue = (int)(tempMemoryBandwidthValue * 1.2500); break;
            case 1536:
                tempMemoryBandwidthValue = (int)(tempMemoryBandwidthValue * 1.3000); break;
            case 1792:
                tempMemoryBandwidthValue = (int)(tempMemoryBandwidthValue * 1.3300); break;
            case 2048:
                tempMemoryBandwidthValue = (int)(tempMemoryBandwidthValue * 1.3800); break;
            case 2560:
                tempMemoryBandwidthValue = (int)(tempMemoryBandwidthValue * 1.4000); break;
            case 3072:
                tempMemoryBandwidthValue = (int)(tempMemoryBandwidthValue * 1.4200); break;
            case 4096:
                tempMemoryBandwidthValue = (int)(tempMemoryBandwidthValue * 1.4600); break;
            case 5120:
                tempMemoryBandwidthValue = (int)(tempMemoryBandwidthValue * 1.4900); break;
            case 6144:
                tempMemoryBandwidthValue = (int)(tempMemoryBandwidthValue * 1.5200); break;
            case 8192:
                tempMemoryBandwidthValue = (int)(tempMemoryBandwidthValue * 1.5800); break;
            case 11264:
                tempMemoryBandwidthValue = (int)(tempMemoryBandwidthValue * 1.6200); break;
            case 12288:
                tempMemoryBandwidthValue = (int)(tempMemoryBandwidthValue * 1.6500); break;
            case 16384:
                tempMemoryBandwidthValue = (int)(tempMemoryBandwidthValue * 1.7100); break;
            case 24576:
                tempMemoryBandwidthValue = (int)(tempMemoryBandwidthValue * 1.8700); break;
            case 32768:
                tempMemoryBandwidthValue = (int)(tempMemoryBandwidthValue * 2.0000); break;
            default:
                Debug.LogError("Unspecified GPU VRAM!!! " + gpu.VRAM);
                break;

        }

        switch (gpu.MemoryType)
        {
            case "DDR3":
                tempMemoryBandwidthValue = (int)(tempMemoryBandwidthValue * 1.0000); break;
            case "DDR2":
                tempMemoryBandwidthValue = (int)(tempMemoryBandwidthValue * 1.1000); break;
            case "GDDR2":
                tempMemoryBandwidthValue = (int)(tempMemoryBandwidthValue * 1.2500); break;
            case "GDDR3":
                tempMemoryBandwidthValue = (int)(tempMemoryBandwidthValue * 1.5000); break;
            case "GDDR5":
                tempMemoryBandwidthValue = (int)(tempMemoryBandwidthValue * 1.8000); break;
            case "GDDR5X":
                tempMemoryBandwidthValue = (int)(tempMemoryBandwidthValue * 2.2000); break;
            case "HBM":
                tempMemoryBandwidthValue = (int)(tempMemoryBandwidthValue * 2.4000); break;
            case "HBM2":
                tempMemoryBandwidthValue = (int)(tempMemoryBandwidthValue * 2.5500); break;
            case "GDDR6":
                tempMemoryBandwidthValue = (int)(tempMemoryBandwidthValue * 2.3000); break;
            default:
                Debug.LogError("Unspecified GPU Memory Type!!!");
                break;

        }

        benchValue += tempMemoryBandwidthValue;

        //BENCHMARK === HALVE THE SCORE

        benchValue = benchValue / 2;


        //BENCHMARK === SPECIAL IF IS ON GAMING/3D/ETC... MODE

        switch (this.bench.programType)
        {
            // The program type scales the halved total: ×1.75 for BTC, ×1.35 for GAMES and _3D,
            // ×0.3 for MATH and ÷6 for CPU_1_THREAD; BALANCED and other types keep it unchanged.
            case BenchmarkInfo.PROGRAM_TYPE.BALANCED:
                break;
            case BenchmarkInfo.PROGRAM_TYPE.BTC:
                benchValue = (int)(benchValue * 1.75f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE.GAMES:
                benchValue = (int)(benchValue * 1.35f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE.MATH:
                benchValue = (int)(benchValue * 0.3f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE._3D:
                benchValue = (int)(benchValue * 1.35f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE.CPU_1_THREAD:
                benchValue = benchValue / 6;
                break;
        }

        return benchValue;
    }
    /// <summary>
    /// HDDs score Speed / 70, truncated, so 140 gives 2. Other drives are capped by the board's
    /// SATA level at 200, 400 or 750, then scored at 90% and raised by 35% for _3D: speed 550 gives
    /// 360 on SATA 2 and 495 on SATA 3. An unlisted SATA string caps the speed at 0, so the drive
    /// scores 0. For any drive other than an HDD, the board must not be null.
    /// </summary>
    private int BenchmarkDATA(DATA data, MOBO mobo) //RATIO 10/5
    {
        int benchValue = 0;

        if (data.Type == "HDD")
        {
            benchValue += (int)(data.Speed / 70.0f);
        }
        else
        {
            //BENCH BY MOBO SATA
            int tempValue = 0;
            switch (mobo.SATA)
            {
                case "SATA 1":
                    tempValue = 200; break;
                case "SATA 2":
                    tempValue = 400; break;
                case "SATA 3":
                    tempValue = 750; break;
            }

            // Keeps the SATA cap when the drive is faster and otherwise uses the drive's own
            // speed, so the lower of the two counts.
            if (tempValue < data.Speed)
            {
                //speed stays
            }
            else
            {
                tempValue = (int)(data.Speed);
            }

            benchValue += (int)(tempValue * 0.9);

            //OTHER BENCH
            switch (this.bench.programType)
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
                    // Only _3D changes drive scores; HDDs get no program-type factor.
                    benchValue = (int)(benchValue * 1.35f);
                    break;
            }

        }




        return benchValue;
    }
    /// <summary>
    /// Scores a CPU as clock × 1000, scaled by a core-count table, ×1.22 with Hyperthreading, ×1.12
    /// with TurboBoost, by socket, by programType, then ×0.7, truncating to an integer at each
    /// step. Example: 3.0 with 4 cores, Hyperthreading, AM4, BALANCED gives 3000, then 10800,
    /// 13176, 17155 and 12008. A core count not in the table keeps the plain clock value and logs
    /// an error, and an unlisted socket logs an error and applies no factor.
    /// </summary>
    private int BenchmarkCPU(CPU cpu) //RATIO 10/40 + 10/5
    {
        //BENCHMARK ->CLOCK(ALREADY IN MHz) -> CORES -> THREADS -> TURBO(+13%) -> SOCKET
        int benchValue = (int)(cpu.ClockSpeed * 1000);


        //CORES
        switch (cpu.Cores)
        {
            case 1:
                benchValue = benchValue; break;
            case 2:
                benchValue = (int)((double)benchValue * 2); break;
            case 3:
                benchValue = (int)((double)benchValue * 2.8); break;
            case 4:
                benchValue = (int)((double)benchValue * 3.6); break;
            case 6:
                benchValue = (int)((double)benchValue * 4.8); break;
            case 8:
                benchValue = (int)((double)benchValue * 6); break;
            case 10:
                benchValue = (int)((double)benchValue * 7.7); break;
            case 12:
                benchValue = (int)((double)benchValue * 9.2); break;
            case 14:
                benchValue = (int)((double)benchValue * 9.7); break;
            case 15:
                benchValue = (int)((double)benchValue * 10.2); break;
            case 16:
                benchValue = (int)((double)benchValue * 11.2); break;
            case 18:
                benchValue = (int)((double)benchValue * 12.2); break;
            case 20:
                benchValue = (int)((double)benchValue * 13); break;
            case 22:
                benchValue = (int)((double)benchValue * 14); break;
            case 24:
                benchValue = (int)((double)benchValue * 15); break;
            case 28:
                benchValue = (int)((double)benchValue * 16); break;
            case 32:
                benchValue = (int)((double)benchValue * 17.5); break;
            default:
                Debug.LogError("Unspecified CPU Cores!!! " + cpu.Cores); break;
        }

        //HYPERTHREADING
        if (cpu.Hyperthreading)
        {
            benchValue = (int)((float)benchValue * 1.22f);
        }

        //TURBO BOOST
        if (cpu.TurboBoost)
        {
            benchValue = (int)((float)benchValue * 1.12f);
        }

        //CPU SOCKET
        switch (cpu.Socket)
        {
            case "A": benchValue = (int)((double)benchValue * 0.95); break;
            case "754": benchValue = (int)((double)benchValue); break;
            case "939": benchValue = (int)((double)benchValue * 1.03); break;
            case "LGA775": benchValue = (int)((double)benchValue * 1.07); break;
            case "AM2": benchValue = (int)((double)benchValue * 1.08); break;
            case "AM2+": benchValue = (int)((double)benchValue * 1.10); break;
            case "LGA1366": benchValue = (int)((double)benchValue * 1.10); break;
            case "AM3": benchValue = (int)((double)benchValue * 1.14); break;
            case "LGA1156": benchValue = (int)((double)benchValue * 1.14); break;
            case "LGA1567": benchValue = (int)((double)benchValue * 1.16); break;
            case "LGA1155": benchValue = (int)((double)benchValue * 1.18); break;
            case "AM3+": benchValue = (int)((double)benchValue * 1.18); break;
            case "LGA2011-v1": benchValue = (int)((double)benchValue * 1.21); break;
            case "LGA1356": benchValue = (int)((double)benchValue * 1.19); break;
            case "LGA1150": benchValue = (int)((double)benchValue * 1.23); break;
            case "LGA2011-v3": benchValue = (int)((double)benchValue * 1.24); break;
            case "LGA1151": benchValue = (int)((double)benchValue * 1.249); break;
            case "AM4": benchValue = (int)((double)benchValue * 1.302); break;
            case "LGA2066": benchValue = (int)((double)benchValue * 1.352); break;
            case "TR4": benchValue = (int)((double)benchValue * 1.338); break;
            case "LGA1151v2": benchValue = (int)((double)benchValue * 1.352); break;


            default:
                Debug.LogError("Unspecified CPU Socket Type!!! " + cpu.Socket);
                break;

        }

        //TOTAL MODIFIERS BY CHANNEL TYPE
        switch (this.bench.programType)
        {
            case BenchmarkInfo.PROGRAM_TYPE.BALANCED:
                break;
            case BenchmarkInfo.PROGRAM_TYPE.BTC:
                benchValue = (int)(benchValue * 0.3f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE.GAMES:
                benchValue = (int)(benchValue * 0.75f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE.MATH:
                benchValue = (int)(benchValue * 3.0f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE._3D:
                benchValue = (int)(benchValue * 0.65f);
                break;
        }

        // The final ×0.7 applies under every program type.
        return (int)(benchValue * 0.7f);
    }
    /// <summary>
    /// A single-core score: clock × 1000, divided by 1.6 with Hyperthreading, ×1.2 with TurboBoost,
    /// the socket factor, divided by 3, then the programType factor (÷3 for BTC, ×0.75 for GAMES,
    /// ×3 for MATH and CPU_1_THREAD). Example: 3.0 with neither feature on socket 754 in BALANCED
    /// gives 3000 / 3 = 1000.
    /// </summary>
    private int BenchmarkCPUSingleCore(CPU cpu)
    {
        int benchValue = 0;
        benchValue += (int)(cpu.ClockSpeed * 1000d);

        if (cpu.Hyperthreading)
        {
            benchValue = (int)((float)benchValue / 1.6f);
        }
        if (cpu.TurboBoost)
        {
            benchValue = (int)((float)benchValue * 1.2f);
        }

        //CPU SOCKET
        switch (cpu.Socket)
        {
            case "A": benchValue = (int)((float)benchValue * 0.95); break;
            case "754": benchValue = (int)((float)benchValue); break;
            case "939": benchValue = (int)((float)benchValue * 1.03); break;
            case "LGA775": benchValue = (int)((float)benchValue * 1.07); break;
            case "AM2": benchValue = (int)((float)benchValue * 1.08); break;
            case "AM2+": benchValue = (int)((float)benchValue * 1.10); break;
            case "LGA1366": benchValue = (int)((float)benchValue * 1.10); break;
            case "AM3": benchValue = (int)((float)benchValue * 1.14); break;
            case "LGA1156": benchValue = (int)((float)benchValue * 1.14); break;
            case "LGA1567": benchValue = (int)((float)benchValue * 1.16); break;
            case "LGA1155": benchValue = (int)((float)benchValue * 1.18); break;
            case "AM3+": benchValue = (int)((float)benchValue * 1.18); break;
            case "LGA2011-v1": benchValue = (int)((float)benchValue * 1.21); break;
            case "LGA1356": benchValue = (int)((float)benchValue * 1.19); break;
            case "LGA1150": benchValue = (int)((float)benchValue * 1.23); break;
            case "LGA2011-v3": benchValue = (int)((float)benchValue * 1.24); break;
            case "LGA1151": benchValue = (int)((float)benchValue * 1.249); break;
            case "AM4": benchValue = (int)((float)benchValue * 1.302); break;
            case "LGA2066": benchValue = (int)((float)benchValue * 1.352); break;
            case "TR4": benchValue = (int)((float)benchValue * 1.338); break;
            case "LGA1151v2": benchValue = (int)((float)benchValue * 1.352); break;

            default:
                Debug.LogError("Unspecified CPU Socket Type!!! " + cpu.Socket);
                break;
        }

        // Integer division, so any remainder is dropped before the program-type step.
        benchValue /= 3;

        switch (bench.programType)
        {
            case BenchmarkInfo.PROGRAM_TYPE.BALANCED:
                break;
            case BenchmarkInfo.PROGRAM_TYPE.BTC:
                benchValue /= 3;
                break;
            case BenchmarkInfo.PROGRAM_TYPE.GAMES:
                benchValue = (int)(benchValue * 0.75f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE.MATH:
                benchValue *= 3;
                break;
            case BenchmarkInfo.PROGRAM_TYPE.CPU_1_THREAD:
                benchValue *= 3;
                break;
        }

        return benchValue;
    }
    /// <summary>
    /// Scores integrated graphics as 100 × igpuClockSpeed, the socket factor, divided by 30, then
    /// the programType factor. Example: clock 600 on socket 754 gives 60000 / 30 = 2000, or 1500
    /// under GAMES. A clock of 0 scores 0.
    /// </summary>
    private int BenchmarkIGPU(CPU cpu)
    {
        int benchValue = 0;

        //IN ACTUAL CLOCKSPEED VALUES ONLY!
        benchValue += 100 * cpu.igpuClockSpeed;

        //CPU SOCKET
        switch (cpu.Socket)
        {
            case "A": benchValue = (int)((float)benchValue * 0.95); break;
            case "754": benchValue = (int)((float)benchValue); break;
            case "939": benchValue = (int)((float)benchValue * 1.03); break;
            case "LGA775": benchValue = (int)((float)benchValue * 1.07); break;
            case "AM2": benchValue = (int)((float)benchValue * 1.08); break;
            case "AM2+": benchValue = (int)((float)benchValue * 1.10); break;
            case "LGA1366": benchValue = (int)((float)benchValue * 1.10); break;
            case "AM3": benchValue = (int)((float)benchValue * 1.14); break;
            case "LGA1156": benchValue = (int)((float)benchValue * 1.14); break;
            case "LGA1567": benchValue = (int)((float)benchValue * 1.16); break;
            case "LGA1155": benchValue = (int)((float)benchValue * 1.18); break;
            case "AM3+": benchValue = (int)((float)benchValue * 1.18); break;
            case "LGA2011-v1": benchValue = (int)((float)benchValue * 1.21); break;
            case "LGA1356": benchValue = (int)((float)benchValue * 1.19); break;
            case "LGA1150": benchValue = (int)((float)benchValue * 1.23); break;
            case "LGA2011-v3": benchValue = (int)((float)benchValue * 1.24); break;
            case "LGA1151": benchValue = (int)((float)benchValue * 1.249); break;
            case "AM4": benchValue = (int)((float)benchValue * 1.302); break;
            case "LGA2066": benchValue = (int)((float)benchValue * 1.352); break;
            case "TR4": benchValue = (int)((float)benchValue * 1.338); break;
            case "LGA1151v2": benchValue = (int)((float)benchValue * 1.352); break;

            default:
                Debug.LogError("Unspecified CPU Socket Type!!! " + cpu.Socket);
                break;
        }

        // Integer division by 30 truncates; 59 before this step would give 1.
        benchValue /= 30;

        //TOTAL MODIFIERS BY CHANNEL TYPE
        switch (this.bench.programType)
        {
            case BenchmarkInfo.PROGRAM_TYPE.BALANCED:
                break;
            case BenchmarkInfo.PROGRAM_TYPE.BTC:
                benchValue = (int)(benchValue * 0.3f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE.GAMES:
                benchValue = (int)(benchValue * 0.75f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE.MATH:
                benchValue = (int)(benchValue * 3f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE._3D:
                benchValue = (int)(benchValue * 0.65f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE.CPU_1_THREAD:
                benchValue = benchValue * 3;
                break;
        }

        return benchValue;
    }
    /// <summary>
    /// Scores one stick as Frequency × a generation factor × a capacity factor × 0.6 × a
    /// programType factor, truncating at each step. Example: DDR4 at 2400 with capacity 8 in
    /// BALANCED gives 6960, then 8769, then 5261. An unlisted Type keeps the raw frequency.
    /// </summary>
    private int BenchmarkRAM(RAM ram)
    {
        int benchValue = 0;

        //FREQUENCY BASED
        benchValue = ram.Frequency;
        //DDR GENERATION
        switch (ram.Type)
        {
            case "EDO":
                benchValue = benchValue; break;
            case "FPM":
                benchValue = benchValue; break;
            case "SDRAM":
                benchValue = (int)((float)benchValue * 0.5f); break;
            case "DDR":
                benchValue = (int)((float)benchValue * 1); break;
            case "DDR2":
                benchValue = (int)((float)benchValue * 2); break;
            case "DDR3":
                benchValue = (int)((float)benchValue * 2.5f); break;
            case "DDR4":
                benchValue = (int)((float)benchValue * 2.9f); break;
        }

        //CAPACITY
        switch (ram.Capacity)
        {
            // 512 is matched as its own case alongside the whole numbers 1 to 32. Any capacity not
            // listed logs an error and adds 1002 × Capacity in place of a scaling factor.
            case 512: //IN MB ANOMALY!
                benchValue = (int)((float)benchValue * 0.9f); break;
            case 1:
                benchValue = (int)((float)benchValue * 0.95f); break;
            case 2:
                benchValue = (int)((float)benchValue * 1f); break;
            case 3:
                benchValue = (int)((float)benchValue * 1.06f); break;
            case 4:
                benchValue = (int)((float)benchValue * 1.15f); break;
            case 8:
                benchValue = (int)((float)benchValue * 1.26f); break;
            case 16:
                benchValue = (int)((float)benchValue * 1.46f); break;
            case 32:
                benchValue = (int)((float)benchValue * 1.56f); break;
            default:
                Debug.LogError("Unknown RAM capacity!!!"); benchValue += (1002 * ram.Capacity); break;
        }

        //INFLATION!
        benchValue = (int)((float)benchValue * 0.6f);


        //GAMING 
        switch (this.bench.programType)
        {
            case BenchmarkInfo.PROGRAM_TYPE.BALANCED:
                break;
            case BenchmarkInfo.PROGRAM_TYPE.BTC:
                benchValue = (int)(benchValue * 0.1f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE.GAMES:
                benchValue = (int)((float)benchValue * 0.7f); break;
            case BenchmarkInfo.PROGRAM_TYPE.MATH:
                benchValue = (int)((float)benchValue / 3); break;
            case BenchmarkInfo.PROGRAM_TYPE._3D:
                benchValue = (int)((float)benchValue * 0.9f); break;

        }

        return benchValue;
    }
    //MODE VARIATIONS
    private float MineBitcoinAmmount(Item[] PC, int buildPower)
    {
        // BTC score for a whole PC. The GPU in slot 0 counts in full, then slots 25, 26 and 27
        // count at 0.8, 0.65 and 0.5 according to how many GPUs were counted before them. With
        // slot 0 empty, the first extra GPU counts as number 1, matches no weight and adds
        // nothing. Slot 4 must hold a PSU, since its power is read for the headroom bonus.
        int gpuCounter = 0;
        float benchScore = 0;

        if (PC[0] != null && PC[0].type != -1)
        {
            GPU gpu = (GPU)PC[0];
            gpuCounter++;
            if (gpuCounter == 1)
            {
                benchScore += BitcoinMiningGPU(gpu);
            }
        }

        //SLI GPU FIRST
        if (PC[25] != null && PC[25].type != -1)
        {
            GPU gpu = (GPU)PC[25];
            gpuCounter++;
            switch (gpuCounter)
            {
                case 2:
                    benchScore += BitcoinMiningGPU(gpu) * 0.8f;
                    break;
                case 3:
                    benchScore += BitcoinMiningGPU(gpu) * 0.65f;
                    break;
                case 4:
                    benchScore += BitcoinMiningGPU(gpu) * 0.5f;
                    break;
            }
        }
        //THEN SECOND
        if (PC[26] != null && PC[26].type != -1)
        {
            GPU gpu = (GPU)PC[26];
            gpuCounter++;
            switch (gpuCounter)
            {
                case 2:
                    benchScore += BitcoinMiningGPU(gpu) * 0.8f;
                    break;
                case 3:
                    benchScore += BitcoinMiningGPU(gpu) * 0.65f;
                    break;
                case 4:
                    benchScore += BitcoinMiningGPU(gpu) * 0.5f;
                    break;
            }
        }
        //THEN FINALLY THIRD
        if (PC[27] != null && PC[27].type != -1)
        {
            GPU gpu = (GPU)PC[27];
            gpuCounter++;
            switch (gpuCounter)
            {
                case 2:
                    benchScore += BitcoinMiningGPU(gpu) * 0.8f;
                    break;
                case 3:
                    benchScore += BitcoinMiningGPU(gpu) * 0.65f;
                    break;
                case 4:
                    benchScore += BitcoinMiningGPU(gpu) * 0.5f;
                    break;
            }
        }

        PSU PSU = (PSU)PC[4];
        float powerMultiplier = 0;
        // Headroom tiers: 500 W or more spare adds 20%, 400 adds 15%, 300 adds 10%, 200 adds 5%
        // and 100 adds 3%; less than 100 adds nothing.
        if (PSU.power - buildPower >= 500)
        {
            powerMultiplier += 20;
        }
        else if (PSU.power - buildPower >= 400)
        {
            powerMultiplier += 15;
        }
        else if (PSU.power - buildPower >= 300)
        {
            powerMultiplier += 10;
        }
        else if (PSU.power - buildPower >= 200)
        {
            powerMultiplier += 5;
        }
        else if (PSU.power - buildPower >= 100)
        {
            powerMultiplier += 3;
        }

        // Example: 350 W spare gives 10, so 10 / 100 + 1 = 1.10. The sum is then multiplied by
        // 10000.
        powerMultiplier = (powerMultiplier / 100) + 1;

        benchScore *= powerMultiplier;
        benchScore *= 10000; //FOR BETTER UNDERSTANDING!

        return benchScore;
    }
    // COINS PER SEC
    private float BitcoinMiningGPU(GPU gpu)
    {
        // Mining rate for one GPU. Clock / 7 and the shader count are each scaled by architecture
        // and truncated, and half the bandwidth is added to them; the total passes through log
        // base 1.1, is squared, multiplied by 0.8, then divided by 100000 and multiplied by 0.16.
        // Example: a total of 1000 gives a log of 72.48, squared 5253, ×0.8 gives 4202, so about
        // 0.0067.
        float benchScore = 0;

        //A LOT OF THIS COLLECTIONS ARE FROM THE INTERNET, BUT I TWEEKED SOME THINGS TOO!

        //CORE CLOCK
        float tempClock = gpu.ClockSpeed / 7;
        // ClockSpeed and Bandwidth are integers, so clock / 7 and bandwidth / 2 drop remainders.
        // An architecture not in this table, such as Turing, logs an error and keeps the unscaled
        // values.
        float tempShaderCores = (float)gpu.ShaderCores;
        switch (gpu.Architecture)
        {
            //GENERAL SHADER PIPELINE
            case "TeraScale1":
                tempShaderCores *= 1.0f; break;
            case "Tesla":
                tempShaderCores = (int)(tempShaderCores * 3.2); tempClock = (int)(tempClock * 1.3); break;
            case "TeslaV2":
                tempShaderCores = (int)(tempShaderCores * 1.3); tempClock = (int)(tempClock * 1.15); break;
            case "TeraScale2":
                tempShaderCores = (int)(tempShaderCores * 1.11); tempClock = (int)(tempClock * 1.15); break;
            case "Fermi":
                tempShaderCores = (int)(tempShaderCores * 3.0f); tempClock = (int)(tempClock * 1.3); break;
            case "TeraScale3":
                tempShaderCores = (int)(tempShaderCores * 1.19); tempClock = (int)(tempClock * 1.2); break;
            case "GCN1stGen":
                tempShaderCores = (int)(tempShaderCores * 1.24); tempClock = (int)(tempClock * 1.3); break;
            case "GCN2ndGen":
                tempShaderCores = (int)(tempShaderCores * 1.28); tempClock = (int)(tempClock * 1.33); break;
            case "Kepler":
                tempShaderCores = (int)(tempShaderCores * 2.6); tempClock = (int)(tempClock * 1.36); break;
            case "GCN3rdGen":
                tempShaderCores = (int)(tempShaderCores * 1.3); tempClock = (int)(tempClock * 1.36); break;
            case "GCN4thGen":
                tempShaderCores = (int)(tempShaderCores * 1.3); tempClock = (int)(tempClock * 1.4); break;
            case "Maxwell":
                tempShaderCores = (int)(tempShaderCores * 2.3); tempClock = (int)(tempClock * 1.8); break;
            case "Pascal":
                tempShaderCores = (int)(tempShaderCores * 2.0f); tempClock = (int)(tempClock * 1.8); break;
            case "GCN5thGen":
                tempShaderCores = (int)(tempShaderCores * 2.1); tempClock = (int)(tempClock * 1.8); break;
            case "Volta":
                tempShaderCores = (int)(tempShaderCores * 2.3); tempClock = (int)(tempClock * 1.9); break;
            default:
                Debug.LogError("GPU ARCHITECTURE FOR BTC MINING UNKNOWN!!! " + gpu.Architecture); break;
        }

        benchScore += tempClock;
        benchScore += tempShaderCores;
        benchScore += gpu.Bandwidth / 2; //+bonus

        //REVERSE LOGARITHM TWICE!
        double tempResult = Mathf.Log(benchScore, 1.1f);
        // Squaring the logarithm makes the rate grow more slowly than the raw total; e.g. doubling
        // a total of 1000 to 2000 raises 72.48 to 79.75 and the squared value from 5253 to 6360.
        benchScore = (float)(tempResult * tempResult * 0.8f);

        benchScore /= 100000; //RATE IN RL IS 0.16 per COIN/SEC
        benchScore *= 0.16f;


        return benchScore;
    }

    #endregion


}
