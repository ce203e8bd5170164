/*
 * Holds the settings of one benchmark event as a Unity asset and derives its per-run data from a
 * 1-based difficulty, which every per-difficulty array reads at difficulty - 1. GetOpponents fills
 * Opponents with a null player slot at index 0, followed by opponents looked up by name.
 * MixOpponents then shuffles everything after that slot, and RefreshOpponentDifficulty scales each
 * non-null entry. SetLimitPrice and SetDifficulty fill the 13-slot limitPrice and ItemMaxLimit
 * arrays from budgetLimit, programType, sponsor, difficulty and the inherited event type.
 * RefreshItemRewards, and RefreshCashRewards when AllItems.instance.Lock is false, size their
 * prize arrays from Opponents.Count, so the opponent list should be built before rewards are
 * refreshed.
 */
using System.Collections.Generic;
using UnityEngine;



/// Benchmark EventInfo, inherits EventInfo  
[CreateAssetMenu(fileName = "Benchmark", menuName = "Events/Benchmark")]
[System.Serializable]
public class BenchmarkInfo : EventInfo
{
    /// <summary>
    /// Chooses the budget split in SetLimitPrice. BALANCED, GAMES, _3D, MATH, BTC and CPU_1_THREAD
    /// have their own cases, and every other value falls to the default split. _3D and BTC use the
    /// same fractions, as do MATH and CPU_1_THREAD.
    /// </summary>
    public enum PROGRAM_TYPE 
    {
        BALANCED, GAMES, _3D, MATH, BTC, CPU_1_THREAD, FPS_DOLLAR,  FPS_W, ECO, POTATO, BETTING, GUESS
    }

    /// <summary>
    /// Only MORTAR changes the limits in SetLimitPrice; NULL and the other values leave the
    /// program-type split as it is.
    /// </summary>
    public enum SPONSOR 
    {
        NULL, RMD, RVIDIA, MORTAR, KINTEL
    }


    [Header("BENCHMARK INFO")]
    public string typeName = "benchmark type";
    public PROGRAM_TYPE programType;
    public int nr;
    public Sprite background;
    public int backgroundID;
    public Sprite background_Board;
    public float highscore;
    public int highscorePlace;
    public int participationCost;
    /// <summary>
    /// Zero means no budget: SetLimitPrice then replaces this field with 999999999 and fills the
    /// limits with that value.
    /// </summary>
    public int budgetLimit;
    public int tdpLimit;

    private bool adv_boostCompleted;



    public SPONSOR sponsor;

    /// <summary>
    /// Names used as keys into AllItems.instance.allOpponents by GetOpponents. With
    /// scaleOpponentCount only the first opponentCount_Scaler[difficulty - 1] names are used, so
    /// their order decides who takes part.
    /// </summary>
    [Header("Opponents")]
    [Tooltip("What Opponents participate?")] 
    public List<string> OpponentsDict = new List<string>();
    /// <summary>
    /// Index 0 stays null for the player; the rest are opponents, reordered by MixOpponents and
    /// scaled by RefreshOpponentDifficulty.
    /// </summary>
    [Tooltip("Don't touch this. Used to store Opponent and player Info")]    
    public List<Opponent> Opponents = new List<Opponent>();
    [Header("Opponent Difficulty Scaling")]
    public bool scaleOpponentDifficulty;
    public bool scaleOpponentCount;
    /// <summary>
    /// One opponent count per difficulty, read at difficulty - 1; each value must not exceed
    /// OpponentsDict.Count, because GetOpponents indexes OpponentsDict with it.
    /// </summary>
    public int[] opponentCount_Scaler;
    

