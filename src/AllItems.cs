/*
 * Keeps the game's item catalog, shop stock, inventory, PC slots, money, bitcoins, reputation,
 * events and opponents in one singleton that persists across scenes. It reads and writes that
 * state through BinaryFormatter files under persistentDataPath and PlayerPrefs keys, most of them
 * named with the currentSaveName prefix. Awake loads thirteen item categories from Resources and
 * sorts each one by index. It then calls PrepareForLoad to size every list and LoadAll to fill the
 * lists from disk. Saved items are stored as a type and a 1-based index and are rebuilt by cloning
 * allItems[type][index - 1], so every loader depends on that sorted catalog. Event and opponent
 * templates are cloned into dictionaries keyed by spawn_dict, and saved values are laid over the
 * clones; the Save methods write state back, and the backup methods mirror it under "(BCKP)"
 * names.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

/// <summary>
/// This is a singleton MonoBehaviour. The first instance stores itself in instance and survives
/// scene loads, and any later copy destroys its own GameObject in Awake. Several methods write
/// through instance rather than this; once Awake has run, both refer to the same object.
/// </summary>
[System.Serializable]
public class AllItems : MonoBehaviour
{
    public static AllItems instance;

    /// <summary>
    /// allItems holds one array per category, in the order Awake loads them: 0 GPUs, 1 RAMs, 2
    /// MOBOs, 3 DATAs, 4 PSUs, 5 CPUs, 6 Cases, 7 SKINS, 8 BRIDGEs, 9 CPUCoolers, 10 GPUCoolers, 11
    /// CaseCoolers and 12 THERMALs. Each array is sorted ascending by Item.index, and the loaders
    /// assume that the item with index n sits at position n - 1.
    /// </summary>
    [Header("Item Lists")]
    public List<Item[]> allItems = new List<Item[]>();
    /// <summary>
    /// For each category, this list holds the catalog items already released at the current game
    /// date. The entries are the allItems objects themselves, not clones, so a price or flag
    /// changed through one of them also shows in the catalog.
    /// </summary>
    public List<List<Item>> AvailableItems = new List<List<Item>>();
    /// <summary>
    /// Shop stock, one list per allItems category. Random generation adds references taken from
    /// AvailableItems and may add the same item more than once, while loading from disk adds
    /// freshly cloned items.
    /// </summary>
    public List<List<Item>> ItemsInStock = new List<List<Item>>();
    /// <summary>
    /// Shipments are saved through SaveItem2 and Load2 in the shorter ItemData2 form. After a
    /// reload, each item carries only its type, index, bought price and buy date, and every other
    /// value comes from its template.
    /// </summary>
    public List<Item> ItemsInShippment = new List<Item>();
    /// <summary>
    /// A single flat list saved to the IBX file. Unlike stock and inventory, it is not split by
    /// category.
    /// </summary>
    public List<Item> ItemsInBoxes = new List<Item>();
    /// <summary>
    /// Inventory split by category. Each category is saved to its own file named III plus the
    /// category number.
    /// </summary>
    public List<List<Item>> ItemsInInventory = new List<List<Item>>();
    /// <summary>
    /// After PrepareForLoad this holds three PCs of 28 slots each. MineBitcoinAmmount reads slots
    /// 0, 25, 26 and 27 as GPUs and slot 4 as the PSU, so those positions carry a fixed meaning.
    /// </summary>
    public List<List<Item>> ItemsInSlots = new List<List<Item>>();
    /// <summary>
    /// Holds thirteen int lists, one per category. Each list is written to its own nll file by
    /// SaveUnlockedList and read back by LoadUnlockedList.
    /// </summary>
    public List<List<int>> UnlockedList = new List<List<int>>();

    [Header("Other Info")]
    public bool ThereAreSaveFiles;
    public int Bitcoins;
    public float money;
    public ItemPrefabs ItemPrefs;
    public Sprite[] sprites;
    /// <summary>
    /// This prefix goes in front of every per-save file name and PlayerPrefs key. Awake reads it
    /// from PlayerPrefs and falls back to PCS1_, so changing it before LoadAll makes every load
    /// path point at another save.
    /// </summary>
    public string currentSaveName;
    private bool locked;
    private bool debuging;
    /// <summary>
    /// Holds at least the game date as year, month and day. LoadOtherData replaces this whole
    /// object with the one deserialized from the oth file, so any reference to the old object kept
    /// elsewhere stops tracking the live data after a load.
    /// </summary>
    public OtherData otherData;

    /// <summary>
    /// Live event objects keyed by spawn_dict. Each one is an Instantiate copy of an allEventsTemp
    /// template with saved values laid over it, so editing a template asset does not change these
    /// objects.
    /// </summary>
    public Dictionary<string, EventInfo> allEvents = new Dictionary<string, EventInfo>();
    /// <summary>
    /// PrepareCalendarForLoad fills this with 13 outer lists, each holding 35 empty inner lists.
    /// </summary>
    public List<List<List<EventInfo>>> Calendar = new List<List<List<EventInfo>>>();
    /// <summary>
    /// Live opponent clones keyed by spawn_dict. They are built the same way as allEvents and
    /// overlaid with the saved difficulty.
    /// </summary>
    public Dictionary<string, Opponent> allOpponents = new Dictionary<string, Opponent>();

    [Header("Other Info")]
    public int RepXP = 0;
    [Header("Other Info")]
    public int RepLevel;
    /// <summary>
    /// Reputation XP thresholds indexed by level. RefreshRepLevel reads entries 1 to 10 and AddXP
    /// reads entry 10, so the array needs at least eleven entries.
    /// </summary>
    public int[] RepXPTemplate;

    [Header("BENCHMARK TRANSFER INFO")]
    public BenchmarkInfo benchmark;
    public Item[] PlayerPC;
    public int selectedPC;

    /// <summary>
    /// Event templates loaded from Resources/Events. They are cloned into allEvents rather than
    /// used directly, and TryToFixBenchmarkRewards reads reward arrays from them.
    /// </summary>
    [Header("EVENT INFO")]
    public EventInfo[] allEventsTemp;
    /// <summary>
    /// Keys of allEvents in template order. SaveAllEvents walks this list to decide what to write,
    /// so it must contain exactly the dictionary's keys.
    /// </summary>
    public List<string> allEventsStrings;

    [Header("OPPONENT INFO")]
    public Opponent[] allOpponentsTemp;
    /// <summary>
    /// Keys of allOpponents in template order. SaveAllOpponents walks this list to decide what to
    /// write, so it must contain exactly the dictionary's keys.
    /// </summary>
    public List<string> allOpponentsStrings;

    /// <summary>
    /// Cart entries are kept as type and index pairs rather than item objects. ReturnItem can turn
    /// each pair back into a catalog item.
    /// </summary>
    public List<ItemInfo_Generalised> ItemsInCart_Generalised;

    public bool Lock { get { return locked; } }
    public bool debug { get { return debuging; } }

    public int start_year() { return 2009; }
    public int start_month() { return 1; }
    public int start_day() { return 1; }
    /// <summary>
    /// start_money is what LoadMoney gives a save that has no money file, and what ResetProgress
    /// gives a save that is being reset.
    /// </summary>
    public int start_money() { return 400; }

    /// <summary>
    /// Runs at most once per save. The PlayerPrefs flag under currentSaveName plus 1_5RewardsFixed2
    /// is set to 1 after the first pass, and ResetPlayerPrefs deletes it, so a reset save runs this
    /// again. Each live benchmark takes its cashRewards from the template with the same index,
    /// RefreshCashRewards is then called on it, and all events are saved.
    /// </summary>
    public void TryToFixBenchmarkRewards()
    {
        if (PlayerPrefs.GetInt(currentSaveName + "1_5RewardsFixed2", 0) == 0)
        {
            for (int i = 0; i < allEventsStrings.Count; i++)
            {
                // allEvents is looked up with each key in allEventsStrings, so every key in that
                // list must exist in the dictionary, or the indexer throws KeyNotFoundException.
                if (allEvents[allEventsStrings[i]].isThisBenchmark)
                {
                    BenchmarkInfo newEvent = (BenchmarkInfo)allEvents[allEventsStrings[i]];

                    // The templates are scanned linearly for a matching index. The matching
                    // template is cast to BenchmarkInfo, so it must also be a benchmark.
                    for (int k = 0; k < allEventsTemp.Length; k++)
                    {
                        if (allEventsTemp[k].index == newEvent.index)
                        {
                            // This assigns the template's array by reference, so after this line
                            // the live event and its template share one cashRewards array.
                            newEvent.cashRewards = ((BenchmarkInfo)allEventsTemp[k]).cashRewards;
                            newEvent.RefreshCashRewards();
                        }
                    }
                }
            }

            // The events are saved before the flag is written. If SaveAllEvents throws, the flag
            // stays 0 and the whole pass runs again on the next startup.
            SaveAllEvents();
			PlayerPrefs.SetInt(currentSaveName + "1_5RewardsFixed2", 1);
		}
    }

    /// <summary>
    /// Writes 0 to the CSH file and then calls LoadAll, which rebuilds every list from disk. Any
    /// stock, inventory or slot changes that were made in memory but not saved are therefore
    /// dropped.
    /// </summary>
    public void SetMoneyToZero()
    {
        money = 0;
        SaveMoney();
        LoadAll();
    }

    /// <summary>
    /// Starts at level 1 and adds one level for each threshold, from RepXPTemplate[1] upward, that
    /// RepXP has reached, stopping at the first miss. With thresholds 100, 300 and 600 at entries 1
    /// to 3 and RepXP of 350, the first two pass and the third fails, giving level 3. If all ten
    /// thresholds pass, the count reaches 11, and the clamp below brings it back to 10.
    /// </summary>
    public void RefreshRepLevel()
    {
        RepLevel = 1;

        for (int i = 1; i <= 10; i++)
        {
            if (RepXP >= RepXPTemplate[i])
                RepLevel++;
            else break;
        }

        if (RepLevel > 10) RepLevel = 10;
    }

    /// <summary>
    /// XP is added and saved only while RepLevel is below 10. At level 10, RepXP is pinned to
    /// RepXPTemplate[10] and nothing is written, so the pinned value reaches disk only on a later
    /// SaveReputation. RepLevel itself is not recomputed here; it changes only when RefreshRepLevel
    /// runs.
    /// </summary>
    public void AddXP(int XP)
    {
        if (RepLevel < 10)
        {
            RepXP += XP;
            SaveReputation();
        }
        else
        {
            RepXP = RepXPTemplate[10];
        }
    }

    /// <summary>
    /// The file name is nll plus the category number, with no currentSaveName prefix, so every save
    /// slot reads and writes the same files. type must be between 0 and 12 to index UnlockedList.
    /// </summary>
    public void SaveUnlockedList(int type)
    {
        SaveIntList("nll" + type, UnlockedList[type]);
    }

    /// <summary>
    /// Each of the thirteen entries is replaced by the deserialized list when its file exists and
    /// is kept otherwise. Because LoadIntList returns the object it read, loaded entries are new
    /// list objects, not refilled old ones.
    /// </summary>
    public void LoadUnlockedList()
    {
        for (int i = 0; i < 13; i++)
        {
            UnlockedList[i] = LoadIntList(UnlockedList[i], "nll" + i);
        }
    }

    private void Awake()
    {
        // This switches off Debug.Log output for the whole player, including the logging calls in
        // this class.
        Debug.unityLogger.logEnabled = false;

        if (instance == null)
        {
            instance = this;
            // Unity applies DontDestroyOnLoad to the component's root GameObject, so the catalog
            // and save state outlive scene changes.
            DontDestroyOnLoad(instance);

            // The save slot chosen earlier is remembered in PlayerPrefs. Without a stored value,
            // the PCS1_ prefix is used.
            currentSaveName = PlayerPrefs.GetString("currentSaveName", "PCS1_");
            // PrepareForLoad calls ResetButNotSave on otherData, so the object must exist before
            // that call.
            otherData = new OtherData();

            // This guard makes the catalog load only when allItems is still empty.
            if (instance.allItems.Count == 0)
            {
                // The order of these Add calls fixes the category numbers used everywhere else,
                // including the type values stored in save files. A new category therefore has to
                // go at the end to keep existing saves pointing at the right arrays.
                instance.allItems.Add(Resources.LoadAll("Items/GPUs", typeof(Item)).Cast<Item>().ToArray());
                instance.allItems.Add(Resources.LoadAll("Items/RAMs", typeof(Item)).Cast<Item>().ToArray());
                instance.allItems.Add(Resources.LoadAll("Items/MOBOs", typeof(Item)).Cast<Item>().ToArray());
                instance.allItems.Add(Resources.LoadAll("Items/DATAs", typeof(Item)).Cast<Item>().ToArray());
                instance.allItems.Add(Resources.LoadAll("Items/PSUs", typeof(Item)).Cast<Item>().ToArray());
                instance.allItems.Add(Resources.LoadAll("Items/CPUs", typeof(Item)).Cast<Item>().ToArray());
                instance.allItems.Add(Resources.LoadAll("Items/Cases", typeof(Item)).Cast<Item>().ToArray());
                instance.allItems.Add(Resources.LoadAll("Items/SKINS", typeof(Item)).Cast<Item>().ToArray());
                instance.allItems.Add(Resources.LoadAll("Items/BRIDGEs", typeof(Item)).Cast<Item>().ToArray());
                instance.allItems.Add(Resources.LoadAll("Items/COOLERS/CPUCoolers", typeof(Item)).Cast<Item>().ToArray());
                instance.allItems.Add(Resources.LoadAll("Items/COOLERS/GPUCoolers", typeof(Item)).Cast<Item>().ToArray());
                instance.allItems.Add(Resources.LoadAll("Items/COOLERS/CaseCoolers", typeof(Item)).Cast<Item>().ToArray());
                instance.allItems.Add(Resources.LoadAll("Items/THERMALs", typeof(Item)).Cast<Item>().ToArray());

                // Every pair (j, k) is compared, and the items are swapped when item j has the
                // smaller index. Running j over the whole array leaves it sorted ascending by
                // index. For example, indices 3, 1, 2 become 1, 3, 2 during j = 1 and then 1, 2, 3
                // during j = 2. The cost is n squared comparisons per category, paid once at
                // startup.
                for (int i = 0; i < allItems.Count; i++)
                {
                    for (int j = 0; j < allItems[i].Length; j++)
                    {
                        for (int k = 0; k < allItems[i].Length; k++)
                        {
                            if (allItems[i][j].index < allItems[i][k].index)
                            {
                                var tempItem = allItems[i][j];
                                allItems[i][j] = allItems[i][k];
                                allItems[i][k] = tempItem;
                            }
                        }
                    }
                }

                // Event and opponent templates are loaded here. They are cloned into the
                // dictionaries later and are not used as live objects.
                instance.allEventsTemp = Resources.LoadAll("Events", typeof(EventInfo)).Cast<EventInfo>().ToArray();
                instance.allOpponentsTemp = Resources.LoadAll("Opponents", typeof(Opponent)).Cast<Opponent>().ToArray();

                for (int i = 0; i < allEventsTemp.Length; i++)
                {
                    for (int j = 1; j < allEventsTemp.Length; j++)
                    {
                        if (allEventsTemp[i].index < allEventsTemp[j].index)
                        {
                            var tempItem = allEventsTemp[i];
                            allEventsTemp[i] = allEventsTemp[j];
                            allEventsTemp[j] = tempItem;
                        }
                    }
                }

                // The key lists are built from the templates' spawn_dict values in template order.
                // GetAllEvents and GetAllOpponents rebuild the same lists during LoadAll.
                GetAllEventsStrings();
                GetAllOpponentStrings();
                // PrepareForLoad shapes every list before anything is read. LoadAll calls it again
                // at its own start, so startup state is cleared twice before loading.
                PrepareForLoad();
                LoadAll();

                GenerateLockedPartCount();
                // LoadAll has already cleared both dictionaries and refilled them from the
                // templates. These branches therefore do work only when there are no templates to
                // clone.
                if (instance.allEvents.Count == 0)
                {
                    GetAllEvents();
                    LoadAllEvents();
                }

                if (instance.allOpponents.Count == 0)
                {
                    GetAllOpponents();
                    LoadAllOpponents();
                }

                // This needs allEvents filled and overlaid with saved data, so it runs after all
                // the loading above.
                TryToFixBenchmarkRewards();
            }
        }
        else if (instance != this)
        {
            // A second AllItems that reaches Awake removes its whole GameObject, leaving the first
            // instance as the only one.
            Destroy(gameObject);
        }
    }

    public void PrepareCalendarForLoad()
    {
        // Clearing first keeps repeated loads from stacking extra outer lists onto the calendar.
        Calendar.Clear();
        for (int i = 0; i < 13; i++)
        {
            Calendar.Add(new List<List<EventInfo>>());

            for (int j = 0; j < 35; j++)
            {
                Calendar[i].Add(new List<EventInfo>());
            }
        }
    }

    public void GetAllEventsStrings()
    {
        // Clearing first keeps the list equal to the template keys even when this is called
        // repeatedly, as GetAllEvents does after every refill.
        allEventsStrings.Clear();

        for (int i = 0; i < allEventsTemp.Length; i++)
        {
            allEventsStrings.Add(allEventsTemp[i].spawn_dict);
        }
    }

    public void GetAllOpponentStrings()
    {
        allOpponentsStrings.Clear();

        for (int i = 0; i < allOpponentsTemp.Length; i++)
        {
            allOpponentsStrings.Add(allOpponentsTemp[i].spawn_dict);
        }
    }

    public void GenerateLockedPartCount()
    {
        int LockedPartsCount = 0, TotalPartsCount = 0;
        for (int i = 0; i < 6; i++)
        {
            for (int j = 1; j < allItems[i].Length; j++)
            {
                if (allItems[i][j].Locked)
                    LockedPartsCount++;
                TotalPartsCount++;
            }
        }
    }

    /// <summary>
    /// Empties every per-save collection and regrows it to the shape the loaders index into. Stock,
    /// availability, inventory and unlocks get 13 categories, and slots get 3 PCs of 28 entries.
    /// LoadShopStock reads ItemsInStock[i] for each category, and LoadAndAsign writes slots by
    /// position, so loading without this step throws ArgumentOutOfRangeException.
    /// </summary>
    public void PrepareForLoad()
    {
        ItemsInInventory.Clear();
        AvailableItems.Clear();
        ItemsInStock.Clear();
        ItemsInSlots.Clear();
        ItemsInShippment.Clear();
        ItemsInBoxes.Clear();
        UnlockedList.Clear();

        UnlockedList = IncreaseIntListSize(UnlockedList, 13);
        AvailableItems = IncreaseItemListArraySize(AvailableItems, 13);
        ItemsInStock = IncreaseItemListArraySize(ItemsInStock, 13);
        ItemsInInventory = IncreaseItemListArraySize(ItemsInInventory, 13);
        // Each slot list is padded with new Item() objects rather than null, so that LoadAndAsign
        // can overwrite positions 0 to 27 by index.
        ItemsInSlots = IncreaseItemListArraySize(ItemsInSlots, 3);
        for (int i = 0; i < ItemsInSlots.Count; i++)
        {
            ItemsInSlots[i] = IncreaseItemArraySize(ItemsInSlots[i], 28);
        }

        PrepareCalendarForLoad();

        // The dictionaries are emptied here so that LoadAll's Count == 0 checks refill them from
        // the templates.
        allEvents.Clear();
        allOpponents.Clear();

        // otherData goes back to its defaults in memory only. LoadOtherData then replaces it
        // whenever an oth file exists.
        otherData.ResetButNotSave();
    }

    /// <summary>
    /// A pcID of -1 or lower means there is no PC, and the method returns false. Otherwise a slot
    /// counts as filled only when it is non-null and is not the type -1 placeholder that
    /// SaveItemSlots writes into empty slots. slotID is not range-checked, so it must be between 0
    /// and 27 for a prepared slot list.
    /// </summary>
    public bool PartInSlotNotNull(int pcID, int slotID)
    {
        if (pcID > -1)
        {
            if (ItemsInSlots[pcID][slotID] != null && ItemsInSlots[pcID][slotID].type != -1)
            {
                return true;
            }
        }
        return false;
    }

    private void GeneratePartMaxTemp()
    {
        for (int i = 125; i < allItems[0].Length; i++)
        {
            if (allItems[0][i].releasePrice >= 600)
            {
                allItems[0][i].maxTemp = allItems[0][i].temp + 35;
            }
            else if (allItems[0][i].releasePrice >= 500)
            {
                allItems[0][i].maxTemp = allItems[0][i].temp + 32;
            }
            else if (allItems[0][i].releasePrice >= 400)
            {
                allItems[0][i].maxTemp = allItems[0][i].temp + 30;
            }
            else if (allItems[0][i].releasePrice >= 300)
            {
                allItems[0][i].maxTemp = allItems[0][i].temp + 26;
            }
            else if (allItems[0][i].releasePrice >= 250)
            {
                allItems[0][i].maxTemp = allItems[0][i].temp + 24;
            }
            else if (allItems[0][i].releasePrice >= 200)
            {
                allItems[0][i].maxTemp = allItems[0][i].temp + 22;
            }
            else if (allItems[0][i].releasePrice >= 100)
            {
                allItems[0][i].maxTemp = allItems[0][i].temp + 20;
            }
            else
            {
                allItems[0][i].maxTemp = allItems[0][i].temp + 18;
            }
            if (allItems[0][i].maxTemp > 120)
            {
                allItems[0][i].maxTemp = 120;
            }
            if (allItems[0][i].maxTemp < 82)
            {
                allItems[0][i].maxTemp = 82;
            }
        }
        for (int i = 346; i < allItems[5].Length; i++)
        {
            if (allItems[5][i].releasePrice >= 600)
            {
                allItems[5][i].maxTemp = allItems[5][i].temp + 35;
            }
            else if (allItems[5][i].releasePrice >= 500)
            {
                allItems[5][i].maxTemp = allItems[5][i].temp + 32;
            }
            else if (allItems[5][i].releasePrice >= 400)
            {
                allItems[5][i].maxTemp = allItems[5][i].temp + 30;
            }
            else if (allItems[5][i].releasePrice >= 300)
            {
                allItems[5][i].maxTemp = allItems[5][i].temp + 26;
            }
            else if (allItems[5][i].releasePrice >= 200)
            {
                allItems[5][i].maxTemp = allItems[5][i].temp + 24;
            }
            else if (allItems[5][i].releasePrice >= 100)
            {
                allItems[5][i].maxTemp = allItems[5][i].temp + 22;
            }
            else if (allItems[5][i].releasePrice >= 70)
            {
                allItems[5][i].maxTemp = allItems[5][i].temp + 20;
            }
            else
            {
                allItems[5][i].maxTemp = allItems[5][i].temp + 18;
            }
            if (allItems[5][i].maxTemp > 120)
            {
                allItems[5][i].maxTemp = 120;
            }
            if (allItems[5][i].maxTemp < 80)
            {
                allItems[5][i].maxTemp = 80;
            }
        }
    }

    private void GeneratePartIntegrity()
    {
        for (int i = 125; i < allItems[0].Length; i++)
        {
            if (allItems[0][i].releasePrice >= 600)
            {
                allItems[0][i].integrity = 10;
            }
            else if (allItems[0][i].releasePrice >= 500)
            {
                allItems[0][i].integrity = 9;
            }
            else if (allItems[0][i].releasePrice >= 400)
            {
                allItems[0][i].integrity = 8;
            }
            else if (allItems[0][i].releasePrice >= 300)
            {
                allItems[0][i].integrity = 7;
            }
            else if (allItems[0][i].releasePrice >= 250)
            {
                allItems[0][i].integrity = 6;
            }
            else if (allItems[0][i].releasePrice >= 200)
            {
                allItems[0][i].integrity = 5;
            }
            else if (allItems[0][i].releasePrice >= 100)
            {
                allItems[0][i].integrity = 4;
            }
            else
            {
                allItems[0][i].integrity = 3;
            }
        }
        for (int i = 346; i < allItems[5].Length; i++)
        {
            if (allItems[5][i].releasePrice >= 600)
            {
                allItems[5][i].integrity = 10;
            }
            else if (allItems[5][i].releasePrice >= 500)
            {
                allItems[5][i].integrity = 9;
            }
            else if (allItems[5][i].releasePrice >= 400)
            {
                allItems[5][i].integrity = 8;
            }
            else if (allItems[5][i].releasePrice >= 300)
            {
                allItems[5][i].integrity = 7;
            }
            else if (allItems[5][i].releasePrice >= 200)
            {
                allItems[5][i].integrity = 6;
            }
            else if (allItems[5][i].releasePrice >= 100)
            {
                allItems[5][i].integrity = 5;
            }
            else if (allItems[5][i].releasePrice >= 70)
            {
                allItems[5][i].integrity = 4;
            }
            else
            {
                allItems[5][i].integrity = 3;
            }
        }
    }

    void Start()
    {
    }

    private void GetCPUsReleaseYear(string socket)
    {
        int temp = 222222222;
        for (int i = 0; i < allItems[5].Length; i++)
        {
            CPU thisCPU = ((CPU)allItems[5][i]);
            if (thisCPU.Socket == socket)
            {
                if (thisCPU.releaseDate < temp)
                {
                    temp = thisCPU.releaseDate;
                }
            }
        }
        Debug.Log("CPU: " + socket + ": " + temp);
    }

    private void GetMOBOReleaseYear(string socket)
    {
        int temp = 222222222;
        for (int i = 0; i < allItems[2].Length; i++)
        {
            MOBO thisMOBO = ((MOBO)allItems[2][i]);
            if (thisMOBO.CPUSocket == socket)
            {
                if (thisMOBO.releaseDate < temp)
                {
                    temp = thisMOBO.releaseDate;
                }
            }
        }
        Debug.Log("MB " + socket + ": " + temp);
    }

    /// <summary>
    /// Rebuilds AvailableItems for the current game date, fills ItemsInStock with random picks from
    /// it, and then saves every category to its IST file.
    /// </summary>
    public void GenerateItemStockParts()
    {
        Debug.Log("GenerateItemStockParts");
        GenerateAvailableParts();

        ItemsInStock.Clear();
        // One stock list is created per catalog category, so stock category j lines up with
        // allItems[j] and AvailableItems[j].
        for (int i = 0; i < allItems.Count; i++)
        {
            ItemsInStock.Add(new List<Item>());
        }

        for (int j = 0; j < AvailableItems.Count; j++)
        {
            // Category 7 and any category with nothing released yet end up with an empty stock
            // list.
            if (AvailableItems[j].Count != 0 && j != 7)
            {
                // The number of picks comes from the int form of Random.Range, which excludes the
                // upper bound. If otherData.year minus 2003 is 9, the range is (9 / 2 - 1, 9) =
                // (3, 9), giving 3 to 8 picks. Early years can push the lower bound to 0 or below,
                // and a draw of zero or less adds nothing.
                int generationLimit = otherData.year - 2003;
                int generationTemp = 1;

                generationTemp = (generationLimit / 2) - 1;
                // Categories 8 to 12 ignore the year and use fixed ranges instead. For example,
                // category 9 uses (2, 7), which gives 2 to 6 picks.
                switch (j)
                {
                    case 8:
                        generationTemp = 1;
                        generationLimit = 3;
                        break;
                    case 9:
                        generationTemp = 2;
                        generationLimit = 7;
                        break;
                    case 10:
                        generationTemp = 1;
                        generationLimit = 5;
                        break;
                    case 11:
                        generationTemp = 1;
                        generationLimit = 5;
                        break;
                    case 12:
                        generationTemp = 1;
                        generationLimit = 2;
                        break;
                }

                int generation = Random.Range(generationTemp, generationLimit);
                for (int i2 = 0; i2 < generation; i2++)
                {
                    // Picks are drawn with replacement, so the same item can appear more than
                    // once. The stock holds the same objects that AvailableItems and allItems
                    // hold, not clones.
                    int temp = Random.Range(0, AvailableItems[j].Count);
                    instance.ItemsInStock[j].Add(AvailableItems[j][temp]);
                }
            }
        }

        SaveItemStock();
    }

    /// <summary>
    /// Fills the stock with a fixed set of catalog positions instead of random picks, leaving
    /// categories 2, 5 and 7 empty, and then saves it. The numbers are positions in the
    /// index-sorted arrays, not index values, and each category needs enough items for the highest
    /// position used; GPUs, for example, need at least 74 entries for position 73. Items are read
    /// straight from allItems, so release dates and the Invisible flag play no part.
    /// </summary>
    public void GenerateItemStockPartsForTutorial()
    {
        ItemsInStock.Clear();
        for (int i = 0; i < allItems.Count; i++)
        {
            ItemsInStock.Add(new List<Item>());
        }

        for (int j = 0; j < AvailableItems.Count; j++)
        {
            if (j != 7)
            {
                switch (j)
                {
                    case 0:
                        instance.ItemsInStock[j].Add(allItems[j][0]);
                        instance.ItemsInStock[j].Add(allItems[j][6]);
                        instance.ItemsInStock[j].Add(allItems[j][47]);
                        instance.ItemsInStock[j].Add(allItems[j][73]);
                        break;
                    case 1:
                        instance.ItemsInStock[j].Add(allItems[j][0]);
                        break;
                    case 2:
                        break;
                    case 3:
                        instance.ItemsInStock[j].Add(allItems[j][1]);
                        instance.ItemsInStock[j].Add(allItems[j][3]);
                        break;
                    case 4:
                        instance.ItemsInStock[j].Add(allItems[j][5]);
                        instance.ItemsInStock[j].Add(allItems[j][4]);
                        instance.ItemsInStock[j].Add(allItems[j][3]);
                        break;
                    case 5:
                        break;
                    case 6:
                        instance.ItemsInStock[j].Add(allItems[j][0]);
                        instance.ItemsInStock[j].Add(allItems[j][9]);
                        instance.ItemsInStock[j].Add(allItems[j][2]);
                        break;
                    case 8:
                        instance.ItemsInStock[j].Add(allItems[j][0]);
                        break;
                    case 9:
                        instance.ItemsInStock[j].Add(allItems[j][0]);
                        instance.ItemsInStock[j].Add(allItems[j][1]);
                        instance.ItemsInStock[j].Add(allItems[j][2]);
                        break;
                    case 10:
                        instance.ItemsInStock[j].Add(allItems[j][0]);
                        break;
                    case 11:
                        instance.ItemsInStock[j].Add(allItems[j][0]);
                        break;
                    case 12:
                        instance.ItemsInStock[j].Add(allItems[j][0]);
                        instance.ItemsInStock[j].Add(allItems[j][1]);
                        break;
                }
            }
        }

        SaveItemStock();
    }

    /// <summary>
    /// Marks each available item as new when it was released no more than newerThan days before the
    /// current game date, and clears the mark otherwise. Both dates are turned into day counts
    /// since DateTime.MinValue, which handles month lengths and leap years. For example, with
    /// newerThan set to 30, an item released on day 10 of a 31-day month, checked on day 5 of the
    /// next month, is 26 days old and is marked new.
    /// </summary>
    public void GenerateAvailableParts_LatestItems(int newerThan)    //newerThan - in days
    {

        int itemYear;
        int itemMonth;
        int itemDay;

        int parsedPastDays;
        int parsedCurrentDays;

        foreach (var list in AvailableItems)
        {
            foreach (var item in list)
            {
                itemYear = item.releaseDate / 10000;
                itemMonth = (item.releaseDate / 100) % 100;
                itemDay = (item.releaseDate) % 100;

                // A packed releaseDate must decode to a real calendar date. A month or day of 0
                // makes the DateTime constructor throw ArgumentOutOfRangeException.
                parsedPastDays = (new System.DateTime(itemYear, itemMonth, itemDay) - System.DateTime.MinValue).Days;
                parsedCurrentDays = (new System.DateTime(otherData.year, otherData.month, otherData.day) - System.DateTime.MinValue).Days;

                if (parsedCurrentDays - parsedPastDays <= newerThan)
                {
                    // The flag is set on the shared catalog object, so it shows everywhere that
                    // object is referenced, including stock entries drawn from AvailableItems.
                    item.isItNew = true;
                }
                else
                {
                    item.isItNew = false;
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds AvailableItems from every visible item whose packed releaseDate (year * 10000 +
    /// month * 100 + day) falls on or before otherData's year, month and day. For a game date of
    /// month 3, day 10, an item from the same year dated month 3, day 10 is included, because 10
    /// &lt;= 10. An item dated day 11 of that month is left out.
    /// </summary>
    public void GenerateAvailableParts()
    {
        AvailableItems.Clear();
        for (int i = 0; i < allItems.Count; i++)
        {
            AvailableItems.Add(new List<Item>());
        }

        for (int j = 0; j < allItems.Count; j++)
        {
            // Category 7 and empty categories are skipped. Their lists stay present but empty, so
            // the category numbers still line up with allItems.
            if ((allItems[j].Length != 0) && j != 7)
            {
                for (int i = 0; i < allItems[j].Length; i++)
                {
                    Item thisItem = allItems[j][i];
                    int itemYear = thisItem.releaseDate / 10000;
                    int itemMonth = (thisItem.releaseDate / 100) % 100;
                    int itemDay = (thisItem.releaseDate) % 100;

                    // The checks compare year, then month, then day. That gives the same result as
                    // comparing the two packed values as plain integers.
                    if (itemYear < otherData.year)
                    {
                        if (!thisItem.Invisible)
                            AddToAvailableParts(j, i, thisItem);
                    }
                    else if (itemYear == otherData.year)
                    {
                        if (itemMonth < otherData.month)
                        {
                            if (!thisItem.Invisible)
                                AddToAvailableParts(j, i, thisItem);
                        }
                        else if (itemMonth == otherData.month)
                        {
                            if (itemDay <= otherData.day)
                            {
                                if (!thisItem.Invisible)
                                    AddToAvailableParts(j, i, thisItem);
                            }
                        }
                    }

                    if (j == 4)
                    {
                        Debug.Log(itemYear + " - " + itemMonth + " - " + itemDay);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Asks every available item for a new current price and then sets boughtPrice to that price.
    /// These are catalog objects, so the update also reaches allItems and any stock entries that
    /// share the same objects.
    /// </summary>
    public void RefreshAvailableItemPrices()
    {
        foreach (List<Item> item in AvailableItems)
        {
            for (int j = 0; j < item.Count; j++)
            {
                item[j].GetNewerPrice();
                item[j].boughtPrice = item[j].currentPrice;
            }
        }
    }

    /// <summary>
    /// Builds an AvailableItems list that holds at most two GPUs, from catalog positions 17 and 0,
    /// and adds each one only if it is already released at the current game date. Every other
    /// category stays empty, and the order of the AddItemInfo calls decides the order in the list.
    /// </summary>
    public void GenerateSimplifiedAvailableParts()
    {
        AvailableItems.Clear();
        for (int i = 0; i < allItems.Count; i++)
        {
            AvailableItems.Add(new List<Item>());
        }

        for (int j = 0; j < allItems.Count; j++)
        {
            if ((allItems[j].Length != 0) && j != 7)
            {
                Item thisItem = new Item();
                if (j == 0)
                {
                    thisItem = allItems[j][17];
                    AddItemInfo(thisItem);
                    thisItem = allItems[j][0];
                    AddItemInfo(thisItem);
                }
            }
        }
    }

    /// <summary>
    /// Uses the same date test as GenerateAvailableParts but skips the Invisible check. The target
    /// list is chosen from the item's own type field, so that field must match the category the
    /// item came from.
    /// </summary>
    private void AddItemInfo(Item ItemInfo)
    {
        int itemYear = ItemInfo.releaseDate / 10000;
        int itemMonth = (ItemInfo.releaseDate / 100) % 100;
        int itemDay = (ItemInfo.releaseDate) % 100;

        if (itemYear < otherData.year)
        {
            AddToAvailableParts(ItemInfo.type, ItemInfo.index, ItemInfo);
        }
        else if (itemYear == otherData.year)
        {
            if (itemMonth < otherData.month)
            {
                AddToAvailableParts(ItemInfo.type, ItemInfo.index, ItemInfo);
            }
            else if (itemMonth == otherData.month)
            {
                if (itemDay <= otherData.day)
                {
                    AddToAvailableParts(ItemInfo.type, ItemInfo.index, ItemInfo);
                }
            }
        }
    }

    /// <summary>
    /// j selects the destination list and must be a valid category number.
    /// </summary>
    private void AddToAvailableParts(int j, int i, Item item)
    {
        if (j == 4)
        {
            Debug.Log("AddToAvailable: " + item.name);
        }

        AvailableItems[j].Add(item);
    }

    /// <summary>
    /// For each GPU, this looks for an entry in sprites whose name matches the GPU's current sprite
    /// and assigns that entry, which lets artwork be replaced by name. If several entries share a
    /// name, the last match wins. Every GPU needs a non-null sprite, because its name is read for
    /// the comparison.
    /// </summary>
    public void SwapSprites()
    {
        for (int i = 0; i < allItems[0].Length; i++)
        {
            for (int j = 0; j < sprites.Length; j++)
            {
                if (allItems[0][i].sprite.name == sprites[j].name)
                {
                    allItems[0][i].sprite = sprites[j];
                }
            }
        }
    }

    /// <summary>
    /// Appends a text listing of items, each with a computed score and its release price, to
    /// Assets/Resources/ItemList.txt, a path resolved against the process's working directory.
    /// Categories 0 to 5 each get a header, but only 0, 1, 3 and 5 get item lines. Scores come from
    /// the Benchmark methods run with a default BenchmarkInfo, and DATA items are scored against a
    /// new, empty MOBO.
    /// </summary>
    public void GenerateItemList()
    {
        string path = "Assets/Resources/ItemList.txt";
        // The true argument opens the file in append mode, so running this twice leaves two
        // listings in the file.
        StreamWriter writer = new StreamWriter(path, true);

        for (int Categ = 0; Categ < 6; Categ++)
        {
            switch (Categ)
            {
                case 0:
                    writer.WriteLine(" ");
                    writer.WriteLine("----GPU----");
                    break;
                case 1:
                    writer.WriteLine(" ");
                    writer.WriteLine("----RAM----");
                    break;
                case 2:
                    writer.WriteLine(" ");
                    writer.WriteLine("----MOBO----");
                    break;
                case 3:
                    writer.WriteLine(" ");
                    writer.WriteLine("----DATA----");
                    break;
                case 4:
                    writer.WriteLine(" ");
                    writer.WriteLine("----PSU----");
                    break;
                case 5:
                    writer.WriteLine(" ");
                    writer.WriteLine("----CPU----");
                    break;
                case 6:
                    writer.WriteLine(" ");
                    writer.WriteLine("----CASE----");
                    break;
            }
            // i starts at 1 so the printed numbering starts at 1, while the item read sits at
            // position i - 1.
            for (int i = 1; i < allItems[Categ].Length + 1; i++)
            {
                Item thisItem = allItems[Categ][i - 1];
                switch (Categ)
                {
                    case 0:
                        writer.WriteLine(i + ". " + allItems[Categ][i - 1].name + " = " + BenchmarkGPU((GPU)allItems[Categ][i - 1], new BenchmarkInfo()) + "; release Price: " + thisItem.releasePrice);
                        break;
                    case 1:
                        writer.WriteLine(i + ". " + allItems[Categ][i - 1].name + " = " + BenchmarkRAM((RAM)allItems[Categ][i - 1], new BenchmarkInfo()) + "; release Price: " + thisItem.releasePrice);
                        break;
                    case 3:
                        writer.WriteLine(i + ". " + allItems[Categ][i - 1].name + " = " + BenchmarkDATA((DATA)allItems[Categ][i - 1], new MOBO(), new BenchmarkInfo()) + "; release Price: " + thisItem.releasePrice);
                        break;
                    case 5:
                        writer.WriteLine(i + ". " + allItems[Categ][i - 1].name + " = " + BenchmarkCPU((CPU)allItems[Categ][i - 1], new BenchmarkInfo()) + "; release Price: " + thisItem.releasePrice);
                        break;
                }
            }
        }

        writer.Close();
    }

    /// <summary>
    /// Scores a GPU as the mean of a compute part and a memory part, then weights the result by
    /// program type. The compute part is clock * 4 plus shader cores * 3, each scaled by
    /// architecture; the memory part is bandwidth * 11, scaled by VRAM size and memory type. Every
    /// step truncates to int. Example with clock 600, 100 cores and Kepler: 2400 * 1.36 = 3264 and
    /// 300 * 2.3 = 690. With bandwidth 100, VRAM 2048 and GDDR5: 1100 * 1.38 = 1518, then 2732.
    /// (3264 + 690 + 2732) / 2 = 3343, or 4513 for GAMES.
    /// </summary>
    private int BenchmarkGPU(GPU gpu, BenchmarkInfo currentBench)
    {
        int BenchScore = 0;
        int baseSpeed = gpu.ClockSpeed * 4;
        int baseCores = gpu.ShaderCores * 3;

        // An architecture that is not listed leaves both compute values unscaled and logs nothing.
        switch (gpu.Architecture)
        {
            case "TeraScale1":
                baseCores *= 1;
                break;
            case "Tesla":
                baseCores = (int)(baseCores * 4.4);
                baseSpeed = (int)(baseSpeed * 1.3);
                break;
            case "TeslaV2":
                baseCores = (int)(baseCores * 1.3);
                baseSpeed = (int)(baseSpeed * 1.15);
                break;
            case "TeraScale2":
                baseCores = (int)(baseCores * 1.11);
                baseSpeed = (int)(baseSpeed * 1.15);
                break;
            case "Fermi":
                baseCores = (int)(baseCores * 4.4);
                baseSpeed = (int)(baseSpeed * 1.3);
                break;
            case "TeraScale3":
                baseCores = (int)(baseCores * 1.19);
                baseSpeed = (int)(baseSpeed * 1.2);
                break;
            case "GCN1stGen":
                baseCores = (int)(baseCores * 1.24);
                baseSpeed = (int)(baseSpeed * 1.3);
                break;
            case "GCN2ndGen":
                baseCores = (int)(baseCores * 1.28);
                baseSpeed = (int)(baseSpeed * 1.33);
                break;
            case "Kepler":
                baseCores = (int)(baseCores * 2.3);
                baseSpeed = (int)(baseSpeed * 1.36);
                break;
            case "GCN3rdGen":
                baseCores = (int)(baseCores * 1.3);
                baseSpeed = (int)(baseSpeed * 1.36);
                break;
            case "GCN4thGen":
                baseCores = (int)(baseCores * 1.3);
                baseSpeed = (int)(baseSpeed * 1.4);
                break;
            case "Maxwell":
                baseCores *= 2;
                baseSpeed = (int)(baseSpeed * 1.8);
                break;
            case "Pascal":
                baseCores *= 3;
                baseSpeed = (int)(baseSpeed * 1.8);
                break;
            case "GCN5thGen":
                baseCores = (int)(baseCores * 2.55);
                baseSpeed = (int)(baseSpeed * 1.8);
                break;
            case "Volta":
                baseCores = (int)(baseCores * 3.2);
                baseSpeed = (int)(baseSpeed * 1.9);
                break;
            case "Turing":
                baseCores = (int)(baseCores * 3.15);
                baseSpeed = (int)(baseSpeed * 1.9);
                break;
        }

        BenchScore += baseSpeed;
        BenchScore += baseCores;

        int baseBand = gpu.Bandwidth * 11;
        // VRAM must equal one of these exact values. Any other size logs an error and leaves the
        // memory part unscaled.
        switch (gpu.VRAM)
        {
            case 512:
                baseBand *= 1;
                break;
            case 768:
                baseBand = (int)(baseBand * 1.13);
                break;
            case 896:
                baseBand = (int)(baseBand * 1.15);
                break;
            case 1024:
                baseBand = (int)(baseBand * 1.25);
                break;
            case 1536:
                baseBand = (int)(baseBand * 1.3);
                break;
            case 1792:
                baseBand = (int)(baseBand * 1.33);
                break;
            case 2048:
                baseBand = (int)(baseBand * 1.38);
                break;
            case 2560:
                baseBand = (int)(baseBand * 1.4);
                break;
            case 3072:
                baseBand = (int)(baseBand * 1.42);
                break;
            case 4096:
                baseBand = (int)(baseBand * 1.46);
                break;
            case 5120:
                baseBand = (int)(baseBand * 1.49);
                break;
            case 6144:
                baseBand = (int)(baseBand * 1.52);
                break;
            case 8192:
                baseBand = (int)(baseBand * 1.58);
                break;
            case 11264:
                baseBand = (int)(baseBand * 1.62);
                break;
            case 12288:
                baseBand = (int)(baseBand * 1.65);
                break;
            case 16384:
                baseBand = (int)(baseBand * 1.71);
                break;
            case 24576:
                baseBand = (int)(baseBand * 1.87);
                break;
            case 32768:
                baseBand *= 2;
                break;
            default:
                Debug.LogError("Unspecified GPU VRAM!!! " + gpu.VRAM);
                break;
        }

        switch (gpu.MemoryType)
        {
            case "DDR3":
                baseBand *= 1;
                break;
            case "DDR2":
                baseBand = (int)(baseBand * 1.1);
                break;
            case "GDDR2":
                baseBand = (int)(baseBand * 1.25);
                break;
            case "GDDR3":
                baseBand = (int)(baseBand * 1.5);
                break;
            case "GDDR5":
                baseBand = (int)(baseBand * 1.8);
                break;
            case "GDDR5X":
                baseBand = (int)(baseBand * 2.2);
                break;
            case "HBM":
                baseBand = (int)(baseBand * 2.4);
                break;
            case "HBM2":
                baseBand = (int)(baseBand * 2.55);
                break;
            case "GDDR6":
                baseBand = (int)(baseBand * 2.3);
                break;
            default:
                Debug.LogError("Unspecified GPU Memory Type!!!");
                break;
        }

        BenchScore += baseBand;
        BenchScore /= 2;

        // GAMES and _3D share the 1.35 factor, and CPU_1_THREAD divides by 6. BALANCED and any
        // type not listed leave the score unchanged.
        switch (currentBench.programType)
        {
            case BenchmarkInfo.PROGRAM_TYPE.BALANCED:
                break;
            case BenchmarkInfo.PROGRAM_TYPE.BTC:
                BenchScore = (int)(BenchScore * 1.75f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE.GAMES:
                BenchScore = (int)(BenchScore * 1.35f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE.MATH:
                BenchScore = (int)(BenchScore * 0.3f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE._3D:
                BenchScore = (int)(BenchScore * 1.35f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE.CPU_1_THREAD:
                BenchScore /= 6;
                break;
            default:
                break;
        }

        return BenchScore;
    }

    /// <summary>
    /// An HDD scores Speed / 70 and ignores the program type. Any other drive scores 0.9 times the
    /// lower of its Speed and the cap set by the motherboard's SATA string (200, 400 or 750), and
    /// only _3D changes that, by a factor of 1.35. Examples: Speed 550 on SATA 3 stays 550 and
    /// scores 495, or 668 for _3D. Speed 1000 is capped at 750 and scores 675, and an HDD with
    /// Speed 140 scores 2.
    /// </summary>
    private int BenchmarkDATA(DATA data, MOBO mobo, BenchmarkInfo currentBench)
    {
        int BenchScore = 0;

        int baseSpeed = 0;
        if (data.Type == "HDD")
        {
            BenchScore += (int)(data.Speed / 70f);
        }
        else
        {
            // A SATA string other than these three leaves the cap at 0, so the lower value, and
            // with it the score, is 0 for any drive with positive Speed.
            switch (mobo.SATA)
            {
                case "SATA 1":
                    baseSpeed = 200;
                    break;
                case "SATA 2":
                    baseSpeed = 400;
                    break;
                case "SATA 3":
                    baseSpeed = 750;
                    break;
            }
            // The empty branch keeps the SATA cap when the drive is faster than the cap. Otherwise
            // the drive's own speed is used.
            if (baseSpeed < data.Speed)
            {
            }
            else
            {
                baseSpeed = (int)data.Speed;
            }

            BenchScore += (int)(baseSpeed * 0.9);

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
                    BenchScore = (int)(BenchScore * 1.35f);
                    break;
                default:
                    break;
            }
        }

        return BenchScore;
    }

    /// <summary>
    /// Scores clock * 1000, scaled by a core-count factor, then by 1.22 for Hyperthreading and 1.12
    /// for TurboBoost, then by a socket factor and the program type, and finally by 0.7, truncating
    /// after every step. Example with clock 3.2, 4 cores, both features and LGA1155: 3200 * 3.6 =
    /// 11520, then 14054, 15740 and 18573, and 18573 * 0.7 gives 13001 for BALANCED.
    /// </summary>
    private int BenchmarkCPU(CPU cpu, BenchmarkInfo currentBench)
    {
        int BenchScore = (int)(cpu.ClockSpeed * 1000);
        // A core count with no case, such as 5, logs an error and keeps the unscaled clock value.
        switch (cpu.Cores)
        {
            case 1:
                BenchScore *= 1;
                break;
            case 2:
                BenchScore *= 2;
                break;
            case 3:
                BenchScore = (int)(BenchScore * 2.8);
                break;
            case 4:
                BenchScore = (int)(BenchScore * 3.6);
                break;
            case 6:
                BenchScore = (int)(BenchScore * 4.8);
                break;
            case 8:
                BenchScore *= 6;
                break;
            case 10:
                BenchScore = (int)(BenchScore * 7.7);
                break;
            case 12:
                BenchScore = (int)(BenchScore * 9.2);
                break;
            case 14:
                BenchScore = (int)(BenchScore * 9.7);
                break;
            case 15:
                BenchScore = (int)(BenchScore * 10.2);
                break;
            case 16:
                BenchScore = (int)(BenchScore * 11.2);
                break;
            case 18:
                BenchScore = (int)(BenchScore * 12.2);
                break;
            case 20:
                BenchScore *= 13;
                break;
            case 22:
                BenchScore *= 14;
                break;
            case 24:
                BenchScore *= 15;
                break;
            case 28:
                BenchScore *= 16;
                break;
            case 32:
                BenchScore = (int)(BenchScore * 17.5);
                break;
            default:
                Debug.LogError("Unspecified CPU Cores!!! " + cpu.Cores);
                break;
        }

        if (cpu.Hyperthreading)
        {
            BenchScore = (int)(BenchScore * 1.22f);
        }

        if (cpu.TurboBoost)
        {
            BenchScore = (int)(BenchScore * 1.12f);
        }

        // The socket is matched as an exact string. An unlisted socket logs an error and leaves
        // the score unscaled.
        switch (cpu.Socket)
        {
            case "A":
                BenchScore = (int)(BenchScore * 0.95);
                break;
            case "754":
                BenchScore *= 1;
                break;
            case "939":
                BenchScore = (int)(BenchScore * 1.03);
                break;
            case "LGA775":
                BenchScore = (int)(BenchScore * 1.07);
                break;
            case "AM2":
                BenchScore = (int)(BenchScore * 1.08);
                break;
            case "AM2+":
                BenchScore = (int)(BenchScore * 1.1);
                break;
            case "LGA1366":
                BenchScore = (int)(BenchScore * 1.1);
                break;
            case "AM3":
                BenchScore = (int)(BenchScore * 1.14);
                break;
            case "LGA1156":
                BenchScore = (int)(BenchScore * 1.14);
                break;
            case "LGA1567":
                BenchScore = (int)(BenchScore * 1.16);
                break;
            case "LGA1155":
                BenchScore = (int)(BenchScore * 1.18);
                break;
            case "AM3+":
                BenchScore = (int)(BenchScore * 1.18);
                break;
            case "LGA2011-v1":
                BenchScore = (int)(BenchScore * 1.21);
                break;
            case "LGA1356":
                BenchScore = (int)(BenchScore * 1.19);
                break;
            case "LGA1150":
                BenchScore = (int)(BenchScore * 1.23);
                break;
            case "LGA2011-v3":
                BenchScore = (int)(BenchScore * 1.24);
                break;
            case "LGA1151":
                BenchScore = (int)(BenchScore * 1.249);
                break;
            case "AM4":
                BenchScore = (int)(BenchScore * 1.302);
                break;
            case "LGA2066":
                BenchScore = (int)(BenchScore * 1.352);
                break;
            case "TR4":
                BenchScore = (int)(BenchScore * 1.338);
                break;
            case "LGA1151v2":
                BenchScore = (int)(BenchScore * 1.352);
                break;
            default:
                Debug.LogError("Unspecified CPU Socket Type!!! " + cpu.Socket);
                break;
        }

        // CPU_1_THREAD and any other unlisted type pass through unchanged, the same as BALANCED.
        switch (currentBench.programType)
        {
            case BenchmarkInfo.PROGRAM_TYPE.BALANCED:
                break;
            case BenchmarkInfo.PROGRAM_TYPE.BTC:
                BenchScore = (int)(BenchScore * 0.3f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE.GAMES:
                BenchScore = (int)(BenchScore * 0.75f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE.MATH:
                BenchScore = (int)(BenchScore * 3f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE._3D:
                BenchScore = (int)(BenchScore * 0.65f);
                break;
        }

        return (int)(BenchScore * 0.7f);
    }

    private int BenchmarkCPUSingleCore(CPU cpu, BenchmarkInfo currentBench)
    {
        int BenchScore = 0;

        BenchScore += (int)(1000 * cpu.ClockSpeed);

        if (cpu.Hyperthreading)
        {
            BenchScore = (int)(BenchScore / 1.6f);
        }

        if (cpu.TurboBoost)
        {
            BenchScore = (int)(BenchScore * 1.2f);
        }

        switch (cpu.Socket)
        {
            case "A":
                BenchScore = (int)(BenchScore * 0.95);
                break;
            case "754":
                BenchScore *= 1;
                break;
            case "939":
                BenchScore = (int)(BenchScore * 1.03);
                break;
            case "LGA775":
                BenchScore = (int)(BenchScore * 1.07);
                break;
            case "AM2":
                BenchScore = (int)(BenchScore * 1.08);
                break;
            case "AM2+":
                BenchScore = (int)(BenchScore * 1.1);
                break;
            case "LGA1366":
                BenchScore = (int)(BenchScore * 1.1);
                break;
            case "AM3":
                BenchScore = (int)(BenchScore * 1.14);
                break;
            case "LGA1156":
                BenchScore = (int)(BenchScore * 1.14);
                break;
            case "LGA1567":
                BenchScore = (int)(BenchScore * 1.16);
                break;
            case "LGA1155":
                BenchScore = (int)(BenchScore * 1.18);
                break;
            case "AM3+":
                BenchScore = (int)(BenchScore * 1.18);
                break;
            case "LGA2011-v1":
                BenchScore = (int)(BenchScore * 1.21);
                break;
            case "LGA1356":
                BenchScore = (int)(BenchScore * 1.19);
                break;
            case "LGA1150":
                BenchScore = (int)(BenchScore * 1.23);
                break;
            case "LGA2011-v3":
                BenchScore = (int)(BenchScore * 1.24);
                break;
            case "LGA1151":
                BenchScore = (int)(BenchScore * 1.249);
                break;
            case "AM4":
                BenchScore = (int)(BenchScore * 1.302);
                break;
            case "LGA2066":
                BenchScore = (int)(BenchScore * 1.352);
                break;
            case "TR4":
                BenchScore = (int)(BenchScore * 1.338);
                break;
            case "LGA1151v2":
                BenchScore = (int)(BenchScore * 1.352);
                break;
            default:
                Debug.LogError("Unspecified CPU Socket Type!!! " + cpu.Socket);
                break;
        }

        BenchScore /= 3;
        switch (currentBench.programType)
        {
            case BenchmarkInfo.PROGRAM_TYPE.BALANCED:
                break;
            case BenchmarkInfo.PROGRAM_TYPE.BTC:
                BenchScore /= 3;
                break;
            case BenchmarkInfo.PROGRAM_TYPE.GAMES:
                BenchScore = (int)(BenchScore * 0.75f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE.MATH:
                BenchScore *= 3;
                break;
            case BenchmarkInfo.PROGRAM_TYPE.CPU_1_THREAD:
                BenchScore *= 3;
                break;
            default:
                break;
        }

        return BenchScore;
    }

    private int BenchmarkIGPU(CPU cpu, BenchmarkInfo currentBench) //IGPU BENCH
    {
        int BenchScore = 0;

        BenchScore += 100 * cpu.igpuClockSpeed;

        switch (cpu.Socket) //It's CPU dependant because APU
        {
            case "A":
                BenchScore = (int)(BenchScore * 0.95);
                break;
            case "754":
                BenchScore *= 1;
                break;
            case "939":
                BenchScore = (int)(BenchScore * 1.03);
                break;
            case "LGA775":
                BenchScore = (int)(BenchScore * 1.07);
                break;
            case "AM2":
                BenchScore = (int)(BenchScore * 1.08);
                break;
            case "AM2+":
                BenchScore = (int)(BenchScore * 1.1);
                break;
            case "LGA1366":
                BenchScore = (int)(BenchScore * 1.1);
                break;
            case "AM3":
                BenchScore = (int)(BenchScore * 1.14);
                break;
            case "LGA1156":
                BenchScore = (int)(BenchScore * 1.14);
                break;
            case "LGA1567":
                BenchScore = (int)(BenchScore * 1.16);
                break;
            case "LGA1155":
                BenchScore = (int)(BenchScore * 1.18);
                break;
            case "AM3+":
                BenchScore = (int)(BenchScore * 1.18);
                break;
            case "LGA2011-v1":
                BenchScore = (int)(BenchScore * 1.21);
                break;
            case "LGA1356":
                BenchScore = (int)(BenchScore * 1.19);
                break;
            case "LGA1150":
                BenchScore = (int)(BenchScore * 1.23);
                break;
            case "LGA2011-v3":
                BenchScore = (int)(BenchScore * 1.24);
                break;
            case "LGA1151":
                BenchScore = (int)(BenchScore * 1.249);
                break;
            case "AM4":
                BenchScore = (int)(BenchScore * 1.302);
                break;
            case "LGA2066":
                BenchScore = (int)(BenchScore * 1.352);
                break;
            case "TR4":
                BenchScore = (int)(BenchScore * 1.338);
                break;
            case "LGA1151v2":
                BenchScore = (int)(BenchScore * 1.352);
                break;
            default:
                Debug.LogError("Unspecified CPU Socket Type!!! " + cpu.Socket);
                break;
        }

        BenchScore /= 30;
        switch (currentBench.programType)
        {
            case BenchmarkInfo.PROGRAM_TYPE.BALANCED:
                break;
            case BenchmarkInfo.PROGRAM_TYPE.BTC:
                BenchScore = (int)(BenchScore * 0.3f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE.GAMES:
                BenchScore = (int)(BenchScore * 0.75f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE.MATH:
                BenchScore = (int)(BenchScore * 3f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE._3D:
                BenchScore = (int)(BenchScore * 0.65f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE.CPU_1_THREAD:
                BenchScore = (int)(BenchScore * 3f);
                break;
            default:
                break;
        }

        return BenchScore;
    }

    /// <summary>
    /// Scores the RAM frequency, scaled by memory type and then by capacity, then multiplied by
    /// 0.6, and finally weighted by program type. Example: DDR3 at 1333 with capacity 4 gives 1333
    /// * 2.5 = 3332, then * 1.15 = 3831, then * 0.6 = 2298, and 1608 for GAMES.
    /// </summary>
    private int BenchmarkRAM(RAM ram, BenchmarkInfo currentBench)
    {
        int BenchScore = 0;

        BenchScore = ram.Frequency;
        // EDO, FPM and any unlisted type keep the raw frequency.
        switch (ram.Type)
        {
            case "EDO":
                break;
            case "FPM":
                break;
            case "SDRAM":
                BenchScore = (int)(BenchScore * 0.5f);
                break;
            case "DDR":
                BenchScore = (int)(BenchScore * 1);
                break;
            case "DDR2":
                BenchScore = (int)(BenchScore * 2f);
                break;
            case "DDR3":
                BenchScore = (int)(BenchScore * 2.5f);
                break;
            case "DDR4":
                BenchScore = (int)(BenchScore * 2.9f);
                break;
        }

        // Capacity must match one of these values exactly. An unlisted capacity logs an error and
        // adds Capacity * 1002 instead of applying a factor.
        switch (ram.Capacity)
        {
            case 512:
                BenchScore = (int)(BenchScore * 0.9f);
                break;
            case 1:
                BenchScore = (int)(BenchScore * 0.95f);
                break;
            case 2:
                BenchScore *= 1;
                break;
            case 3:
                BenchScore = (int)(BenchScore * 1.06f);
                break;
            case 4:
                BenchScore = (int)(BenchScore * 1.15f);
                break;
            case 8:
                BenchScore = (int)(BenchScore * 1.26f);
                break;
            case 16:
                BenchScore = (int)(BenchScore * 1.46f);
                break;
            case 32:
                BenchScore = (int)(BenchScore * 1.56f);
                break;
            default:
                Debug.LogError("Unknown RAM capacity!!!");
                BenchScore += ram.Capacity * 1002;
                break;
        }

        BenchScore = (int)(BenchScore * 0.6f);

        switch (currentBench.programType)
        {
            case BenchmarkInfo.PROGRAM_TYPE.BALANCED:
                break;
            case BenchmarkInfo.PROGRAM_TYPE.BTC:
                BenchScore = (int)(BenchScore * 0.1f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE.GAMES:
                BenchScore = (int)(BenchScore * 0.7f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE.MATH:
                BenchScore = (int)(BenchScore / 3f);
                break;
            case BenchmarkInfo.PROGRAM_TYPE._3D:
                BenchScore = (int)(BenchScore * 0.9f);
                break;
            default:
                break;
        }

        return BenchScore;
    }

    /// <summary>
    /// Sums the per-GPU mining rates from slots 0, 25, 26 and 27, weighting the second, third and
    /// fourth GPU counted by 0.8, 0.65 and 0.5. It then applies a bonus for PSU headroom and scales
    /// the total by 10000. Each of these slots must be null, a type -1 placeholder or a GPU,
    /// because any other item fails the cast to GPU.
    /// </summary>
    public float MineBitcoinAmmount(Item[] PC, int buildPower)
    {
        int MiningGPUCount = 0;
        float BitcoinGain = 0;

        GPU thisGPU;
        if (PC[0] != null && PC[0].type != -1)
        {
            thisGPU = (GPU)PC[0];
            MiningGPUCount++;
            switch (MiningGPUCount)
            {
                case 1:
                    BitcoinGain += BitcoinMiningGPU(thisGPU);
                    break;
            }
        }

        if (PC[25] != null && PC[25].type != -1)
        {
            thisGPU = (GPU)PC[25];
            MiningGPUCount++;
            switch (MiningGPUCount)
            {
                case 2:
                    BitcoinGain += BitcoinMiningGPU(thisGPU) * 0.8f;
                    break;
                case 3:
                    BitcoinGain += BitcoinMiningGPU(thisGPU) * 0.65f;
                    break;
                case 4:
                    BitcoinGain += BitcoinMiningGPU(thisGPU) * 0.5f;
                    break;
            }
        }
        if (PC[26] != null && PC[26].type != -1)
        {
            thisGPU = (GPU)PC[26];
            MiningGPUCount++;
            switch (MiningGPUCount)
            {
                case 2:
                    BitcoinGain += BitcoinMiningGPU(thisGPU) * 0.8f;
                    break;
                case 3:
                    BitcoinGain += BitcoinMiningGPU(thisGPU) * 0.65f;
                    break;
                case 4:
                    BitcoinGain += BitcoinMiningGPU(thisGPU) * 0.5f;
                    break;
            }
        }
        if (PC[27] != null && PC[27].type != -1)
        {
            thisGPU = (GPU)PC[27];
            MiningGPUCount++;
            switch (MiningGPUCount)
            {
                case 2:
                    BitcoinGain += BitcoinMiningGPU(thisGPU) * 0.8f;
                    break;
                case 3:
                    BitcoinGain += BitcoinMiningGPU(thisGPU) * 0.65f;
                    break;
                case 4:
                    BitcoinGain += BitcoinMiningGPU(thisGPU) * 0.5f;
                    break;
            }
        }

        // PC[4] is cast to PSU and read without a null check, so any PC passed in must have a PSU
        // in slot 4.
        PSU currentPSU = (PSU)PC[4];

        float psuBonus = 0;
        // Headroom is the PSU's power minus buildPower, mapped to tiers: 500 or more adds 20
        // percent, 400 adds 15, 300 adds 10, 200 adds 5 and 100 adds 3. Example: a PSU with power
        // 650 and a buildPower of 380 leaves 270 spare, so psuBonus becomes 1.05.
        if (currentPSU.power - buildPower >= 500)
        {
            psuBonus += 20;
        }
        else if (currentPSU.power - buildPower >= 400)
        {
            psuBonus += 15;
        }
        else if (currentPSU.power - buildPower >= 300)
        {
            psuBonus += 10;
        }
        else if (currentPSU.power - buildPower >= 200)
        {
            psuBonus += 5;
        }
        else if (currentPSU.power - buildPower >= 100)
        {
            psuBonus += 3;
        }

        psuBonus = (psuBonus / 100) + 1;

        BitcoinGain *= psuBonus;

        // With one Kepler GPU at clock 700, with 100 cores and bandwidth 100, BitcoinMiningGPU
        // returns about 0.0052. The result is then about 0.0052 * 1.05 * 10000, roughly 55.
        BitcoinGain *= 10000;

        return BitcoinGain;
    }

    /// <summary>
    /// Builds a raw figure from clock / 7, the shader cores and half the bandwidth, with the first
    /// two scaled by architecture. It then compresses the figure with a base-1.1 logarithm,
    /// squared, so doubling the raw figure adds comparatively little. Example: clock 700 gives 100,
    /// which Kepler turns into 136, and 100 cores become 260; with bandwidth 100 the sum is 136 +
    /// 260 + 50 = 446. Log base 1.1 of 446 is about 64.0, squaring and multiplying by 0.8 gives
    /// about 3277, and dividing by 100000 and multiplying by 0.16 leaves about 0.0052.
    /// </summary>
    private float BitcoinMiningGPU(GPU gpu)
    {
        float generatedHash = 0;
        // The clock speed is divided as an int before it is stored in the float, so the remainder
        // is lost: 705 / 7 gives 100, not 100.7.
        float bClockSpeed = gpu.ClockSpeed / 7;
        float baseSCores = (float)gpu.ShaderCores;

        switch (gpu.Architecture)
        {
            case "TeraScale1":
                baseSCores *= 1;
                break;
            case "Tesla":
                // Each scaled value is cast to int after multiplying, so these variables hold
                // whole numbers even though they are floats.
                baseSCores = (int)(baseSCores * 3.2);
                bClockSpeed = (int)(bClockSpeed * 1.3);
                break;
            case "TeslaV2":
                baseSCores = (int)(baseSCores * 1.3);
                bClockSpeed = (int)(bClockSpeed * 1.15);
                break;
            case "TeraScale2":
                baseSCores = (int)(baseSCores * 1.11);
                bClockSpeed = (int)(bClockSpeed * 1.15);
                break;
            case "Fermi":
                baseSCores = (int)(baseSCores * 3f);
                bClockSpeed = (int)(bClockSpeed * 1.3);
                break;
            case "TeraScale3":
                baseSCores = (int)(baseSCores * 1.19);
                bClockSpeed = (int)(bClockSpeed * 1.2);
                break;
            case "GCN1stGen":
                baseSCores = (int)(baseSCores * 1.24);
                bClockSpeed = (int)(bClockSpeed * 1.3);
                break;
            case "GCN2ndGen":
                baseSCores = (int)(baseSCores * 1.28);
                bClockSpeed = (int)(bClockSpeed * 1.33);
                break;
            case "Kepler":
                baseSCores = (int)(baseSCores * 2.6);
                bClockSpeed = (int)(bClockSpeed * 1.36);
                break;
            case "GCN3rdGen":
                baseSCores = (int)(baseSCores * 1.3);
                bClockSpeed = (int)(bClockSpeed * 1.36);
                break;
            case "GCN4thGen":
                baseSCores = (int)(baseSCores * 1.3);
                bClockSpeed = (int)(bClockSpeed * 1.4);
                break;
            case "Maxwell":
                baseSCores = (int)(baseSCores * 2.3);
                bClockSpeed = (int)(bClockSpeed * 1.8);
                break;
            case "Pascal":
                baseSCores = (int)(baseSCores * 2f);
                bClockSpeed = (int)(bClockSpeed * 1.8);
                break;
            case "GCN5thGen":
                baseSCores = (int)(baseSCores * 2.1);
                bClockSpeed = (int)(bClockSpeed * 1.8);
                break;
            case "Volta":
                baseSCores = (int)(baseSCores * 2.3);
                bClockSpeed = (int)(bClockSpeed * 1.9);
                break;
            case "Turing":
                baseSCores = (int)(baseSCores * 2.28);
                bClockSpeed = (int)(bClockSpeed * 1.9);
                break;
            default:
                Debug.LogError("GPU ARCHITECTURE FOR BTC MINING UNKNOWN!!! " + gpu.Architecture);
                break;
        }

        generatedHash += bClockSpeed;
        generatedHash += baseSCores;
        // Bandwidth / 2 is integer division, so an odd bandwidth loses the half.
        generatedHash += gpu.Bandwidth / 2;
        double temp = Mathf.Log(generatedHash, 1.1f);
        generatedHash = (float)(temp * temp * 0.8f);

        generatedHash /= 100000;

        generatedHash *= 0.16f;

        return generatedHash;
    }

    /// <summary>
    /// Returns the current save to a fresh start. Item lists become empty, Bitcoins and RepXP
    /// become 0 and money becomes start_money. Events and opponents are rebuilt from their
    /// templates and the item-release list is emptied, all of this is written to disk, and then
    /// otherData and the per-save PlayerPrefs are reset.
    /// </summary>
    public void ResetProgress()
    {
        ItemsInStock.Clear();
        ItemsInShippment.Clear();
        ItemsInBoxes.Clear();
        ItemsInInventory.Clear();
        ItemsInSlots.Clear();

        Bitcoins = 0;
        RepXP = 0;
        money = start_money();

        // The lists are regrown to 13 categories and to 3 PCs of 28 entries, so the Save calls
        // below write one empty file per category and 28 placeholder entries per PC.
        AvailableItems = IncreaseItemListArraySize(AvailableItems, 13);
        ItemsInStock = IncreaseItemListArraySize(ItemsInStock, 13);
        ItemsInInventory = IncreaseItemListArraySize(ItemsInInventory, 13);
        ItemsInSlots = IncreaseItemListArraySize(ItemsInSlots, 3);
        for (int i = 0; i < ItemsInSlots.Count; i++)
        {
            ItemsInSlots[i] = IncreaseItemArraySize(ItemsInSlots[i], 28);
        }

        // The dictionary must be cleared first, because GetAllEvents uses Dictionary.Add, which
        // throws ArgumentException for a key that is already present.
        allEvents.Clear();
        GetAllEvents();
        SaveAllEvents();
        allOpponents.Clear();
        GetAllOpponents();
        SaveAllOpponents();
        SaveAllItemReleaseInfo(new List<Event_ItemRelease>());

        SaveBitcoins();
        SaveReputation();
        SaveMoney();
        SaveItemInventory();
        SaveItemsInBoxes();
        SaveItemSlots();
        SaveShippment();
        SaveItemStock();

        otherData.Reset();

        ResetPlayerPrefs();
    }

    /// <summary>
    /// Deletes or blanks every per-save key under currentSaveName. Scalar keys are deleted, array
    /// keys are overwritten with empty arrays or with 11 zeros or falses, and DATE is set to the
    /// text Empty Save File.
    /// </summary>
    public void ResetPlayerPrefs()
    {
        PlayerPrefs.DeleteKey(currentSaveName + "christmasGiftReceived");
        PlayerPrefs.DeleteKey(currentSaveName + "1_5RewardsFixed2");
        PlayerPrefs.DeleteKey(currentSaveName + "gameMode");
        PlayerPrefs.DeleteKey(currentSaveName + "setupCompleted");
        PlayerPrefs.DeleteKey(currentSaveName + "kiekVisko");
        PlayerPrefs.DeleteKey(currentSaveName + "indeksas");


        PlayerPrefs.DeleteKey(currentSaveName + "daysUntilBenchmark1");
        PlayerPrefs.DeleteKey(currentSaveName + "daysUntilBenchmark2");
        PlayerPrefs.DeleteKey(currentSaveName + "daysUntilBenchmark3");
        PlayerPrefs.DeleteKey(currentSaveName + "daysUntilBenchmark4");
        PlayerPrefs.DeleteKey(currentSaveName + "daysUntilBenchmark5");
        PlayerPrefs.DeleteKey(currentSaveName + "daysUntilBenchmark6");
        PlayerPrefs.DeleteKey(currentSaveName + "daysUntilBenchmark7");
        PlayerPrefs.DeleteKey(currentSaveName + "daysUntilBenchmark8");
        PlayerPrefs.DeleteKey(currentSaveName + "daysUntilBenchmark9");
        PlayerPrefs.DeleteKey(currentSaveName + "daysUntilBenchmark10");
        PlayerPrefs.DeleteKey(currentSaveName + "daysUntilBenchmark11");
        PlayerPrefs.DeleteKey(currentSaveName + "questCooldown");
        PlayerPrefs.DeleteKey(currentSaveName + "unredEmail");
        PlayerPrefs.DeleteKey(currentSaveName + "daysUntilSpecialBench1");
        PlayerPrefs.DeleteKey(currentSaveName + "daysUntilSpecialBench3");
        PlayerPrefs.DeleteKey(currentSaveName + "daysUntilSpecialBench4");
        PlayerPrefs.DeleteKey(currentSaveName + "NextDay");
        PlayerPrefs.DeleteKey(currentSaveName + "didBenchmarkDate");
        PlayerPrefs.DeleteKey(currentSaveName + "ungeneratedLetters");
        PlayerPrefs.DeleteKey(currentSaveName + "dayEvent");

        PlayerPrefsX.SetIntArray(currentSaveName + "ungeneratedIDs", new int[0]);


        PlayerPrefs.DeleteKey(currentSaveName + "daysUntilSpecialBench1temp");
        PlayerPrefs.DeleteKey(currentSaveName + "daysUntilSpecialBench2temp");
        PlayerPrefs.DeleteKey(currentSaveName + "daysUntilSpecialBench3temp");
        PlayerPrefs.DeleteKey(currentSaveName + "daysUntilSpecialBench4temp");
        PlayerPrefs.DeleteKey(currentSaveName + "tutStage");

        PlayerPrefsX.SetIntArray(currentSaveName + "monthEvents", new int[0]);
        PlayerPrefsX.SetIntArray(currentSaveName + "MonthEvents", new int[0]);

        // Highscore keys run from 1 to 11 and from 101 to 104, the same ranges that
        // SavePlayerPrefs copies.
        for (int i = 1; i <= 11; i++)
        {
            PlayerPrefs.DeleteKey(currentSaveName + "BenchHighscore" + i);
        }
        for (int i = 101; i <= 104; i++)
        {
            PlayerPrefs.DeleteKey(currentSaveName + "BenchHighscore" + i);
        }
        for (int i = 0; i < 3; i++)
        {
            PlayerPrefs.DeleteKey(currentSaveName + "BitcoinMine" + i);
        }
        PlayerPrefs.DeleteKey(currentSaveName + "didBenchmarkDate");

        PlayerPrefsX.SetStringArray(currentSaveName + "parts1", new string[0]);
        PlayerPrefs.DeleteKey(currentSaveName + "laiskai");

        // These arrays are reset to 11 entries of 0 or false instead of being deleted. That is the
        // same length SavePlayerPrefs uses as its default when it reads them.
        PlayerPrefsX.SetIntArray(currentSaveName + "WelcomeID", new int[11]);
        PlayerPrefsX.SetIntArray(currentSaveName + "NamesID", new int[11]);
        PlayerPrefsX.SetIntArray(currentSaveName + "ReputationID", new int[11]);
        PlayerPrefsX.SetIntArray(currentSaveName + "ReasonID", new int[11]);
        PlayerPrefsX.SetIntArray(currentSaveName + "ProgramsID", new int[11]);
        PlayerPrefsX.SetIntArray(currentSaveName + "EndLetterID", new int[11]);
        PlayerPrefsX.SetIntArray(currentSaveName + "MinBench", new int[11]);
        PlayerPrefsX.SetIntArray(currentSaveName + "Rewards", new int[11]);
        PlayerPrefsX.SetIntArray(currentSaveName + "mailIDs", new int[11]);
        PlayerPrefsX.SetBoolArray(currentSaveName + "unredMail", new bool[11]);
        PlayerPrefsX.SetBoolArray(currentSaveName + "completed", new bool[11]);
        PlayerPrefsX.SetIntArray(currentSaveName + "untilMonth", new int[11]);
        PlayerPrefsX.SetIntArray(currentSaveName + "untilDay", new int[11]);
        PlayerPrefsX.SetIntArray(currentSaveName + "untilYear", new int[11]);
        PlayerPrefsX.SetIntArray(currentSaveName + "moreRequests1", new int[11]);
        PlayerPrefsX.SetIntArray(currentSaveName + "moreRequests2", new int[11]);
        PlayerPrefsX.SetIntArray(currentSaveName + "moreRequests3", new int[11]);
        PlayerPrefs.SetString(currentSaveName + "DATE", "Empty Save File");
    }

    /// <summary>
    /// Copies every per-save key from the currentSaveName prefix to the SaveName prefix, so the
    /// current save can be duplicated under another slot. A missing key is written with the default
    /// given in the call, such as 2 for daysUntilBenchmark1 or 365 for daysUntilSpecialBench4. Only
    /// PlayerPrefs are copied; the .dat files under persistentDataPath are left untouched.
    /// </summary>
    public void SavePlayerPrefs(string SaveName)
    {
        PlayerPrefs.SetInt(SaveName + "christmasGiftReceived", PlayerPrefs.GetInt(currentSaveName + "christmasGiftReceived", 0));
        PlayerPrefs.SetInt(SaveName + "1_5RewardsFixed2", PlayerPrefs.GetInt(currentSaveName + "1_5RewardsFixed2", 0));
        PlayerPrefs.SetInt(SaveName + "setupCompleted", PlayerPrefs.GetInt(currentSaveName + "setupCompleted", 0));
        PlayerPrefs.SetInt(SaveName + "gameMode", PlayerPrefs.GetInt(currentSaveName + "gameMode", 0));
        PlayerPrefs.SetInt(SaveName + "indeksas", PlayerPrefs.GetInt(currentSaveName + "indeksas", 0));
        PlayerPrefs.SetInt(SaveName + "kiekVisko", PlayerPrefs.GetInt(currentSaveName + "kiekVisko", 0));


        PlayerPrefs.SetInt(SaveName + "daysUntilBenchmark1", PlayerPrefs.GetInt(currentSaveName + "daysUntilBenchmark1", 2));
        PlayerPrefs.SetInt(SaveName + "daysUntilBenchmark2", PlayerPrefs.GetInt(currentSaveName + "daysUntilBenchmark2", 6));
        PlayerPrefs.SetInt(SaveName + "daysUntilBenchmark3", PlayerPrefs.GetInt(currentSaveName + "daysUntilBenchmark3", 10));
        PlayerPrefs.SetInt(SaveName + "daysUntilBenchmark4", PlayerPrefs.GetInt(currentSaveName + "daysUntilBenchmark4", 5));
        PlayerPrefs.SetInt(SaveName + "daysUntilBenchmark5", PlayerPrefs.GetInt(currentSaveName + "daysUntilBenchmark5", 13));
        PlayerPrefs.SetInt(SaveName + "daysUntilBenchmark6", PlayerPrefs.GetInt(currentSaveName + "daysUntilBenchmark6", 3));
        PlayerPrefs.SetInt(SaveName + "daysUntilBenchmark7", PlayerPrefs.GetInt(currentSaveName + "daysUntilBenchmark7", 7));
        PlayerPrefs.SetInt(SaveName + "daysUntilBenchmark8", PlayerPrefs.GetInt(currentSaveName + "daysUntilBenchmark8", 11));
        PlayerPrefs.SetInt(SaveName + "daysUntilBenchmark9", PlayerPrefs.GetInt(currentSaveName + "daysUntilBenchmark9", 4));
        PlayerPrefs.SetInt(SaveName + "daysUntilBenchmark10", PlayerPrefs.GetInt(currentSaveName + "daysUntilBenchmark10", 9));
        PlayerPrefs.SetInt(SaveName + "daysUntilBenchmark11", PlayerPrefs.GetInt(currentSaveName + "daysUntilBenchmark11", 12));
        PlayerPrefs.SetInt(SaveName + "questCooldown", PlayerPrefs.GetInt(currentSaveName + "questCooldown", 2));
        PlayerPrefsX.SetBool(SaveName + "unredEmail", PlayerPrefsX.GetBool(currentSaveName + "unredEmail"));
        PlayerPrefs.SetInt(SaveName + "daysUntilSpecialBench1", PlayerPrefs.GetInt(currentSaveName + "daysUntilSpecialBench1", 14));
        PlayerPrefs.SetInt(SaveName + "daysUntilSpecialBench3", PlayerPrefs.GetInt(currentSaveName + "daysUntilSpecialBench3", 120));
        PlayerPrefs.SetInt(SaveName + "daysUntilSpecialBench4", PlayerPrefs.GetInt(currentSaveName + "daysUntilSpecialBench4", 365));
        PlayerPrefs.SetInt(SaveName + "NextDay", PlayerPrefs.GetInt(currentSaveName + "NextDay"));
        PlayerPrefs.SetInt(SaveName + "didBenchmarkDate", PlayerPrefs.GetInt(currentSaveName + "didBenchmarkDate"));
        PlayerPrefs.SetInt(SaveName + "ungeneratedLetters", PlayerPrefs.GetInt(currentSaveName + "ungeneratedLetters"));
        PlayerPrefs.SetInt(SaveName + "dayEvent", PlayerPrefs.GetInt(currentSaveName + "dayEvent"));
        PlayerPrefs.SetInt(SaveName + "tutStage", PlayerPrefs.GetInt(currentSaveName + "tutStage"));

        PlayerPrefsX.SetIntArray(SaveName + "ungeneratedIDs", PlayerPrefsX.GetIntArray(currentSaveName + "ungeneratedIDs"));

        PlayerPrefsX.SetIntArray(SaveName + "monthEvents", PlayerPrefsX.GetIntArray(currentSaveName + "monthEvents"));
        PlayerPrefsX.SetIntArray(SaveName + "MonthEvents", PlayerPrefsX.GetIntArray(currentSaveName + "MonthEvents"));
        PlayerPrefs.SetInt(SaveName + "bought", PlayerPrefs.GetInt(currentSaveName + "bought"));

        for (int i = 1; i <= 11; i++)
        {
            PlayerPrefs.SetFloat(SaveName + "BenchHighscore" + i, PlayerPrefs.GetFloat(currentSaveName + "BenchHighscore" + i, 0));
        }
        for (int i = 101; i <= 104; i++)
        {
            PlayerPrefs.SetFloat(SaveName + "BenchHighscore" + i, PlayerPrefs.GetFloat(currentSaveName + "BenchHighscore" + i, 0));
        }
        for (int i = 0; i < 3; i++)
        {
            PlayerPrefs.SetFloat(SaveName + "BitcoinMine" + i, PlayerPrefs.GetFloat(currentSaveName + "BitcoinMine" + i));
        }
        PlayerPrefs.SetInt(SaveName + "didBenchmarkDate", PlayerPrefs.GetInt(currentSaveName + "didBenchmarkDate", (20080101)));

        PlayerPrefsX.SetStringArray(SaveName + "parts1", PlayerPrefsX.GetStringArray(currentSaveName + "parts1"));
        PlayerPrefs.SetInt(SaveName + "laiskai", PlayerPrefs.GetInt(currentSaveName + "laiskai"));

        // The 0 and 11 arguments are the default value and the array length PlayerPrefsX uses when
        // the source key is missing.
        PlayerPrefsX.SetIntArray(SaveName + "WelcomeID", PlayerPrefsX.GetIntArray(currentSaveName + "WelcomeID", 0, 11));
        PlayerPrefsX.SetIntArray(SaveName + "NamesID", PlayerPrefsX.GetIntArray(currentSaveName + "NamesID", 0, 11));
        PlayerPrefsX.SetIntArray(SaveName + "ReputationID", PlayerPrefsX.GetIntArray(currentSaveName + "ReputationID", 0, 11));
        PlayerPrefsX.SetIntArray(SaveName + "ReasonID", PlayerPrefsX.GetIntArray(currentSaveName + "ReasonID", 0, 11));
        PlayerPrefsX.SetIntArray(SaveName + "ProgramsID", PlayerPrefsX.GetIntArray(currentSaveName + "ProgramsID", 0, 11));
        PlayerPrefsX.SetIntArray(SaveName + "EndLetterID", PlayerPrefsX.GetIntArray(currentSaveName + "EndLetterID", 0, 11));
        PlayerPrefsX.SetIntArray(SaveName + "MinBench", PlayerPrefsX.GetIntArray(currentSaveName + "MinBench", 0, 11));
        PlayerPrefsX.SetIntArray(SaveName + "Rewards", PlayerPrefsX.GetIntArray(currentSaveName + "Rewards", 0, 11));
        PlayerPrefsX.SetIntArray(SaveName + "mailIDs", PlayerPrefsX.GetIntArray(currentSaveName + "mailIDs", 0, 11));
        PlayerPrefsX.SetIntArray(SaveName + "Rewards", PlayerPrefsX.GetIntArray(currentSaveName + "Rewards", 0, 11));
        PlayerPrefsX.SetIntArray(SaveName + "untilMonth", PlayerPrefsX.GetIntArray(currentSaveName + "untilMonth", 0, 11));
        PlayerPrefsX.SetIntArray(SaveName + "untilDay", PlayerPrefsX.GetIntArray(currentSaveName + "untilDay", 0, 11));
        PlayerPrefsX.SetIntArray(SaveName + "untilYear", PlayerPrefsX.GetIntArray(currentSaveName + "untilYear", 0, 11));
        PlayerPrefsX.SetIntArray(SaveName + "moreRequests1", PlayerPrefsX.GetIntArray(currentSaveName + "moreRequests1", 0, 11));
        PlayerPrefsX.SetIntArray(SaveName + "moreRequests2", PlayerPrefsX.GetIntArray(currentSaveName + "moreRequests2", 0, 11));
        PlayerPrefsX.SetIntArray(SaveName + "moreRequests3", PlayerPrefsX.GetIntArray(currentSaveName + "moreRequests3", 0, 11));
        PlayerPrefsX.SetBoolArray(SaveName + "unredMail", PlayerPrefsX.GetBoolArray(currentSaveName + "unredMail", true, 11));
        PlayerPrefsX.SetBoolArray(SaveName + "completed", PlayerPrefsX.GetBoolArray(currentSaveName + "completed", false, 11));

        // The target's DATE is stamped with the current real clock time, not the in-game date.
        PlayerPrefs.SetString(SaveName + "DATE", System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));

    }

    /// <summary>
    /// Packs a date into one int as year * 10000 + month * 100 + day, the same layout releaseDate
    /// uses. Year 7, month 3, day 15 gives 70315, and the getters below take it apart again: % 100
    /// gives 15, / 100 % 100 gives 3, and / 10000 gives 7. Month and day must stay below 100 for
    /// the fields to separate cleanly.
    /// </summary>
    public int FormatDate(int year, int month, int day)
    {
        return ((year * 10000) + (month * 100) + day);
    }

    public int FormatDate_GetDay(int formatedDate)
    {
        return (formatedDate % 100);
    }

    public int FormatDate_GetMonth(int formatedDate)
    {
        return ((formatedDate / 100) % 100);
    }

    public int FormatDate_GetYear(int formatedDate)
    {
        return (formatedDate / 10000);
    }

    /// <summary>
    /// Only ever grows the list: it adds new empty inner lists up to size, never removes any, and
    /// returns the same list object so callers can assign the result back. Asking for 13 on a list
    /// of 5 adds 8, while a list of 20 is left as it is.
    /// </summary>
    public List<List<Item>> IncreaseItemListArraySize(List<List<Item>> list, int size)
    {
        while (list.Count < size)
            list.Add(new List<Item>());
        return list;
    }

    /// <summary>
    /// The list is padded with new Item() objects rather than null, so every position can be
    /// indexed and overwritten.
    /// </summary>
    public List<Item> IncreaseItemArraySize(List<Item> list, int size)
    {
        while (list.Count < size)
            list.Add(new Item());
        return list;
    }

    public List<List<int>> IncreaseIntListSize(List<List<int>> list, int size)
    {
        while (list.Count < size)
            list.Add(new List<int>());
        return list;
    }

    /// <summary>
    /// Reads one property of an item for filtering and wraps it in passInt, passFloat or
    /// passString, and infoType tells the caller which of these to cast to. The item is cast to the
    /// subclass the filter names, so a GPU filter on a RAM throws InvalidCastException. A filter
    /// with no case here returns null, and compareType is left at its default.
    /// </summary>
    public PassableFilterInfo GetItemSpec(FilterType filterBy, Item item)
    {
        PassableFilterInfo thisFInfo = null;
        passInt thisFInfo_Int = new passInt();
        passFloat thisFInfo_Float = new passFloat();
        passString thisFInfo_String = new passString();
        switch (filterBy)
        {
            case FilterType.item_name:
                thisFInfo_String.value = item.name;
                thisFInfo = thisFInfo_String;
                break;
            case FilterType.item_price:
                // Price and airflow values are narrowed to float here, so callers compare them as
                // floats.
                thisFInfo_Float.value = (float)item.currentPrice;
                thisFInfo = thisFInfo_Float;
                break;
            case FilterType.gpu_clockSpeed:
                thisFInfo_Int.value = ((GPU)item).ClockSpeed;
                thisFInfo = thisFInfo_Int;
                break;
            case FilterType.gpu_memoryType:
                thisFInfo_String.value = ((GPU)item).MemoryType;
                thisFInfo = thisFInfo_String;
                break;
            case FilterType.gpu_vram:
                thisFInfo_Int.value = ((GPU)item).VRAM;
                thisFInfo = thisFInfo_Int;
                break;
            case FilterType.ram_size:
                thisFInfo_Int.value = ((RAM)item).Capacity;
                thisFInfo = thisFInfo_Int;
                break;
            case FilterType.ram_frequency:
                thisFInfo_Int.value = ((RAM)item).Frequency;
                thisFInfo = thisFInfo_Int;
                break;
            case FilterType.ram_dimm:
                thisFInfo_String.value = ((RAM)item).Type;
                thisFInfo = thisFInfo_String;
                break;
            case FilterType.mobo_dimmCount:
                thisFInfo_Int.value = ((MOBO)item).DIMMs;
                thisFInfo = thisFInfo_Int;
                break;
            case FilterType.mobo_pcix16Count:
                thisFInfo_Int.value = ((MOBO)item).PCIx;
                thisFInfo = thisFInfo_Int;
                break;
            case FilterType.mobo_cpuSocket:
                thisFInfo_String.value = ((MOBO)item).CPUSocket;
                thisFInfo = thisFInfo_String;
                break;
            case FilterType.mobo_dimmType:
                thisFInfo_String.value = ((MOBO)item).DIMMType;
                thisFInfo = thisFInfo_String;
                break;
            case FilterType.mobo_sataType:
                thisFInfo_String.value = ((MOBO)item).SATA;
                thisFInfo = thisFInfo_String;
                break;
            case FilterType.data_storage:
                thisFInfo_Int.value = ((DATA)item).Storage;
                thisFInfo = thisFInfo_Int;
                break;
            case FilterType.data_type:
                thisFInfo_String.value = ((DATA)item).Type;
                thisFInfo = thisFInfo_String;
                break;
            case FilterType.psu_power:
                thisFInfo_Int.value = ((PSU)item).power;
                thisFInfo = thisFInfo_Int;
                break;
            case FilterType.cpu_clockSpeed:
                thisFInfo_Float.value = (float)((CPU)item).ClockSpeed;
                thisFInfo = thisFInfo_Float;
                break;
            case FilterType.cpu_cores:
                thisFInfo_Int.value = ((CPU)item).Cores;
                thisFInfo = thisFInfo_Int;
                break;
            case FilterType.cpu_socket:
                thisFInfo_String.value = ((CPU)item).Socket;
                thisFInfo = thisFInfo_String;
                break;
            case FilterType.cpu_hyperthreading:
                // bool.ToString returns True or False, so filters on these flags compare text.
                thisFInfo_String.value = ((CPU)item).Hyperthreading.ToString();
                thisFInfo = thisFInfo_String;
                break;
            case FilterType.cpu_igpu:
                thisFInfo_String.value = ((CPU)item).integratedGraphics.ToString();
                thisFInfo = thisFInfo_String;
                break;
            case FilterType.pcCase_airFlow:
                thisFInfo_Float.value = (float)((PCCASE)item).airFlow;
                thisFInfo = thisFInfo_Float;
                break;
            case FilterType.pcCase_dataCount:
                thisFInfo_Int.value = ((PCCASE)item).supportedDATACount;
                thisFInfo = thisFInfo_Int;
                break;
            case FilterType.cpuCooler_airFlow:
                thisFInfo_Float.value = (float)((COOLER)item).airFlow;
                thisFInfo = thisFInfo_Float;
                break;
            case FilterType.gpuCooler_airFlow:
                thisFInfo_Float.value = (float)((COOLER)item).airFlow;
                thisFInfo = thisFInfo_Float;
                break;
            case FilterType.pcCaseCooler_airFlow:
                thisFInfo_Float.value = (float)((COOLER)item).airFlow;
                thisFInfo = thisFInfo_Float;
                break;
        }
        return thisFInfo;
    }

    /// <summary>
    /// Base class for a filter value. Each subclass constructor sets infoType, so the value's type
    /// can be checked before casting.
    /// </summary>
    public class PassableFilterInfo
    {
        public InfoType infoType;
        public CompareType compareType;
        public enum InfoType
        {
            _string,
            _int,
            _float,
        }
    }

    public class passInt : PassableFilterInfo
    {
        public passInt()
        {
            this.infoType = InfoType._int;
        }
        public int value;
    }

    public class passFloat : PassableFilterInfo
    {
        public passFloat()
        {
            this.infoType = InfoType._float;
        }
        public float value;
    }

    public class passString : PassableFilterInfo
    {
        public passString()
        {
            this.infoType = InfoType._string;
        }
        public string value;
    }

    /// <summary>
    /// Looks up a catalog item by its 1-based index, which maps to array position index - 1. Index
    /// 1 returns allItems[type][0], while index 0, or an index past the end of the array, returns
    /// null instead of throwing.
    /// </summary>
    public Item ReturnItem(int type, int index)
    {
        int key = index - 1;

        if (allItems.Count > type && allItems[type].Length > key && key >= 0)
        {
            return allItems[type][key];
        }

        return null;
    }
    /// <summary>
    /// Back-up SaveLoad
    /// </summary>
    public void LoadBackup()
    {
        // Restores the save from its (BCKP) files and then writes the result over the normal save
        // files, so afterwards the backup is the current state. The lists are emptied and regrown
        // first, because the backup loaders append and LoadAndAsign writes slots by position.
        ItemsInStock.Clear();
        ItemsInShippment.Clear();
        ItemsInBoxes.Clear();
        ItemsInInventory.Clear();
        ItemsInSlots.Clear();

        AvailableItems = IncreaseItemListArraySize(AvailableItems, 13);
        ItemsInStock = IncreaseItemListArraySize(ItemsInStock, 13);
        ItemsInInventory = IncreaseItemListArraySize(ItemsInInventory, 13);
        ItemsInSlots = IncreaseItemListArraySize(ItemsInSlots, 3);
        for (int i = 0; i < ItemsInSlots.Count; i++)
        {
            ItemsInSlots[i] = IncreaseItemArraySize(ItemsInSlots[i], 28);
        }
        BckpLoadItemsInBoxes();
        BckpLoadItemsInInventory();
        BckpLoadItemsInSlots();
        BckpLoadShippment();
        BckpLoadShopStock();
        // The game date is read from three PlayerPrefs ints, and any key that was never written
        // yields 0.
        BckpLoadInfo();

        // If a backup file is missing, LoadInt and LoadFloat return the value passed in, so
        // Bitcoins and money keep what they held before the restore.
        Bitcoins = LoadInt(Bitcoins, currentSaveName + "(BCKP)BT");
        money = LoadFloat(money, currentSaveName + "(BCKP)CSH");

        SaveBitcoins();
        SaveMoney();
        SaveItemInventory();
        SaveItemsInBoxes();
        SaveItemSlots();
        SaveShippment();
        SaveItemStock();
        // The restored game date is written into the normal oth file.
        SaveOtherData();
    }

    /// <summary>
    /// Mirrors the normal save under (BCKP) names for item lists, Bitcoins, money and the game
    /// date. Unlike the normal Save methods, it does not stamp DATE.
    /// </summary>
    public void SaveBackup()
    {
        BckpSaveItemInventory();
        BckpSaveItemsInBoxes();
        // Empty slots receive type -1 placeholders during this call, so ItemsInSlots no longer
        // holds null in those positions afterwards.
        BckpSaveItemSlots();
        BckpSaveItemStock();
        BckpSaveShippment();
        BckpSaveInfo();

        SaveInt(currentSaveName + "(BCKP)BT", Bitcoins);
        SaveFloat(currentSaveName + "(BCKP)CSH", money);
    }

    /// <summary>
    /// Reads the whole save named by currentSaveName into memory in a fixed order. PrepareForLoad
    /// first empties and reshapes every list, and then each loader appends or assigns into those
    /// shapes. A file that does not exist leaves the prepared empty state, except for money, which
    /// falls back to start_money and is saved straight away.
    /// </summary>
    public void LoadAll()
    {
        PrepareForLoad();
        LoadShopStock();
        LoadItemsInBoxes();
        LoadItemsInInventory();
        LoadItemsInSlots();
        LoadShippment();
        LoadBitcoins();
        LoadReputation();
        LoadMoney();
        LoadOtherData();

        if (locked)
        {
            LoadUnlockedList();
        }

        // PrepareForLoad has just cleared both dictionaries, so these checks always pass. Events
        // and opponents are cloned fresh from their templates, and the saved values are laid over
        // the clones.
        if (instance.allEvents.Count == 0)
        {
            GetAllEvents();
            LoadAllEvents();
        }

        if (instance.allOpponents.Count == 0)
        {
            GetAllOpponents();
            LoadAllOpponents();
        }
    }

    /// <summary>
    /// Reads one file per category, named IST plus the category number. Load appends into the lists
    /// that PrepareForLoad emptied.
    /// </summary>
    private void LoadShopStock()
    {
        for (int i = 0; i < instance.allItems.Count; i++)
        {
            Load(ItemsInStock[i], currentSaveName + "IST" + i);
        }
    }

    /// <summary>
    /// Shipments use the ItemData2 format, so they must be read with Load2 rather than Load.
    /// </summary>
    public void LoadShippment()
    {
        Load2(ItemsInShippment, currentSaveName + "ISH");
    }

    private void LoadItemsInBoxes()
    {
        Load(ItemsInBoxes, currentSaveName + "IBX");
    }

    /// <summary>
    /// Each category's list is filled from its own III file, and categories without a file stay
    /// empty.
    /// </summary>
    private void LoadItemsInInventory()
    {
        for (int i = 0; i < instance.allItems.Count; i++)
        {
            Load(ItemsInInventory[i], currentSaveName + "III" + i);
        }
    }

    /// <summary>
    /// Saved slots are assigned by position into each PC's 28 entries. Any type -1 placeholder is
    /// then set to null, so in memory an empty slot reads as null. The slot file name puts the PC
    /// number between the save prefix and IISL.
    /// </summary>
    private void LoadItemsInSlots()
    {
        for (int i = 0; i < 3; i++)
        {
            LoadAndAsign(ItemsInSlots[i], currentSaveName + i + "IISL");
        }
        for (int i = 0; i < ItemsInSlots.Count; i++)
        {
            for (int j = 0; j < ItemsInSlots[i].Count; j++)
            {
                if (ItemsInSlots[i][j].type == -1)
                {
                    ItemsInSlots[i][j] = null;
                }
            }
        }
    }

    private void LoadBitcoins()
    {
        // If there is no BT file, LoadInt returns the value passed in; after PrepareForLoad that
        // is whatever Bitcoins held, since it is not reset there.
        Bitcoins = LoadInt(Bitcoins, currentSaveName + "BT");
    }

    private void LoadReputation()
    {
        RepXP = LoadInt(RepXP, currentSaveName + "REP");
    }

    /// <summary>
    /// The file itself is checked, so a new save starts with start_money and gets a CSH file
    /// written immediately. LoadFloat alone would only keep whatever money already held.
    /// </summary>
    private void LoadMoney()
    {
        if (File.Exists(Application.persistentDataPath + "/" + currentSaveName + "CSH.dat"))
        {
            money = LoadFloat(money, currentSaveName + "CSH");
        }
        else
        {
            money = start_money();
            SaveMoney();
        }
    }

    /// <summary>
    /// Rolls a hidden overclock ceiling from the template at position index - 1, using the int form
    /// of Random.Range, which excludes the upper bound. A GPU at clock 700 gets 800 to 1099, and a
    /// RAM at 1333 gets 1513 to 1732. A CPU at 3.2 gets 3500 to 3849, which is divided by 1000 to
    /// give 3.5 to 3.849. Other types return 0, and because the roll is random, each call gives a
    /// new value.
    /// </summary>
    public double GenerateMaxOverclock(int type, int index)
    {
        double hiddenMaxClock = 0;
        switch (type)
        {
            case (int)ItemType.gpu:
                hiddenMaxClock = Random.Range(((GPU)allItems[type][index - 1]).ClockSpeed + 100, ((GPU)allItems[type][index - 1]).ClockSpeed + 400);
                break;
            case (int)ItemType.ram:
                hiddenMaxClock = Random.Range(((RAM)allItems[type][index - 1]).Frequency + 180, ((RAM)allItems[type][index - 1]).Frequency + 400);
                break;
            case (int)ItemType.cpu:
                hiddenMaxClock = Random.Range((int)(((CPU)allItems[type][index - 1]).ClockSpeed * 1000) + 300, (int)(((CPU)allItems[type][index - 1]).ClockSpeed * 1000) + 650);
                hiddenMaxClock /= 1000;
                break;
        }

        return hiddenMaxClock;
    }

    public void BckpLoadInfo()
    {
        otherData.year = PlayerPrefs.GetInt(currentSaveName + "BckpYear");
        otherData.month = PlayerPrefs.GetInt(currentSaveName + "BckpMonth");
        otherData.day = PlayerPrefs.GetInt(currentSaveName + "BckpDay");
    }

    /// <summary>
    /// The backup loaders use the same formats and helpers as the normal ones and differ only in
    /// file names. (BCKP) goes after the save prefix, or, for slots, after the PC number.
    /// </summary>
    private void BckpLoadShopStock()
    {
        for (int i = 0; i < instance.allItems.Count; i++)
        {
            Load(ItemsInStock[i], currentSaveName + "(BCKP)IST" + i);
        }
    }

    private void BckpLoadShippment()
    {
        Load2(ItemsInShippment, currentSaveName + "(BCKP)ISH");
    }

    private void BckpLoadItemsInBoxes()
    {
        Load(ItemsInBoxes, currentSaveName + "(BCKP)IBX");
    }

    private void BckpLoadItemsInInventory()
    {
        for (int i = 0; i < instance.allItems.Count; i++)
        {
            Load(ItemsInInventory[i], currentSaveName + "(BCKP)III" + i);
        }
    }

    private void BckpLoadItemsInSlots()
    {
        for (int i = 0; i < 3; i++)
        {
            LoadAndAsign(ItemsInSlots[i], currentSaveName + i + "(BCKP)IISL");
        }
        for (int i = 0; i < ItemsInSlots.Count; i++)
        {
            for (int j = 0; j < ItemsInSlots[i].Count; j++)
            {
                if (ItemsInSlots[i][j].type == -1)
                {
                    ItemsInSlots[i][j] = null;
                }
            }
        }
    }

    /// <summary>
    /// Deserializes an ItemData file of parallel arrays and appends one rebuilt item per entry, in
    /// file order. The integrity and maxstat arrays may be null. In that case, integrity falls back
    /// to the catalog template's value and maxstat is rolled again by GenerateMaxOverclock. A
    /// missing file leaves the list unchanged.
    /// </summary>
    public void Load(List<Item> itemsToLoad, string filename)
    {
        if (File.Exists(Application.persistentDataPath + "/" + filename + ".dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/" + filename + ".dat", FileMode.Open);
            ItemData data = (ItemData)bf.Deserialize(file);

            // The entry count comes from the stats array, and the other arrays are read at the
            // same positions, so each of them must be at least that long.
            for (int i = 0; i < data.stats.Count(); i++)
            {
                if (data.integrity != null)
                {
                    if (data.maxstat != null)
                    {
                        itemsToLoad.Add(ReturnItemFromIndex(data.type[i], data.index[i], data.boughtPrice[i], data.buyDate[i], data.enhanced[i], data.stats[i], data.stats2[i], data.integrity[i], data.maxstat[i]));
                    }
                    else
                    {
                        itemsToLoad.Add(ReturnItemFromIndex(data.type[i], data.index[i], data.boughtPrice[i], data.buyDate[i], data.enhanced[i], data.stats[i], data.stats2[i], data.integrity[i], GenerateMaxOverclock(data.type[i], data.index[i])));
                    }
                }
                else if (data.maxstat != null)
                {
                    // This catalog lookup uses index - 1, the same 1-based convention as
                    // ReturnItem.
                    itemsToLoad.Add(ReturnItemFromIndex(data.type[i], data.index[i], data.boughtPrice[i], data.buyDate[i], data.enhanced[i], data.stats[i], data.stats2[i], allItems[data.type[i]][data.index[i] - 1].integrity, data.maxstat[i]));
                }
                else
                {
                    itemsToLoad.Add(ReturnItemFromIndex(data.type[i], data.index[i], data.boughtPrice[i], data.buyDate[i], data.enhanced[i], data.stats[i], data.stats2[i], allItems[data.type[i]][data.index[i] - 1].integrity, GenerateMaxOverclock(data.type[i], data.index[i])));
                }
            }
            file.Close();
        }
    }

    /// <summary>
    /// Reads the shorter ItemData2 form and rebuilds each entry from its type, index, bought price
    /// and buy date. Every other value comes from the cloned template.
    /// </summary>
    public void Load2(List<Item> itemsToLoad, string filename)
    {
        if (File.Exists(Application.persistentDataPath + "/" + filename + ".dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/" + filename + ".dat", FileMode.Open);
            ItemData2 data = (ItemData2)bf.Deserialize(file);

            for (int i = 0; i < data.type.Length; i++)
            {
                itemsToLoad.Add(ReturnItemFromIndex2(data.type[i], data.index[i], data.boughtPrice[i], data.buyDate[i]));
            }
            file.Close();
        }
    }

    /// <summary>
    /// Returns the stored int, or the value passed in when no file exists, so callers pass their
    /// current value as the fallback.
    /// </summary>
    public int LoadInt(int itemsToLoad, string filename)
    {
        if (File.Exists(Application.persistentDataPath + "/" + filename + ".dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/" + filename + ".dat", FileMode.Open);
            itemsToLoad = (int)bf.Deserialize(file);
            file.Close();
        }
        return itemsToLoad;
    }

    /// <summary>
    /// Follows the same fallback rule as LoadInt. The file must contain a boxed float, or the
    /// unboxing cast throws InvalidCastException.
    /// </summary>
    public float LoadFloat(float itemsToLoad, string filename)
    {
        if (File.Exists(Application.persistentDataPath + "/" + filename + ".dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/" + filename + ".dat", FileMode.Open);
            itemsToLoad = (float)bf.Deserialize(file);
            file.Close();
        }
        return itemsToLoad;
    }

    /// <summary>
    /// Returns the deserialized list object itself, or the list passed in when the file is missing.
    /// </summary>
    public List<int> LoadIntList(List<int> list, string filename)
    {
        if (File.Exists(Application.persistentDataPath + "/" + filename + ".dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/" + filename + ".dat", FileMode.Open);
            list = (List<int>)bf.Deserialize(file);
            file.Close();
        }
        return list;
    }

    /// <summary>
    /// Works like Load, but writes entry i into itemsToLoad[i] instead of appending. The list must
    /// therefore already have at least as many entries as the file, and PrepareForLoad and
    /// LoadBackup give the slot lists 28 entries for this purpose.
    /// </summary>
    public void LoadAndAsign(List<Item> itemsToLoad, string filename)
    {
        if (File.Exists(Application.persistentDataPath + "/" + filename + ".dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/" + filename + ".dat", FileMode.Open);
            ItemData data = (ItemData)bf.Deserialize(file);

            for (int i = 0; i < data.stats.Count(); i++)
            {
                if (data.integrity != null)
                {
                    if (data.maxstat != null)
                    {
                        itemsToLoad[i] = (ReturnItemFromIndex(data.type[i], data.index[i], data.boughtPrice[i], data.buyDate[i], data.enhanced[i], data.stats[i], data.stats2[i], data.integrity[i], data.maxstat[i]));
                    }
                    else
                    {
                        itemsToLoad[i] = (ReturnItemFromIndex(data.type[i], data.index[i], data.boughtPrice[i], data.buyDate[i], data.enhanced[i], data.stats[i], data.stats2[i], data.integrity[i], GenerateMaxOverclock(data.type[i], data.index[i])));
                    }
                }
                else if (data.maxstat != null)
                {
                    itemsToLoad[i] = (ReturnItemFromIndex(data.type[i], data.index[i], data.boughtPrice[i], data.buyDate[i], data.enhanced[i], data.stats[i], data.stats2[i], allItems[data.type[i]][data.index[i] - 1].integrity, data.maxstat[i]));
                }
                else
                {
                    // This branch passes an integrity of 0. ReturnItemFromIndex replaces 0 with
                    // the template's integrity whenever type and id are not negative.
                    itemsToLoad[i] = (ReturnItemFromIndex(data.type[i], data.index[i], data.boughtPrice[i], data.buyDate[i], data.enhanced[i], data.stats[i], data.stats2[i], 0, GenerateMaxOverclock(data.type[i], data.index[i])));
                }
            }
            file.Close();
        }
    }

    /// <summary>
    /// When the oth file exists, otherData is replaced by the deserialized object. Otherwise the
    /// existing object is reset in place.
    /// </summary>
    public void LoadOtherData()
    {
        string filename = currentSaveName + "oth";
        if (File.Exists(Application.persistentDataPath + "/" + filename + ".dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/" + filename + ".dat", FileMode.Open);
            otherData = (OtherData)bf.Deserialize(file);
            file.Close();
        }
        else
        {
            otherData.Reset();
        }
    }

    /// <summary>
    /// Rebuilds a saved item by cloning the catalog template at allItems[type][id - 1] with
    /// Instantiate. It then restores the purchase data, the enhanced flag and integrity, and, for
    /// GPUs, RAMs and CPUs, the per-item clock or frequency, power and maximum. A type of -1 yields
    /// a bare Item with type -1, the empty-slot placeholder. An integrity of 0 is treated as unset
    /// and replaced by the template's value.
    /// </summary>
    private Item ReturnItemFromIndex(int type, int id, double boughtPrice, int buyDate, bool enhanced, double stats1, int stats2, int integrity, double maxstat)
    {
        Item temp = new Item();

        if (type != -1)
        {
            temp = Instantiate(allItems[type][id - 1]);
            temp.boughtPrice = boughtPrice;
            temp.buyDate = buyDate;
            temp.Enhanced = enhanced;
            temp.integrity = integrity;

            switch (type)
            {
                case (int)ItemType.gpu:
                    GPU tempGPU = (GPU)temp;
                    // stats1 arrives as a double. GPU clock and RAM frequency are truncated to
                    // int, while the CPU clock keeps its fraction.
                    tempGPU.ClockSpeed = (int)stats1;
                    tempGPU.power = stats2;
                    tempGPU.MaxClockSpeed = (int)maxstat;
                    temp = tempGPU;
                    break;
                case (int)ItemType.ram:
                    RAM tempRAM = (RAM)temp;
                    tempRAM.Frequency = (int)stats1;
                    tempRAM.power = stats2;
                    tempRAM.MaxFrequency = (int)maxstat;
                    temp = tempRAM;
                    break;
                case (int)ItemType.cpu:
                    CPU tempCPU = (CPU)temp;
                    tempCPU.ClockSpeed = stats1;
                    tempCPU.power = stats2;
                    tempCPU.MaxClockSpeed = maxstat;
                    temp = tempCPU;
                    break;
            }
        }
        else
        {
            temp.type = type;
        }
        if (temp.integrity == 0)
        {
            if (type >= 0 && id >= 0)
            {
                temp.integrity = allItems[type][id - 1].integrity;
            }
        }

        return temp;
    }

    /// <summary>
    /// Clones the template in the same way as ReturnItemFromIndex but restores only the bought
    /// price and the buy date.
    /// </summary>
    private Item ReturnItemFromIndex2(int type, int id, double boughtPrice, int buyDate)
    {
        Item temp = new Item();

        if (type != -1)
        {
            temp = Instantiate(allItems[type][id - 1]);
            temp.boughtPrice = boughtPrice;
            temp.buyDate = buyDate;
        }
        else
        {
            temp.type = type;
        }

        return temp;
    }

    /// <summary>
    /// Writes every item list, Bitcoins, RepXP, money, the slots and otherData for currentSaveName.
    /// Events, opponents and PlayerPrefs keys are saved by their own methods.
    /// </summary>
    public void SaveAll()
    {
        Debug.Log(currentSaveName);
        SaveItemsInBoxes();
        SaveShippment();
        SaveItemStock();
        SaveItemInventory();
        SaveBitcoins();
        SaveReputation();
        SaveMoney();
        SaveItemSlots();
        SaveOtherData();
    }

    public void SaveItemsInBoxes()
    {
        SaveItem(currentSaveName + "IBX", ItemsInBoxes);
        // Most Save methods for this save also stamp DATE with the current real time in yyyy/MM/dd
        // HH:mm:ss form. SaveReputation and the event, opponent and release saves do not.
        PlayerPrefs.SetString(currentSaveName + "DATE", System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
    }

    public void SaveShippment()
    {
        SaveItem2(currentSaveName + "ISH", ItemsInShippment);
        PlayerPrefs.SetString(currentSaveName + "DATE", System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
    }

    /// <summary>
    /// Writes one file per stock list, named IST plus the category number, which matches what
    /// LoadShopStock reads back.
    /// </summary>
    public void SaveItemStock()
    {
        for (int i = 0; i < ItemsInStock.Count; i++)
        {
            SaveItem(currentSaveName + "IST" + i, ItemsInStock[i]);
        }
        PlayerPrefs.SetString(currentSaveName + "DATE", System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
    }

    public void SaveItemInventory()
    {
        for (int i = 0; i < ItemsInInventory.Count; i++)
        {
            SaveItem(currentSaveName + "III" + i, ItemsInInventory[i]);
        }
        PlayerPrefs.SetString(currentSaveName + "DATE", System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
    }

    public void SaveBitcoins()
    {
        SaveInt(currentSaveName + "BT", Bitcoins);
        PlayerPrefs.SetString(currentSaveName + "DATE", System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
    }

    public void SaveReputation()
    {
        SaveInt(currentSaveName + "REP", RepXP);
    }

    public void SaveMoney()
    {
        SaveFloat(currentSaveName + "CSH", money);
        PlayerPrefs.SetString(currentSaveName + "DATE", System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
    }

    /// <summary>
    /// Before saving, every null slot is filled with a placeholder of type -1, so each position has
    /// an item to write. The placeholders stay in ItemsInSlots afterwards. PartInSlotNotNull treats
    /// them as empty, and LoadItemsInSlots turns them back into null.
    /// </summary>
    public void SaveItemSlots()
    {
        // The same temp object is placed in every empty position, so all of them share one
        // instance.
        Item temp = new Item();
        temp.type = -1;
        for (int i = 0; i < ItemsInSlots.Count; i++)
        {
            for (int j = 0; j < ItemsInSlots[i].Count; j++)
            {
                if (ItemsInSlots[i][j] == null)
                {
                    ItemsInSlots[i][j] = temp;
                }
            }
        }
        for (int i = 0; i < ItemsInSlots.Count; i++)
        {
            SaveItem(currentSaveName + i + "IISL", ItemsInSlots[i]);
        }
        PlayerPrefs.SetString(currentSaveName + "DATE", System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
    }

    public void BckpSaveItemsInBoxes()
    {
        SaveItem(currentSaveName + "(BCKP)IBX", ItemsInBoxes);
    }

    /// <summary>
    /// Stores the game date as three PlayerPrefs ints under the save prefix, which BckpLoadInfo
    /// reads back.
    /// </summary>
    public void BckpSaveInfo()
    {
        PlayerPrefs.SetFloat("BckpCSH", PlayerPrefs.GetFloat("money"));
        PlayerPrefs.SetInt(currentSaveName + "BckpYear", otherData.year);
        PlayerPrefs.SetInt(currentSaveName + "BckpMonth", otherData.month);
        PlayerPrefs.SetInt(currentSaveName + "BckpDay", otherData.day);
    }

    public void BckpSaveShippment()
    {
        SaveItem2(currentSaveName + "(BCKP)ISH", ItemsInShippment);
    }

    public void BckpSaveItemStock()
    {
        for (int i = 0; i < ItemsInStock.Count; i++)
        {
            SaveItem(currentSaveName + "(BCKP)IST" + i, ItemsInStock[i]);
        }
    }

    public void BckpSaveItemInventory()
    {
        for (int i = 0; i < ItemsInInventory.Count; i++)
        {
            SaveItem(currentSaveName + "(BCKP)III" + i, ItemsInInventory[i]);
        }
    }

    public void BckpSaveItemSlots()
    {
        Item temp = new Item();
        temp.type = -1;
        for (int i = 0; i < ItemsInSlots.Count; i++)
        {
            for (int j = 0; j < ItemsInSlots[i].Count; j++)
            {
                if (ItemsInSlots[i][j] == null)
                {
                    ItemsInSlots[i][j] = temp;
                }
            }
        }
        for (int i = 0; i < ItemsInSlots.Count; i++)
        {
            SaveItem(currentSaveName + i + "(BCKP)IISL", ItemsInSlots[i]);
        }
    }

    /// <summary>
    /// Serializes the boxed int with BinaryFormatter to persistentDataPath/filename.dat.
    /// FileMode.OpenOrCreate writes from the start of an existing file rather than replacing it.
    /// SaveFloat and SaveIntList follow the same pattern.
    /// </summary>
    public void SaveInt(string filename, int numberToSave)
    {
        FileStream file = new FileStream(Application.persistentDataPath + "/" + filename + ".dat", FileMode.OpenOrCreate);
        BinaryFormatter bf = new BinaryFormatter();
        bf.Serialize(file, numberToSave);
        file.Close();
    }

    public void SaveFloat(string filename, float numberToSave)
    {
        FileStream file = new FileStream(Application.persistentDataPath + "/" + filename + ".dat", FileMode.OpenOrCreate);
        BinaryFormatter bf = new BinaryFormatter();
        bf.Serialize(file, numberToSave);
        file.Close();
    }

    public void SaveIntList(string filename, List<int> list)
    {
        FileStream file = new FileStream(Application.persistentDataPath + "/" + filename + ".dat", FileMode.OpenOrCreate);
        BinaryFormatter bf = new BinaryFormatter();
        bf.Serialize(file, list);
        file.Close();
    }

    /// <summary>
    /// Converts the list to the ItemData form that Load and LoadAndAsign read. SaveItem2 writes the
    /// ItemData2 form instead, and a file of one form fails the cast in the other form's loader.
    /// </summary>
    public void SaveItem(string filename, List<Item> ItemList)
    {
        FileStream file = new FileStream(Application.persistentDataPath + "/" + filename + ".dat", FileMode.OpenOrCreate);
        BinaryFormatter bf = new BinaryFormatter();
        ItemData data = new ItemData(ItemList);
        bf.Serialize(file, data);
        file.Close();
    }

    public void SaveItem2(string filename, List<Item> ItemList)
    {
        FileStream file = new FileStream(Application.persistentDataPath + "/" + filename + ".dat", FileMode.OpenOrCreate);
        BinaryFormatter bf = new BinaryFormatter();
        ItemData2 data = new ItemData2(ItemList);
        bf.Serialize(file, data);
        file.Close();
    }

    public void SaveOtherData()
    {
        // The oth file holds the entire otherData object, so LoadOtherData gets back every field
        // at once.
        string filename = currentSaveName + "oth";
        FileStream file = new FileStream(Application.persistentDataPath + "/" + filename + ".dat", FileMode.OpenOrCreate);
        BinaryFormatter bf = new BinaryFormatter();
        bf.Serialize(file, otherData);
        file.Close();
        PlayerPrefs.SetString(currentSaveName + "DATE", System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss"));
    }

    /// <summary>
    /// Clones each event template and adds it under its spawn_dict. Add throws ArgumentException on
    /// a duplicate key, so template keys must be unique and the dictionary must not already hold
    /// them. Afterwards the key list is rebuilt in template order.
    /// </summary>
    public void GetAllEvents()
    {
        for (int i = 0; i < allEventsTemp.Length; i++)
        {
            EventInfo newEvent = Instantiate<EventInfo>(allEventsTemp[i]);
            instance.allEvents.Add(newEvent.spawn_dict, newEvent);
        }

        GetAllEventsStrings();
    }

    /// <summary>
    /// Disk form of one event. Every event stores its type and dictionary key, but only benchmarks
    /// also store spawn settings and score data, so for other events those fields stay at zero or
    /// null.
    /// </summary>
    [System.Serializable]
    public class SerializableEvent
    {
        public EventInfo.EVENT_TYPE type;

        public string dictionaryName;

        public int spawn_date;
        public int spawn_repeatIn;
        public int spawn_onSpecificWeekDay;
        public bool spawn_notConstant;
        public float highscore;
        public int highscorePlace;
        public int participationCost;
        public int budgetLimit;
        public int tdpLimit;
        public int[] cashRewards;
        public int difficulty;
        public float levelUpMin;
        public float levelDownMin;
        public int[] placeHistory;

        public SerializableEvent(EventInfo transferEvent, string dict)
        {
            type = transferEvent.type;

            dictionaryName = dict;

            if (transferEvent.isThisBenchmark)
            {
                spawn_date = transferEvent.spawn_date;
                spawn_repeatIn = transferEvent.spawn_repeatIn;
                spawn_onSpecificWeekDay = transferEvent.spawn_onSpecificWeekDay;
                // spawn_notConstant carries spawn_Constant unchanged. The loaders copy it back
                // into spawn_Constant, so the value round-trips exactly as it was.
                spawn_notConstant = transferEvent.spawn_Constant;
            }

            if (transferEvent.isThisBenchmark)
            {
                BenchmarkInfo _transferEvent = (BenchmarkInfo)transferEvent;

                highscore = _transferEvent.highscore;
                highscorePlace = _transferEvent.highscorePlace;
                participationCost = _transferEvent.participationCost;
                budgetLimit = _transferEvent.budgetLimit;
                tdpLimit = _transferEvent.tdpLimit;
                // cashRewards is written to disk, but DeserializeEventInfoSpawnOverride does not
                // read it back. A loaded benchmark therefore keeps the rewards of its freshly
                // cloned template.
                cashRewards = _transferEvent.cashRewards;
                difficulty = _transferEvent.difficulty;
                levelUpMin = _transferEvent.levelUpMin;
                levelDownMin = _transferEvent.levelDownMin;
                placeHistory = _transferEvent.placeHistory;
            }
        }
    }

    /// <summary>
    /// Builds a throwaway EventInfo from a saved record, and LoadAllEvents uses only its spawn_dict
    /// to find the live event to overlay. Records whose type number is 9 or less copy the spawn
    /// fields and leave type at its default. Records with higher numbers copy only the type.
    /// </summary>
    private EventInfo DeserializeEventInfo(SerializableEvent transferEvent)
    {
        EventInfo _transferEvent = new EventInfo();
        EventInfo.EVENT_TYPE savedType = transferEvent.type;

        if ((int)savedType <= 9)
        {
            _transferEvent.spawn_date = transferEvent.spawn_date;
            _transferEvent.spawn_repeatIn = transferEvent.spawn_repeatIn;
            _transferEvent.spawn_onSpecificWeekDay = transferEvent.spawn_onSpecificWeekDay;
            _transferEvent.spawn_Constant = transferEvent.spawn_notConstant;
        }
        else
        {
            _transferEvent.type = savedType;
        }

        _transferEvent.spawn_dict = transferEvent.dictionaryName;

        return _transferEvent;
    }

    /// <summary>
    /// Writes the saved values into the existing live event and returns that same object.
    /// Benchmarks get their spawn settings and score data back, while other events get only their
    /// saved type. Whether an event counts as a benchmark is decided by the live object, not by the
    /// saved record.
    /// </summary>
    private EventInfo DeserializeEventInfoSpawnOverride(SerializableEvent transferEvent, EventInfo originalEvent)
    {
        EventInfo.EVENT_TYPE savedType = transferEvent.type;

        if (originalEvent.isThisBenchmark)
        {
            originalEvent.spawn_date = transferEvent.spawn_date;
            originalEvent.spawn_repeatIn = transferEvent.spawn_repeatIn;
            originalEvent.spawn_onSpecificWeekDay = transferEvent.spawn_onSpecificWeekDay;
            originalEvent.spawn_Constant = transferEvent.spawn_notConstant;

            BenchmarkInfo thisBench = (BenchmarkInfo)originalEvent;
            thisBench.highscore = transferEvent.highscore;
            thisBench.highscorePlace = transferEvent.highscorePlace;
            thisBench.participationCost = transferEvent.participationCost;
            thisBench.budgetLimit = transferEvent.budgetLimit;
            thisBench.tdpLimit = transferEvent.tdpLimit;
            thisBench.difficulty = transferEvent.difficulty;
            thisBench.levelUpMin = transferEvent.levelUpMin;
            thisBench.levelDownMin = transferEvent.levelDownMin;
            thisBench.placeHistory = transferEvent.placeHistory;
        }
        else
        {
            originalEvent.type = savedType;
        }
        originalEvent.spawn_dict = transferEvent.dictionaryName;

        return originalEvent;
    }

    /// <summary>
    /// Writes allEvents as an array of SerializableEvent in allEventsStrings order. The array
    /// length is allEvents.Count and entry i is looked up with allEventsStrings[i], so the key list
    /// must hold every dictionary key.
    /// </summary>
    public void SaveAllEvents()
    {
        string filename = currentSaveName + "AE";
        FileStream file = new FileStream(Application.persistentDataPath + "/" + filename + ".dat", FileMode.OpenOrCreate);
        BinaryFormatter bf = new BinaryFormatter();
        SerializableEvent[] transferEvents;

        transferEvents = new SerializableEvent[allEvents.Count];

        for (int i = 0; i < allEvents.Count; i++)
        {
            transferEvents[i] = new SerializableEvent(allEvents[allEventsStrings[i]], allEventsStrings[i]);
        }

        bf.Serialize(file, transferEvents);
        file.Close();
    }

    /// <summary>
    /// Overlays saved event data onto the events that GetAllEvents has just created. A saved record
    /// whose key is not in allEvents throws KeyNotFoundException. Live events with no saved record
    /// keep their template values.
    /// </summary>
    public void LoadAllEvents()
    {
        string filename = currentSaveName + "AE";
        if (File.Exists(Application.persistentDataPath + "/" + filename + ".dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/" + filename + ".dat", FileMode.Open);
            SerializableEvent[] transferEvents = (SerializableEvent[])bf.Deserialize(file);

            for (int i = 0; i < transferEvents.Length; i++)
            {
                EventInfo newEventInfo = DeserializeEventInfo(transferEvents[i]);
                allEvents[newEventInfo.spawn_dict] = DeserializeEventInfoSpawnOverride(transferEvents[i], allEvents[newEventInfo.spawn_dict]);
            }
            file.Close();
        }
    }

    /// <summary>
    /// Disk form of a custom item release: the item's category and 1-based index, plus the release
    /// day, month and year as separate ints.
    /// </summary>
    [System.Serializable]
    public class SerializableItemReleaseDate
    {
        public int type;
        public int index;

        public int spawn_year;
        public int spawn_month;
        public int spawn_day;

        public SerializableItemReleaseDate(Event_ItemRelease item)
        {
            type = item.custom_type;
            this.index = item.custom_index;

            spawn_day = item.custom_day;
            spawn_month = item.custom_month;
            spawn_year = item.custom_year;
        }
    }

    /// <summary>
    /// Rebuilds an Event_ItemRelease and copies the item name from allItems[type][index - 1], so
    /// the saved type and index must still point at an existing catalog item.
    /// </summary>
    private Event_ItemRelease DeserializeItemReleaseDate(SerializableItemReleaseDate transferEvent)
    {
        Event_ItemRelease _transferEvent = new Event_ItemRelease();
        _transferEvent.custom_type = transferEvent.type;
        _transferEvent.custom_index = transferEvent.index;
        _transferEvent.type = EventInfo.EVENT_TYPE.E_ITEM_RELEASED;

        if (instance.allItems[transferEvent.type][transferEvent.index - 1].name != null)
        {
            _transferEvent.name = instance.allItems[transferEvent.type][transferEvent.index - 1].name;
        }

        _transferEvent.custom_day = transferEvent.spawn_day;
        _transferEvent.custom_month = transferEvent.spawn_month;
        _transferEvent.custom_year = transferEvent.spawn_year;

        return _transferEvent;
    }

    /// <summary>
    /// Overwrites the IRD file with the given list. ResetProgress passes an empty list to clear it.
    /// </summary>
    public void SaveAllItemReleaseInfo(List<Event_ItemRelease> items)
    {
        string filename = currentSaveName + "IRD";
        FileStream file = new FileStream(Application.persistentDataPath + "/" + filename + ".dat", FileMode.OpenOrCreate);
        BinaryFormatter bf = new BinaryFormatter();
        SerializableItemReleaseDate[] transferEvents;

        transferEvents = new SerializableItemReleaseDate[items.Count];

        for (int i = 0; i < items.Count; i++)
        {
            transferEvents[i] = new SerializableItemReleaseDate(items[i]);
        }

        bf.Serialize(file, transferEvents);
        file.Close();
    }

    /// <summary>
    /// Returns a new list, which is empty when no IRD file exists.
    /// </summary>
    public List<Event_ItemRelease> LoadAllItemReleaseInfo()
    {
        List<Event_ItemRelease> items = new List<Event_ItemRelease>();

        string filename = currentSaveName + "IRD";
        if (File.Exists(Application.persistentDataPath + "/" + filename + ".dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/" + filename + ".dat", FileMode.Open);
            SerializableItemReleaseDate[] transferEvents = (SerializableItemReleaseDate[])bf.Deserialize(file);

            for (int i = 0; i < transferEvents.Length; i++)
            {
                items.Add(DeserializeItemReleaseDate(transferEvents[i]));
            }
            file.Close();
        }

        return items;
    }

    /// <summary>
    /// Clones each opponent template into allOpponents under its spawn_dict. As with events, Add
    /// throws on duplicate keys, so the dictionary must be empty first.
    /// </summary>
    public void GetAllOpponents()
    {
        for (int i = 0; i < allOpponentsTemp.Length; i++)
        {
            Opponent newOpp = Instantiate<Opponent>(allOpponentsTemp[i]);
            instance.allOpponents.Add(newOpp.spawn_dict, newOpp);
        }
        GetAllOpponentStrings();
    }

    /// <summary>
    /// Only the key and the difficulty are kept on disk, so every other opponent value comes from
    /// its template after a load.
    /// </summary>
    [System.Serializable]
    public class SerializableOpponent
    {
        public string spawn_dict;
        public int difficulty;

        /// <summary>
        /// The key is read from the opponent itself, and the dict argument is not stored.
        /// </summary>
        public SerializableOpponent(Opponent transferOpp, string dict)
        {
            spawn_dict = transferOpp.spawn_dict;
            difficulty = transferOpp.difficulty;
        }
    }

    /// <summary>
    /// Builds a throwaway Opponent whose spawn_dict LoadAllOpponents uses to find the live clone.
    /// </summary>
    private Opponent DeserializeOpponent(SerializableOpponent transferOpp)
    {
        Opponent _newOpp = new Opponent();
        _newOpp.spawn_dict = transferOpp.spawn_dict;
        _newOpp.difficulty = transferOpp.difficulty;

        return _newOpp;
    }

    /// <summary>
    /// Writes the saved key and difficulty into the existing clone and returns that same object.
    /// </summary>
    private Opponent DeserializeOpponentOverride(SerializableOpponent transferEvent, Opponent originalOpponent)
    {
        originalOpponent.spawn_dict = transferEvent.spawn_dict;
        originalOpponent.difficulty = transferEvent.difficulty;

        return originalOpponent;
    }

    /// <summary>
    /// Sets the save's BonusData_BalancingVersion key to 1 if it is still 0. It then writes
    /// allOpponents in allOpponentsStrings order, so the key list must hold every dictionary key,
    /// as with events.
    /// </summary>
    public void SaveAllOpponents()
    {
        if (PlayerPrefs.GetInt(currentSaveName + "BonusData_BalancingVersion", 0) == 0)
        {
            PlayerPrefs.SetInt(currentSaveName + "BonusData_BalancingVersion", 1);
        }

        string filename = currentSaveName + "AO";
        FileStream file = new FileStream(Application.persistentDataPath + "/" + filename + ".dat", FileMode.OpenOrCreate);
        BinaryFormatter bf = new BinaryFormatter();
        SerializableOpponent[] transferOpp;

        transferOpp = new SerializableOpponent[allOpponents.Count];

        for (int i = 0; i < allOpponents.Count; i++)
        {
            transferOpp[i] = new SerializableOpponent(allOpponents[allOpponentsStrings[i]], allOpponentsStrings[i]);
        }

        bf.Serialize(file, transferOpp);
        file.Close();
    }

    /// <summary>
    /// Overlays the saved difficulty onto the freshly cloned opponents. Every saved key must exist
    /// in allOpponents, or the indexer throws KeyNotFoundException.
    /// </summary>
    public void LoadAllOpponents()
    {
        string filename = currentSaveName + "AO";
        if (File.Exists(Application.persistentDataPath + "/" + filename + ".dat"))
        {
            BinaryFormatter bf = new BinaryFormatter();
            FileStream file = File.Open(Application.persistentDataPath + "/" + filename + ".dat", FileMode.Open);
            SerializableOpponent[] transferOpp = (SerializableOpponent[])bf.Deserialize(file);

            for (int i = 0; i < transferOpp.Length; i++)
            {
                Opponent newOpponent = DeserializeOpponent(transferOpp[i]);
                allOpponents[newOpponent.spawn_dict] = DeserializeOpponentOverride(transferOpp[i], allOpponents[newOpponent.spawn_dict]);
            }
            file.Close();
        }
    }


    /// <summary>
    /// A lightweight reference to a catalog item as a type and index pair. ReturnItem(type, index)
    /// resolves the pair back to the catalog object.
    /// </summary>
    [System.Serializable]
    public class ItemInfo_Generalised
    {
        public int type;
        public int index;

        public ItemInfo_Generalised(Item item)
        {
            type = item.type;
            this.index = item.index;
        }

        public ItemInfo_Generalised(int _type, int _index)
        {
            type = _type;
            this.index = _index;
        }
    }
}