    /// <summary>
    /// Indexed by difficulty - 1, so its 11 slots cover difficulties 1 to 11. RefreshCashRewards
    /// reads it from a copy of the stored event, not from this object.
    /// </summary>
    [Tooltip("What first place prize is for every difficulty")]
    public int[] cashRewards_ByDifficulty = new int[11];
    [Header("Rewards")]
    public bool scaleReward;
    [Tooltip("Don't touch this. Used to store auto generated rewards from 'cashRewards_ByDifficulty' ")]
    public int[] cashRewards;
    /// <summary>
    /// RefreshItemRewards sets only slot 0; the other slots stay null.
    /// </summary>
    [Tooltip("Don't touch this. Used to store auto generated rewards from 'itemRewards_ByDifficulty'")]
    public Item[] itemRewards;
    /// <summary>
    /// Target price read at difficulty - 1; zero at a difficulty means no item prize and leaves
    /// itemRewards untouched.
    /// </summary>
    [Tooltip("What first place prize is for every difficulty")]
    public int[] itemRewards_ByDifficulty = new int[11];
    /// <summary>
    /// Index into AllItems.instance.AvailableItems picking which item list is searched for the
    /// prize.
    /// </summary>
    [Tooltip("What first place item prize type is for every difficulty")]
    public int[] itemRewards_Type_ByDifficulty = new int[11];
    public int[] btcRewards;
    public int[] repRewards;


    /// <summary>
    /// Values 1 to 10 give SetDifficulty a limit curve; any other value leaves the curved slots at
    /// 0 there.
    /// </summary>
    [Header("DIFFICULTY")]
    public int difficulty;
    public int minDifficulty;
    public int maxDifficulty;
    public float levelUpMin;
    public float levelDownMin;
    public bool streak;
    public int[] placeHistory;
    /// <summary>
    /// Thirteen fractions from 0 to 1, one per item slot, rebuilt by SetDifficulty.
    /// </summary>
    [Tooltip("Used for Bot AI. To determine item score boundries")]
    public float[] ItemMaxLimit;
    /// <summary>
    /// Thirteen price caps, rebuilt by SetLimitPrice from budgetLimit.
    /// </summary>
    [Tooltip("Used for Bot AI. To determine item price boundries")]  
    public int[] limitPrice;

    



    /// <summary>
    /// Does nothing unless scaleOpponentDifficulty is set. The null check skips the player's slot 0
    /// that GetOpponents leaves empty.
    /// </summary>
    public void RefreshOpponentDifficulty()
    {
        if(scaleOpponentDifficulty)
        {
            for (int i = 0; i < Opponents.Count; i++)
            {
                if (Opponents[i] != null)
                {
                    Opponents[i].ScaleDifficulty(difficulty);
                }
            }
        }
    }

    /// What we win is based on the benchmark difficulty
    public void RefreshItemRewards()
    {
        // A zero target price skips the whole search, so itemRewards keeps whatever it held
        // before.
        if (itemRewards_ByDifficulty[difficulty - 1] != 0) {
            AllItems.instance.GenerateAvailableParts();
            // One slot more than Opponents.Count, which already counts the player slot.
            itemRewards = new Item[Opponents.Count + 1];

            // Linear search for the item whose currentPrice is nearest the target. It starts from
            // entry 0, which must exist, and keeps a later entry only when its absolute difference
            // is strictly smaller, so ties keep the earlier item. Example: target 500 and prices
            // 450, 560, 520 give differences 50, 60, 20, so index 2 wins.
            int currentItemIndex = 0;

            // Find closest item price to the wanted one
            double smallestDiffrence = (itemRewards_ByDifficulty[difficulty - 1] - AllItems.instance.AvailableItems[itemRewards_Type_ByDifficulty[difficulty - 1]][currentItemIndex].currentPrice);
            // Absolute value taken by hand so items above and below the target compare alike.
            if (smallestDiffrence < 0)
                smallestDiffrence *= -1;

            double currentDiffrence = 0;
            for (int i = 1; i < AllItems.instance.AvailableItems[itemRewards_Type_ByDifficulty[difficulty - 1]].Count; i++)
            {
                currentDiffrence = (itemRewards_ByDifficulty[difficulty - 1] - AllItems.instance.AvailableItems[itemRewards_Type_ByDifficulty[difficulty - 1]][i].currentPrice);
                if (currentDiffrence < 0)
                    currentDiffrence *= -1;


                if (currentDiffrence < smallestDiffrence)
                {
                    currentItemIndex = i;
                    smallestDiffrence = currentDiffrence; // smallest diffrence is now currentDiffrence
                }
            }

            // Only first place receives an item prize.
            itemRewards[0] = AllItems.instance.AvailableItems[itemRewards_Type_ByDifficulty[difficulty - 1]][currentItemIndex];
            Debug.Log("RefreshItemReward Completed: " + itemRewards[0].name + " price: " + itemRewards[0].currentPrice);
        }
    }

    /// <summary>
    /// Base values come from a fresh copy of the event stored in AllItems.instance.allEvents under
    /// spawn_dict, not from this object's arrays. The 1.2 factor is therefore applied to that
    /// copy's values, never to this object's earlier results.
    /// </summary>
    public void RefreshCashRewards() {
        BenchmarkInfo tempBenchmark = (BenchmarkInfo)Instantiate(AllItems.instance.allEvents[spawn_dict]);
        // With scaleReward, prizes derive from the copy's cashRewards_ByDifficulty at difficulty -
        // 1. Each write first checks that the slot exists in both arrays, so short arrays leave
        // the remaining prizes at 0.
        if (scaleReward) {
            // When not locked, the base is raised by 1.2 and split 100, 40 and 10 percent.
            // Example: base 1000 gives 1200, 480 and 120, and any slots past index 2 stay 0.
            if (!AllItems.instance.Lock) {
                cashRewards = new int[Opponents.Count + 1];
                if (cashRewards.Length >= 1 && tempBenchmark.cashRewards_ByDifficulty.Length > difficulty - 1) {
                    cashRewards[0] = (int)(tempBenchmark.cashRewards_ByDifficulty[difficulty - 1] * 1.2);
                }
                if (cashRewards.Length >= 2 && tempBenchmark.cashRewards_ByDifficulty.Length > difficulty - 1) {
                    cashRewards[1] = (int)(tempBenchmark.cashRewards_ByDifficulty[difficulty - 1] * 1.2 * 0.4);
                }
                if (cashRewards.Length >= 3 && tempBenchmark.cashRewards_ByDifficulty.Length > difficulty - 1) {
                    cashRewards[2] = (int)(tempBenchmark.cashRewards_ByDifficulty[difficulty - 1] * 1.2 * 0.1f);
                }
                adv_boostCompleted = true;
            } else {
                // Locked: a fixed 8 slots with no boost, so base 1000 gives 1000, 400 and 100 and
                // slots 3 to 7 stay 0.
                cashRewards = new int[8];
                if (cashRewards.Length >= 1 && tempBenchmark.cashRewards_ByDifficulty.Length > difficulty - 1) {
                    cashRewards[0] = tempBenchmark.cashRewards_ByDifficulty[difficulty - 1];
                }
                if (cashRewards.Length >= 2 && tempBenchmark.cashRewards_ByDifficulty.Length > difficulty - 1) {
                    cashRewards[1] = (int)(tempBenchmark.cashRewards_ByDifficulty[difficulty - 1] * 0.4f);
                }
                if (cashRewards.Length >= 3 && tempBenchmark.cashRewards_ByDifficulty.Length > difficulty - 1) {
                    cashRewards[2] = (int)(tempBenchmark.cashRewards_ByDifficulty[difficulty - 1] * 0.1f);
                }
            }

        } else {
            // Without scaleReward, the copy's first three cashRewards are multiplied by 1.2. When
            // locked, this branch changes nothing and cashRewards keeps its previous contents.
            if (!AllItems.instance.Lock) {
                cashRewards = new int[Opponents.Count + 1];
                if (cashRewards.Length >= 1 && tempBenchmark.cashRewards.Length >= 1) {
                    cashRewards[0] = (int)(tempBenchmark.cashRewards[0] * 1.2);
                }
                if (cashRewards.Length >= 2 && tempBenchmark.cashRewards.Length >= 2) {
                    cashRewards[1] = (int)(tempBenchmark.cashRewards[1] * 1.2);
                }
                if (cashRewards.Length >= 3 && tempBenchmark.cashRewards.Length >= 3) {
                    cashRewards[2] = (int)(tempBenchmark.cashRewards[2] * 1.2);
                }
            }
        }
    }

    /// <summary>
    /// Each cap is budgetLimit times a fraction, cast to int, which truncates the result.
    /// </summary>
    public void SetLimitPrice()
    {
        limitPrice = new int[13];

        // budgetLimit scaling is used to scale limitPrice
        if (budgetLimit == 0)
        {
            // Overwrites budgetLimit itself, so code reading budgetLimit afterwards also sees
            // 999999999.
            budgetLimit = 999999999;
            limitPrice[0] = 999999999;
            limitPrice[1] = 999999999;
            limitPrice[2] = 999999999;
            limitPrice[3] = 999999999;
            limitPrice[4] = 999999999;
            limitPrice[5] = 999999999;
            limitPrice[6] = 999999999;
            limitPrice[8] = 999999999;
            limitPrice[9] = 999999999;
            limitPrice[10] = 999999999;
            limitPrice[11] = 999999999;
            limitPrice[12] = 999999999;

        }
        else
        {
            // Fractions below 1 cap slots 0, 1, 3 and 5; every other filled slot may use the whole
            // budget. Example: BALANCED with budget 1000 gives 280, 220, 1000, 50, 1000 and 220
            // for slots 0 to 5.
            switch (programType)
            {
                case PROGRAM_TYPE.BALANCED:
                    limitPrice[0] = (int)(budgetLimit * 0.28f);
                    limitPrice[1] = (int)(budgetLimit * 0.22f);
                    limitPrice[2] = (int)(budgetLimit * 1f);
                    limitPrice[3] = (int)(budgetLimit * 0.05f);
                    limitPrice[4] = (int)(budgetLimit * 1f);
                    limitPrice[5] = (int)(budgetLimit * 0.22f);
                    limitPrice[6] = (int)(budgetLimit * 1f);
                    limitPrice[8] = (int)(budgetLimit * 1f);
                    limitPrice[9] = (int)(budgetLimit * 1f);
                    limitPrice[10] = (int)(budgetLimit * 1f);
                    limitPrice[11] = (int)(budgetLimit * 1f);
                    limitPrice[12] = (int)(budgetLimit * 1f);
                    break;
                case PROGRAM_TYPE.GAMES:
                    limitPrice[0] = (int)(budgetLimit * 0.33f);
                    limitPrice[1] = (int)(budgetLimit * 0.22f);
                    limitPrice[2] = (int)(budgetLimit * 1f);
                    limitPrice[3] = (int)(budgetLimit * 0.07f);
                    limitPrice[4] = (int)(budgetLimit * 1f);
                    limitPrice[5] = (int)(budgetLimit * 0.18f);
                    limitPrice[6] = (int)(budgetLimit * 1f);
                    limitPrice[8] = (int)(budgetLimit * 1f);
                    limitPrice[9] = (int)(budgetLimit * 1f);
                    limitPrice[10] = (int)(budgetLimit * 1f);
                    limitPrice[11] = (int)(budgetLimit * 1f);
                    limitPrice[12] = (int)(budgetLimit * 1f);
                    break;
                case PROGRAM_TYPE._3D:
                    limitPrice[0] = (int)(budgetLimit * 0.48f);
                    limitPrice[1] = (int)(budgetLimit * 0.15f);
                    limitPrice[2] = (int)(budgetLimit * 1f);
                    limitPrice[3] = (int)(budgetLimit * 0.07f);
                    limitPrice[4] = (int)(budgetLimit * 1f);
                    limitPrice[5] = (int)(budgetLimit * 0.1f);
                    limitPrice[6] = (int)(budgetLimit * 1f);
                    limitPrice[8] = (int)(budgetLimit * 1f);
                    limitPrice[9] = (int)(budgetLimit * 1f);
                    limitPrice[10] = (int)(budgetLimit * 1f);
                    limitPrice[11] = (int)(budgetLimit * 1f);
                    limitPrice[12] = (int)(budgetLimit * 1f);
                    break;
                case PROGRAM_TYPE.MATH:
                    limitPrice[0] = (int)(budgetLimit * 0.1f);
                    limitPrice[1] = (int)(budgetLimit * 0.15f);
                    limitPrice[2] = (int)(budgetLimit * 1f);
                    limitPrice[3] = (int)(budgetLimit * 0.07f);
                    limitPrice[4] = (int)(budgetLimit * 1f);
                    limitPrice[5] = (int)(budgetLimit * 0.48f);
                    limitPrice[6] = (int)(budgetLimit * 1f);
                    limitPrice[8] = (int)(budgetLimit * 1f);
                    limitPrice[9] = (int)(budgetLimit * 1f);
                    limitPrice[10] = (int)(budgetLimit * 1f);
                    limitPrice[11] = (int)(budgetLimit * 1f);
                    limitPrice[12] = (int)(budgetLimit * 1f);
                    break;
                case PROGRAM_TYPE.BTC:
                    limitPrice[0] = (int)(budgetLimit * 0.48f);
                    limitPrice[1] = (int)(budgetLimit * 0.15f);
                    limitPrice[2] = (int)(budgetLimit * 1f);
                    limitPrice[3] = (int)(budgetLimit * 0.07f);
                    limitPrice[4] = (int)(budgetLimit * 1f);
                    limitPrice[5] = (int)(budgetLimit * 0.1f);
                    limitPrice[6] = (int)(budgetLimit * 1f);
                    limitPrice[8] = (int)(budgetLimit * 1f);
                    limitPrice[9] = (int)(budgetLimit * 1f);
                    limitPrice[10] = (int)(budgetLimit * 1f);
                    limitPrice[11] = (int)(budgetLimit * 1f);
                    limitPrice[12] = (int)(budgetLimit * 1f);
                    break;
                case PROGRAM_TYPE.CPU_1_THREAD:
                    limitPrice[0] = (int)(budgetLimit * 0.1f);
                    limitPrice[1] = (int)(budgetLimit * 0.15f);
                    limitPrice[2] = (int)(budgetLimit * 1f);
                    limitPrice[3] = (int)(budgetLimit * 0.07f);
                    limitPrice[4] = (int)(budgetLimit * 1f);
                    limitPrice[5] = (int)(budgetLimit * 0.48f);
                    limitPrice[6] = (int)(budgetLimit * 1f);
                    limitPrice[8] = (int)(budgetLimit * 1f);
                    limitPrice[9] = (int)(budgetLimit * 1f);
                    limitPrice[10] = (int)(budgetLimit * 1f);
                    limitPrice[11] = (int)(budgetLimit * 1f);
                    limitPrice[12] = (int)(budgetLimit * 1f);
                    break;
                default:
                    limitPrice[0] = (int)(budgetLimit * 0.28f);
                    limitPrice[1] = (int)(budgetLimit * 0.22f);
                    limitPrice[2] = (int)(budgetLimit * 1f);
                    limitPrice[3] = (int)(budgetLimit * 0.07f);
                    limitPrice[4] = (int)(budgetLimit * 1f);
                    limitPrice[5] = (int)(budgetLimit * 0.23f);
                    limitPrice[6] = (int)(budgetLimit * 1f);
                    limitPrice[8] = (int)(budgetLimit * 1f);
                    limitPrice[9] = (int)(budgetLimit * 1f);
                    limitPrice[10] = (int)(budgetLimit * 1f);
                    limitPrice[11] = (int)(budgetLimit * 1f);
                    limitPrice[12] = (int)(budgetLimit * 1f);
                    break;

            }


            // Runs after the program split, so it overrides it: MORTAR lifts slots 1 and 3 to the
            // full budget, and sponsors without a case change nothing. Reached only when
            // budgetLimit was nonzero.
            switch (sponsor) {
                case SPONSOR.NULL:
                    break;
                case SPONSOR.MORTAR:
                    limitPrice[3] = (int)(budgetLimit * 1f); 
                    limitPrice[1] = (int)(budgetLimit * 1f); 
                    break;
            }
        }
    }

    /// <summary>
    /// Builds a rising curve from difficulty. A new array starts at 0, so a difficulty outside 1 to
    /// 10 matches no case and leaves those zeros in place.
    /// </summary>
    public void SetDifficulty()
    {
        ItemMaxLimit = new float[13];

        for (int i = 0; i < ItemMaxLimit.Length; i++)
        {
            // Example: difficulty 4 puts 0.66 in every slot before the special cases below.
            switch (difficulty)
            {
                case 1:
                    ItemMaxLimit[i] = 0.1f;
                    break;
                case 2:
                    ItemMaxLimit[i] = 0.3f;
                    break;
                case 3:
                    ItemMaxLimit[i] = 0.5f;
                    break;
                case 4:
                    ItemMaxLimit[i] = 0.66f;
                    break;
                case 5:
                    ItemMaxLimit[i] = 0.77f;
                    break;
                case 6:
                    ItemMaxLimit[i] = 0.86f;
                    break;
                case 7:
                    ItemMaxLimit[i] = 0.92f;
                    break;
                case 8:
                    ItemMaxLimit[i] = 0.95f;
                    break;
                case 9:
                    ItemMaxLimit[i] = 0.98f;
                    break;
                case 10:
                    ItemMaxLimit[i] = 1;
                    break;
                default:

                    break;
            }
        }

        // SPECIAL CASES
        ItemMaxLimit[2] = 1;
        ItemMaxLimit[4] = 1;
        ItemMaxLimit[6] = 1;
        ItemMaxLimit[8] = 1;

        // After the curve, slots 2, 4, 6 and 8 are pinned to 1 and slots 7, 10 and 11 to 0,
        // leaving only 0, 1, 3, 5, 9 and 12 following difficulty. The B_GUESS and B_BETTING check
        // runs last, so it also overrides these pins.
        ItemMaxLimit[7] = 0;
        ItemMaxLimit[10] = 0;
        ItemMaxLimit[11] = 0;


        // INCASE ITS NEW SPECIAL EVENT all sliders are max
        if (type == EVENT_TYPE.B_GUESS || type == EVENT_TYPE.B_BETTING)
            for (int i = 0; i < ItemMaxLimit.Length; i++)
                ItemMaxLimit[i] = 1;

    }

    /// Store all Opponents
    public void GetOpponents()
    {
        // Clearing first keeps repeated calls from appending the same opponents again.
        Opponents.Clear();

        // MixOpponents and RefreshOpponentDifficulty both depend on this null entry sitting at
        // index 0.
        Opponents.Add(null);  // ADD OPPONENT FOR PLAYER

        if (scaleOpponentCount)
        {
            // Takes names in list order. Example: at difficulty 3 with opponentCount_Scaler {2, 3,
            // 5} the first 5 names are added.
            for (int i = 0; i < opponentCount_Scaler[difficulty - 1]; i++)
            {
                Opponents.Add(AllItems.instance.allOpponents[OpponentsDict[i]]);
            }
        }
        else
        {
            for (int i = 0; i < OpponentsDict.Count; i++)
            {
                Opponents.Add(AllItems.instance.allOpponents[OpponentsDict[i]]);
            }
        }
    }

    /// <summary>
    /// Shuffles slots 1 onward and never touches the player at 0. The pool starts as 1 to Count -
    /// 1; IndexList only supplies that length. For each slot i a random pool entry is drawn,
    /// swapped with slot i and removed from the pool, so every position is drawn exactly once.
    /// </summary>
    public void MixOpponents()
    {
        int[] IndexList = new int[Opponents.Count];
        List<int> PosibleIndex = new List<int>();

        for (int i = 1; i < IndexList.Length; i++)
            PosibleIndex.Add(i);

        Opponent temp;
        // index 0 is always players benchmark
        for (int i = 1; i < Opponents.Count; i++)
        {
            // Unity's integer Random.Range excludes its maximum, so the result is always a valid
            // pool index.
            int currIndex = Random.Range(0, PosibleIndex.Count);

            temp = Opponents[PosibleIndex[currIndex]];

            Opponents[PosibleIndex[currIndex]] = Opponents[i];
            Opponents[i] = temp;

            PosibleIndex.RemoveAt(currIndex);
        }
    }
}
