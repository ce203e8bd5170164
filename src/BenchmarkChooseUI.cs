/*
 * Drives a Unity window where the player picks one of today's events and then one of their PCs to
 * enter it with. OpenWindow rebuilds the event list from the shared AllItems calendar for the
 * current month and day, spawns one EventIcon per event and shows the remembered event and PC
 * again. A two-value state field makes the confirm button either launch the event (state 1) or
 * return from PC picking (state 2). Showing a PC runs CheckIfPCWorks and keeps its verdict text in
 * PCStatus. Showing an event then runs CheckAllRequirements, which lays budget, cash, sponsor and
 * power checks over that verdict. Launching writes the event and the PC's parts into AllItems and
 * loads another scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.Advertisements;

public class BenchmarkChooseUI : MonoBehaviour
{
    public GameObject Window;

    public Transform BenchmarksContent;
    /// <summary>
    /// Grid whose DisplayedItems list holds the spawned event icons; SpawnBenchmarkSelection
    /// empties and refills it on each open.
    /// </summary>
    public ScrollViewGrid ScrollScript;

    public GameObject BenchmarkSlotPref;

    public Text Title;
    public Text Title2;
    public Text Description;

    public Text PCTitle;
    public Text PCFitsText;

    /// <summary>
    /// Event info rows by index: 0 score, 1 type, 2 difficulty, 3 participants, 4 participation
    /// cost, 5 budget limit, 6 power limit, 7 sponsor. Rows 4, 5 and 7 get their status colour on
    /// child 2, row 6 on child 3.
    /// </summary>
    public GameObject[] Info_Benchmark_GameObjects;
    /// <summary>
    /// PC info rows by index: 0 build score, 1 budget, 2 power. Rows 1 and 2 take their value on
    /// child 1 and a green or red indicator on child 3.
    /// </summary>
    public GameObject[] Info_PC_GameObjects;
    /// <summary>
    /// Nine reward slots, three per place: place c (0 to 2) uses 3c for cash, 3c+1 for the second
    /// currency and 3c+2 for the item sprite.
    /// </summary>
    public GameObject[] Info_Benchmark_Rewards;

    public GameObject Parameters_Benchmark;
    public GameObject Parameters_PC;

    /// <summary>
    /// Filled with fresh Instantiate clones of today's benchmark events each time the window opens;
    /// index i matches icon i in ScrollScript.DisplayedItems.
    /// </summary>
    public List<BenchmarkInfo> Benchmarks;
    /// <summary>
    /// Event whose details are shown and which GoToBenchmark launches; DisplayPCInfo and
    /// CheckAllRequirements read its limits, so it must be set before either runs.
    /// </summary>
    BenchmarkInfo SelectedBench;

    public Color Green;
    public Color Red;

    /// <summary>
    /// Indexed by the event's highscorePlace for places 0 to 3; any higher place falls back to
    /// index 0.
    /// </summary>
    public Sprite[] Images_Score;
    /// <summary>
    /// Indexed by the event's programType enum cast to int, so its order must follow that enum.
    /// </summary>
    public Sprite[] Images_Type;

    public GameObject BenchmarkChooseGOGroup;
    public Button Button_GoToBenchmark;
    /// <summary>
    /// This overlay and Button_ChoosePCLocked are always switched on or off together by the lock
    /// check in DisplayBenchmarkInfo.
    /// </summary>
    public GameObject Button_GoToBenchmarkLocked;
    public GameObject Button_ChoosePCLocked;

    //State Machine (1 = Choose Event, 2 = Choose PC)
    int chooseState = 1;

    //Choose PC
    int selectedPC = -1;
    /// <summary>
    /// Verdict text from the last DisplayPCInfo call. CheckAllRequirements puts it back into
    /// PCFitsText when every event rule passes, so that call's own messages do not linger.
    /// </summary>
    string PCStatus;
    /// <summary>
    /// Rebuilt by each CheckIfPCWorks call with at most one "GPU", "RAM" and "CPU" entry;
    /// DisplayPCInfo reads it right after to build the overheating message.
    /// </summary>
    List<string> tempTooHigh;


    public GameObject ChoosePCWindow;
    /// <summary>
    /// One view per saved PC, addressed by the same index as AllItems.instance.ItemsInSlots, so it
    /// needs at least as many entries as there are PCs.
    /// </summary>
    public RepresentOnePC[] RepresentablePCs;
    public ScrollViewGrid PCChooseView;
    public GameObject PCChooseGOGroup;
    public GameObject ChoosePCButton;
    public GameObject ChoosePCText;

    public RepresentOnePC RepresentSelectedPC;
    public GameObject PCWarningWindow;
    public GameObject PCWarningPrefab;
    /// <summary>
    /// Warning icons by index: 0 GPU, 1 RAM, 2 MOBO, 3 DATA, 4 PSU, 5 CPU, 7 Cooler, 8 Paste; index
    /// 6 is not used here.
    /// </summary>
    public Sprite[] PCWarningSprites;

    /// <summary>
    /// Activates the window, then rebuilds the events and their icons before showing anything, so
    /// the icons always match today's calendar entries.
    /// </summary>
    public void OpenWindow()
    {
        gameObject.SetActive(true);

        Refresh_Benchmarks();

        SpawnBenchmarkSelection();

        // The PC is shown first because it sets PCStatus and PCFitsText, which the event display's
        // requirement check then reads. The event display also overwrites the titles this call
        // sets to the PC name.
        if(chooseState == 1)
        {
            if(selectedPC != -1)
            {
                DisplayPCInfo(selectedPC);
            }
        }
        // In state 1 this shows the remembered event with the selected PC's requirement check; in
        // state 2 it shows the PC panel instead.
        if (SelectedBench != null)
        {
            DisplayInfo(SelectedBench, selectedPC);
            
        }
    }

    void Refresh_Benchmarks()
    {
        // Rebuilt on every open. SelectedBench still points at a copy from an earlier open until
        // the events carousel displays one of these.
        Benchmarks.Clear();
        // Walks every calendar entry for the current month and day, keeping only those flagged as
        // benchmarks; each is cast to BenchmarkInfo and cloned with Instantiate, so the list holds
        // new objects rather than the calendar's own.
        for (int i = 0; i < AllItems.instance.Calendar[AllItems.instance.otherData.month][AllItems.instance.otherData.day].Count; i++)
        {
            if (AllItems.instance.Calendar[AllItems.instance.otherData.month][AllItems.instance.otherData.day][i].isThisBenchmark)
            {
                Benchmarks.Add(Instantiate((BenchmarkInfo)AllItems.instance.Calendar[AllItems.instance.otherData.month][AllItems.instance.otherData.day][i]));
            }
        }
    }

    /// <summary>
    /// Rebuilds the icon grid from Benchmarks: every old icon is destroyed, exactly one new icon is
    /// made per event, then each icon is bound to its event and refreshed before the grid lays them
    /// out.
    /// </summary>
    public void SpawnBenchmarkSelection()
    {
        //Cleanup Old
        for (int i = ScrollScript.DisplayedItems.Count - 1; i >= 0; i--)
        {
            // Walks backwards so RemoveAt never shifts an entry the loop has not reached yet; the
            // list ends empty.
            Destroy(ScrollScript.DisplayedItems[i]);
            ScrollScript.DisplayedItems.RemoveAt(i);
        }
        //Add New
        while (Benchmarks.Count > ScrollScript.DisplayedItems.Count)
        {
            // The list was just emptied, so this runs Benchmarks.Count times; with 3 events it
            // makes 3 icons under BenchmarksContent.
            EventIcon icon = Instantiate(BenchmarkSlotPref, BenchmarksContent).GetComponent<EventIcon>();
            ScrollScript.DisplayedItems.Add(icon.gameObject);
        }
        //Set values

        for (int i = 0; i < Benchmarks.Count; i++)
        {
            // Icon i gets event i; the icon's Refresh draws from the Event value set just before
            // it.
            EventIcon icon = ScrollScript.DisplayedItems[i].GetComponent<EventIcon>();
            icon.Event = Benchmarks[i];
            icon.Refresh();
        }

        // Called only after the list is complete so the grid lays out every icon.
        ScrollScript.Spawn();
    }

    /// <summary>
    /// Fills the event panel from bench, remembers it as SelectedBench, refreshes its opponents and
    /// rewards, then runs the requirement check for the current PC. Later steps can override the
    /// check's text and the start button for betting events or a missing PC.
    /// </summary>
    public void DisplayBenchmarkInfo(BenchmarkInfo bench)
    {
        SelectedBench = bench;
        // Both titles get the same text; DisplayPCInfo sets them to the PC name instead.
        Title.text = bench.name + " #" + bench.nr;
        Title2.text = bench.name + " #" + bench.nr;
        Description.text = bench.description;


        //Score
        Info_Benchmark_GameObjects[0].transform.GetChild(0).GetComponent<Text>().text = bench.highscore.ToString();
        // Places 0 to 3 pick their own sprite; place 2 shows Images_Score[2], while place 7 falls
        // back to Images_Score[0].
        if (bench.highscorePlace < 4)
        {
            Info_Benchmark_GameObjects[0].GetComponent<Image>().sprite = Images_Score[bench.highscorePlace];
        }
        else
        {
            Info_Benchmark_GameObjects[0].GetComponent<Image>().sprite = Images_Score[0];
        }
        //type
        Info_Benchmark_GameObjects[1].transform.GetChild(0).GetComponent<Text>().text = bench.typeName;
        // The enum value becomes the sprite index, so a value past the array's end would throw
        // here.
        Info_Benchmark_GameObjects[1].GetComponent<Image>().sprite = Images_Type[(int)bench.programType];
        //difficulty
        Info_Benchmark_GameObjects[2].transform.GetChild(1).GetComponent<Text>().text = bench.difficulty.ToString();
        // Colour moves from Green to Red as difficulty goes 0 to 10; difficulty 5 gives the
        // halfway colour, and Color.Lerp clamps anything above 10 to Red.
        Info_Benchmark_GameObjects[2].transform.GetChild(0).GetComponent<Image>().color = Color.Lerp(Green, Red, bench.difficulty / 10.0f);
        //participants
        Info_Benchmark_GameObjects[3].transform.GetChild(0).GetComponent<Text>().text = (bench.Opponents.Count - 1).ToString();
        //Participation
        if (bench.participationCost > 0)
        {
            // A paid event shows the cost on child 0 and clears child 1; a cost of 0 or less
            // blanks child 0 and writes "free" on child 1.
            Info_Benchmark_GameObjects[4].transform.GetChild(0).GetComponent<Text>().text = bench.participationCost.ToString();
            Info_Benchmark_GameObjects[4].transform.GetChild(1).GetComponent<Text>().text = string.Empty;
        }
        else
        {
            Info_Benchmark_GameObjects[4].transform.GetChild(0).GetComponent<Text>().text = string.Empty;
            Info_Benchmark_GameObjects[4].transform.GetChild(1).GetComponent<Text>().text = "free";
        }
        //PC Budget
        if (bench.budgetLimit > 0 && bench.budgetLimit < 9999999)
        {
            // The budget row is visible only for a limit above 0 and below 9999999; outside that
            // range it is hidden.
            Info_Benchmark_GameObjects[5].SetActive(true);
            Info_Benchmark_GameObjects[5].transform.GetChild(0).GetComponent<Text>().text = bench.budgetLimit.ToString();
        }
        else
        {
            Info_Benchmark_GameObjects[5].SetActive(false);
        }       
        //PC TDP
        if (bench.tdpLimit > 0)
        {
            Info_Benchmark_GameObjects[6].SetActive(true);
            Info_Benchmark_GameObjects[6].transform.GetChild(1).GetComponent<Text>().text = bench.tdpLimit.ToString();
        }
        else
        {
            Info_Benchmark_GameObjects[6].SetActive(false);
        }      
        //Sponsor
        if (bench.sponsor == BenchmarkInfo.SPONSOR.NULL)
        {
            // No sponsor hides the row; otherwise the enum name is written as the sponsor label.
            Info_Benchmark_GameObjects[7].SetActive(false);
        }
        else
        {
            Info_Benchmark_GameObjects[7].SetActive(true);
            Info_Benchmark_GameObjects[7].transform.GetChild(0).GetComponent<Text>().text = bench.sponsor.ToString();
        } 
        //Opponents Ranking
        bench.RefreshOpponentDifficulty();
        //Rewards
        bench.RefreshItemRewards();
        // The reward arrays are read right after, so these refreshes must run first.
        bench.RefreshCashRewards();
        // c is the place (0, 1, 2); each place checks cash, the second currency and the item, and
        // turns off a slot whose value is zero or missing.
        int c = 0;
        if (bench.cashRewards.Length > 0 && bench.cashRewards[c] > 0)
        {
            Info_Benchmark_Rewards[0].SetActive(true);
            Info_Benchmark_Rewards[0].transform.GetChild(0).GetComponent<Text>().text = bench.cashRewards[c] + " $";
        }
        else
        {
            Info_Benchmark_Rewards[0].SetActive(false);
        }
        if (bench.btcRewards.Length > 0 && bench.btcRewards[c] > 0)
        {
            Info_Benchmark_Rewards[1].SetActive(true);
            Info_Benchmark_Rewards[1].transform.GetChild(0).GetComponent<Text>().text = bench.btcRewards[c] + " BTC";
        }
        else
        {
            Info_Benchmark_Rewards[1].SetActive(false);
        }
        // The item reward element's conversion to bool is the presence test; when it passes, its
        // sprite is shown in the place's third slot.
        if (bench.itemRewards.Length > 0 && bench.itemRewards[c])
        {
            Info_Benchmark_Rewards[2].SetActive(true);
            Info_Benchmark_Rewards[2].transform.GetChild(0).GetComponent<Image>().sprite = bench.itemRewards[c].sprite;
        }
        else
        {
            Info_Benchmark_Rewards[2].SetActive(false);
        }
        //reward 2
        c = 1;
        if (bench.cashRewards.Length > 0 && bench.cashRewards[c] > 0)
        {
            Info_Benchmark_Rewards[3].SetActive(true);
            Info_Benchmark_Rewards[3].transform.GetChild(0).GetComponent<Text>().text = bench.cashRewards[c] + " $";
        }
        else
        {
            Info_Benchmark_Rewards[3].SetActive(false);
        }
        if (bench.btcRewards.Length > 0 && bench.btcRewards[c] > 0)
        {
            Info_Benchmark_Rewards[4].SetActive(true);
            Info_Benchmark_Rewards[4].transform.GetChild(0).GetComponent<Text>().text = bench.btcRewards[c] + " BTC";
        }
        else
        {
            Info_Benchmark_Rewards[4].SetActive(false);
        }
        if (bench.itemRewards.Length > 0 && bench.itemRewards[c])
        {
            Info_Benchmark_Rewards[5].SetActive(true);
            Info_Benchmark_Rewards[5].transform.GetChild(0).GetComponent<Image>().sprite = bench.itemRewards[c].sprite;
        }
        else
        {
            Info_Benchmark_Rewards[5].SetActive(false);
        }
        //reward 3
        c = 2;
        if (bench.cashRewards.Length > 0 && bench.cashRewards[c] > 0)
        {
            Info_Benchmark_Rewards[6].SetActive(true);
            Info_Benchmark_Rewards[6].transform.GetChild(0).GetComponent<Text>().text = bench.cashRewards[c] + " $";
        }
        else
        {
            Info_Benchmark_Rewards[6].SetActive(false);
        }
        if (bench.btcRewards.Length > 0 && bench.btcRewards[c] > 0)
        {
            Info_Benchmark_Rewards[7].SetActive(true);
            Info_Benchmark_Rewards[7].transform.GetChild(0).GetComponent<Text>().text = bench.btcRewards[c] + " BTC";
        }
        else
        {
            Info_Benchmark_Rewards[7].SetActive(false);
        }
        if (bench.itemRewards.Length > 0 && bench.itemRewards[c])
        {
            Info_Benchmark_Rewards[8].SetActive(true);
            Info_Benchmark_Rewards[8].transform.GetChild(0).GetComponent<Image>().sprite = bench.itemRewards[c].sprite;
        }
        else
        {
            Info_Benchmark_Rewards[8].SetActive(false);
        }

        // Runs with whatever PC index is current; with -1 it disables the start button, and the
        // next line swaps in a different prompt.
        CheckAllRequirements(selectedPC);
        if (selectedPC == -1)
        {
            // Replaces the "Pick a PC first" text that CheckAllRequirements set for index -1,
            // keeping its disabled button.
            PCFitsText.text = "choose pc first";
            PCFitsText.color = Red;
        }

        //If event doesn't need PC (Place Bets)
        if(bench.type == EventInfo.EVENT_TYPE.B_BETTING || bench.type == EventInfo.EVENT_TYPE.B_GUESS)
        {
            // Runs after the requirement check on purpose: betting and guessing events always end
            // green with the start button enabled, whatever the PC checks said.
            PCFitsText.text = "you don't need a PC for this event";
            PCFitsText.color = Green;
            Button_GoToBenchmark.interactable = true;
        }

        // Both lock overlays appear only when the event has Adv_Lock set and the global Lock flag
        // is on.
        if(bench.Adv_Lock && AllItems.instance.Lock)
        {
            Button_GoToBenchmarkLocked.SetActive(true);
            Button_ChoosePCLocked.SetActive(true);
        }
        else
        {
            Button_GoToBenchmarkLocked.SetActive(false);
            Button_ChoosePCLocked.SetActive(false);
        }
    }
    /// <summary>
    /// Makes PCID the selected PC and fills the PC panel: titles, build score, budget and power
    /// rated against SelectedBench, a 3D view of the parts, and a verdict from CheckIfPCWorks, with
    /// missing-part icons when parts are absent. The verdict text is kept in PCStatus for
    /// CheckAllRequirements.
    /// </summary>
    public void DisplayPCInfo(int PCID)
    {
        selectedPC = PCID;

        Title.text = AllItems.instance.otherData.PCName[PCID];
        Title2.text = AllItems.instance.otherData.PCName[PCID];
        PCTitle.text = "Selected PC: "+AllItems.instance.otherData.PCName[PCID];
        // Codes: 1 works, 0 parts missing, 2 not enough power, 3 overheating; this call also
        // rebuilds tempTooHigh.
        int worksButNotSlow = CheckIfPCWorks(PCID);
        //build score
        Info_PC_GameObjects[0].transform.GetChild(0).GetComponent<Text>().text = AllItems.instance.otherData.build_stat_highscore[PCID].ToString();
        //budget
        if(AllItems.instance.otherData.buildBudget[PCID] <= SelectedBench.budgetLimit || SelectedBench.budgetLimit == 0)
        {
            // Green when the build cost is within the event limit or the limit is 0; a build of
            // 1200 against a limit of 1000 turns red.
            Info_PC_GameObjects[1].transform.GetChild(1).GetComponent<Text>().text = AllItems.instance.otherData.buildBudget[PCID].ToString();
            Info_PC_GameObjects[1].transform.GetChild(3).GetComponent<Image>().color = Green;
        }
        else
        {
            Info_PC_GameObjects[1].transform.GetChild(1).GetComponent<Text>().text = AllItems.instance.otherData.buildBudget[PCID].ToString();
            Info_PC_GameObjects[1].transform.GetChild(3).GetComponent<Image>().color = Red;
        }
        //buildPower
        if(AllItems.instance.otherData.buildPower[PCID] <= SelectedBench.tdpLimit || SelectedBench.tdpLimit == 0)
        {
            // Same rule for power: within the event's power limit or a limit of 0 gives green,
            // anything above it gives red.
            Info_PC_GameObjects[2].transform.GetChild(1).GetComponent<Text>().text = AllItems.instance.otherData.buildPower[PCID].ToString();
            Info_PC_GameObjects[2].transform.GetChild(3).GetComponent<Image>().color = Green;
        }
        else
        {
            Info_PC_GameObjects[2].transform.GetChild(1).GetComponent<Text>().text = AllItems.instance.otherData.buildPower[PCID].ToString();
            Info_PC_GameObjects[2].transform.GetChild(3).GetComponent<Image>().color = Red;
        }

        RepresentSelectedPC.gameObject.SetActive(true);

        //show parts
        RepresentSelectedPC.ResetPC(PCID);
        RepresentSelectedPC.BuildPC(AllItems.instance.ItemsInSlots[PCID].ToArray());

        //Clean Up
        for (int i = PCWarningWindow.transform.childCount - 1; i >= 0; i--)
        {
            // Walks children backwards and destroys them all, so warnings from a previously shown
            // PC do not stack up.
            Destroy(PCWarningWindow.transform.GetChild(i).gameObject);
        }

        // Codes 2 and 3 take priority over 0 in CheckIfPCWorks, so warning icons appear only when
        // no power or heat problem was found.
        if (worksButNotSlow == 1)
        {
            PCFitsText.text = "PC works";
            PCFitsText.color = Green;
        }
        else if(worksButNotSlow == 0)
        {
            // Adds one icon per missing group; the RAM and DATA groups warn only when all six of
            // their slots are empty.
            PCFitsText.text = "Your PC doesn't have all the parts";
            PCFitsText.color = Red;
            //Generate Missing Parts
            //Check for GPU
            if (!AllItems.instance.PartInSlotNotNull(PCID, 0))
            {
                //GPU 0
                bool dedicatedGPU = true;
                // No GPU in slot 0 still counts as fine when the CPU in slot 5 has integrated
                // graphics; with no CPU the GPU warning is shown.
                if (AllItems.instance.PartInSlotNotNull(PCID, 5))
                {
                    if(((CPU)AllItems.instance.ItemsInSlots[PCID][5]).integratedGraphics)
                    {
                        dedicatedGPU = false;
                    }
                }
                if(dedicatedGPU)
                {
                    GameObject warning = Instantiate(PCWarningPrefab, PCWarningWindow.transform);
                    warning.transform.GetChild(0).GetComponent<Image>().sprite = PCWarningSprites[0];
                    warning.transform.GetChild(1).GetComponent<Text>().text = "GPU";
                }
                
            }
            //Check for RAM
            if (!AllItems.instance.PartInSlotNotNull(PCID, 1) && !AllItems.instance.PartInSlotNotNull(PCID, 7) && !AllItems.instance.PartInSlotNotNull(PCID, 8) && !AllItems.instance.PartInSlotNotNull(PCID, 9) && !AllItems.instance.PartInSlotNotNull(PCID, 10) && !AllItems.instance.PartInSlotNotNull(PCID, 11))
            {
                //RAM 1
                GameObject warning = Instantiate(PCWarningPrefab, PCWarningWindow.transform);
                // Reached only when RAM slots 1 and 7 to 11 are all empty.
                warning.transform.GetChild(0).GetComponent<Image>().sprite = PCWarningSprites[1];
                warning.transform.GetChild(1).GetComponent<Text>().text = "RAM";
            }
            //Check for MOBO
            if (!AllItems.instance.PartInSlotNotNull(PCID, 2))
            {
                //MOBO 2
                GameObject warning = Instantiate(PCWarningPrefab, PCWarningWindow.transform);
                warning.transform.GetChild(0).GetComponent<Image>().sprite = PCWarningSprites[2];
                warning.transform.GetChild(1).GetComponent<Text>().text = "MOBO";
            }
            //Check for Data
            if (!AllItems.instance.PartInSlotNotNull(PCID, 3) && !AllItems.instance.PartInSlotNotNull(PCID, 13) && !AllItems.instance.PartInSlotNotNull(PCID, 14) && !AllItems.instance.PartInSlotNotNull(PCID, 15) && !AllItems.instance.PartInSlotNotNull(PCID, 16) && !AllItems.instance.PartInSlotNotNull(PCID, 17))
            {
                //DATA 3
                GameObject warning = Instantiate(PCWarningPrefab, PCWarningWindow.transform);
                // Reached only when storage slots 3 and 13 to 17 are all empty.
                warning.transform.GetChild(0).GetComponent<Image>().sprite = PCWarningSprites[3];
                warning.transform.GetChild(1).GetComponent<Text>().text = "DATA";
            }
            //Check for PSU
            if (!AllItems.instance.PartInSlotNotNull(PCID, 4))
            {
                GameObject warning = Instantiate(PCWarningPrefab, PCWarningWindow.transform);
                warning.transform.GetChild(0).GetComponent<Image>().sprite = PCWarningSprites[4];
                warning.transform.GetChild(1).GetComponent<Text>().text = "PSU";
            }
            //Check for CPU
            if (!AllItems.instance.PartInSlotNotNull(PCID, 5))
            {
                GameObject warning = Instantiate(PCWarningPrefab, PCWarningWindow.transform);
                warning.transform.GetChild(0).GetComponent<Image>().sprite = PCWarningSprites[5];
                warning.transform.GetChild(1).GetComponent<Text>().text = "CPU";
            }
            //Check for Cooler
            if (!AllItems.instance.PartInSlotNotNull(PCID, 19))
            {
                // Cooler (slot 19) uses sprite 7 and paste (slot 24) uses sprite 8; these two
                // slots are checked here but not by CheckIfPCWorks.
                GameObject warning = Instantiate(PCWarningPrefab, PCWarningWindow.transform);
                warning.transform.GetChild(0).GetComponent<Image>().sprite = PCWarningSprites[7];
                warning.transform.GetChild(1).GetComponent<Text>().text = "Cooler";
            }
            //Check for Paste
            if (!AllItems.instance.PartInSlotNotNull(PCID, 24))
            {
                GameObject warning = Instantiate(PCWarningPrefab, PCWarningWindow.transform);
                warning.transform.GetChild(0).GetComponent<Image>().sprite = PCWarningSprites[8];
                warning.transform.GetChild(1).GetComponent<Text>().text = "Paste";
            }
        }
        else if(worksButNotSlow == 2)
        {
            // Code 2 means a PSU is fitted but the build draws more power than it delivers.
            PCFitsText.text = "You don't have enough power!!!";
            PCFitsText.color = Red;

        }
        else if(worksButNotSlow == 3)
        {
            // Part names are joined with no separator, so an overheating GPU and CPU give "Your PC
            // is overheating ( GPUCPU)".
            PCFitsText.text = "Your PC is overheating ( ";
            for(int i = 0; i < tempTooHigh.Count; i++)
            {
                PCFitsText.text += tempTooHigh[i];
            }
            PCFitsText.text += ")";
            PCFitsText.color = Red;

        }
        // Only an exact "PC works" here later lets CheckAllRequirements enable the start button.
        PCStatus = PCFitsText.text;
    }
    /// <summary>
    /// Entry point used by both carousels: it picks the event or the PC panel from chooseState and
    /// passes the matching argument on.
    /// </summary>
    public void DisplayInfo(BenchmarkInfo bench, int PCID)
    {
        // The events carousel passes today's event in either state, so a reopened window never
        // keeps an event from an earlier day. The PCs carousel passes none.
        if (bench != null)
        {
            SelectedBench = bench;
        }
        // State 1 redraws the event with bench; state 2 shows PC PCID. Any other state does
        // nothing.
        if(chooseState == 1)
        {
            DisplayBenchmarkInfo(bench);

        }
        else if (chooseState == 2)
        {
            DisplayPCInfo(PCID);

        }
    }
    /// <summary>
    /// Switches to state 2: hides the event grid, shows the PC picker with the old event options
    /// hidden, and builds every saved PC's view from its slot list.
    /// </summary>
    public void ChoosePCPressed()
    {
        chooseState = 2;

        ScrollScript.gameObject.SetActive(false);
        ChoosePCWindow.SetActive(true);
        PCChooseGOGroup.SetActive(true);
        ChoosePCText.SetActive(false);

        //hide old options
        BenchmarkChooseGOGroup.SetActive(false);
        Parameters_PC.SetActive(true);

        // Uses ItemsInSlots.Count as the loop bound, so RepresentablePCs must have at least that
        // many entries.
        for (int i = 0; i < AllItems.instance.ItemsInSlots.Count; i++)
        {
            RepresentablePCs[i].BuildPC(AllItems.instance.ItemsInSlots[i].ToArray());
        }
        PCChooseView.InvBar_DisplayItemInfo();

    }
    /// <summary>
    /// Confirm is shared by both states: in state 1 it launches the event, in state 2 it ends PC
    /// picking.
    /// </summary>
    public void ConfirmButtonPressed()
    {
        switch (chooseState)
        {
            case 1:
                GoToBenchmark();
                break;
            case 2:
                // Back in state 1, redrawing SelectedBench reruns the requirement check against
                // the PC that DisplayPCInfo picked while in state 2.
                ConfirmChoosingPC();
                DisplayBenchmarkInfo(SelectedBench);
                break;
        }
    }
    /// <summary>
    /// Hands the chosen event and PC to the shared AllItems instance, then loads another scene by
    /// build index.
    /// </summary>
    void GoToBenchmark()
    {
        AllItems.instance.benchmark = SelectedBench;

        if (selectedPC != -1)
        {
            // Stores an array built from the PC's slot list; with no PC picked (-1) PlayerPC stays
            // null.
            AllItems.instance.PlayerPC = AllItems.instance.ItemsInSlots[selectedPC].ToArray();

        }
        else
        {
            AllItems.instance.PlayerPC = null;
        }
        //betting events don't use a PC
        if(SelectedBench.type == EventInfo.EVENT_TYPE.B_GUESS || SelectedBench.type == EventInfo.EVENT_TYPE.B_BETTING)
        {
            // Betting and guessing events always leave PlayerPC null, even when a PC was picked.
            AllItems.instance.PlayerPC = null;
        }
        // The index is passed on even when it is -1 or the event is a betting one.
        AllItems.instance.selectedPC = selectedPC;

        //check for dummy opponent
        if(AllItems.instance.benchmark.type == EventInfo.EVENT_TYPE.B_BETTING || AllItems.instance.benchmark.type == EventInfo.EVENT_TYPE.B_GUESS)
        {
            // For betting events the first opponent entry is cleared on the selected event before
            // the scene loads.
            AllItems.instance.benchmark.Opponents[0] = null;
        }
        SceneManager.LoadScene(2);
    }

    public void CloseWindow()
    {
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Returns to state 1 and swaps the panels back; it does not redraw anything, so
    /// ConfirmButtonPressed calls DisplayBenchmarkInfo right after.
    /// </summary>
    void ConfirmChoosingPC()
    {
        chooseState = 1;

        ScrollScript.gameObject.SetActive(true);
        ChoosePCWindow.SetActive(false);
        PCChooseGOGroup.SetActive(false);
        BenchmarkChooseGOGroup.SetActive(true);
        Parameters_PC.SetActive(false);
    }

    //**********1 if PC works, 0 if parts are missing, 2 when not enough power, 3 when too hot**********
    public int CheckIfPCWorks(int PCID)
    {

        // Scans slots 0 to 27 in order. Slots 2, 4, 5 and 6 must all be filled, and at least one
        // RAM slot, one display source and one storage slot must be present, for 1; otherwise 0. A
        // power shortfall then turns the result to 2, and any overheating part to 3, which wins
        // over all others.
        int return_result = 0;

        //check if GPU, MOBO/CPU, DDR, DATA, OS, PSU ...... are there
        int Check_ram = 0;
        int Check_gpu = 0;
        int Check_storage = 0;
        // Starts at 1 and drops to 0 on the first empty core slot; it is later narrowed by the
        // RAM, GPU and storage flags.
        int Check_allTheOtherStuff = 1;

            // The first empty core slot breaks out of the loop early; the result is then 0 anyway,
            // so the unfinished RAM and GPU flags do not matter.
            for (int s = 0; s < 28; s++)
            {
            //Check Motherboard, PSU, CPU, Case
            if (s == 2 || s == 4 || s == 5 || s ==6)
            {
                // Slots 2, 4, 5 and 6 must each hold a part; the empty branch is the only one that
                // acts.
                if(AllItems.instance.PartInSlotNotNull(PCID,s))
                {
                }
                else
                {
                    Check_allTheOtherStuff = 0;
                    break;
                }
            }
            else
            {
                //Check RAM
                if (s == 1 || s == 7 || s == 8 || s == 9 || s == 10 || s == 11)
                {
                    // Any filled RAM slot (1, 7–11) sets Check_ram, so this flag records whether
                    // RAM is present. The continue skips the remaining group tests for that slot.
                    if (AllItems.instance.PartInSlotNotNull(PCID, s))
                    {
                        Check_ram = 1;
                        continue;
                    }
                }
                //Check GPU
                if (s == 0 || s == 25 || s == 26 || s == 27)
                {
                    // Any filled slot among 0, 25, 26 and 27 sets Check_gpu, so this flag
                    // records whether there is a display source.
                    if (AllItems.instance.PartInSlotNotNull(PCID, s))
                    {
                        Check_gpu = 1;
                        continue;
                    }
                }
                //Check IGPU
                if (s == 0 || s == 25 || s == 26 || s == 27)
                {
                    // An empty GPU slot still counts when the CPU in slot 5 has integrated
                    // graphics, so a PC with such a CPU and no card passes this group.
                    if (AllItems.instance.PartInSlotNotNull(PCID, 5) && ((CPU)AllItems.instance.ItemsInSlots[PCID][5]).integratedGraphics)
                    {
                        Check_gpu = 1;
                        continue;
                    }
                }
                //Check Storage (Data&OS)
                if (s == 3 || s == 13 || s == 14 || s == 15 || s == 16 || s == 17)
                {
                    // There is no continue here, but storage slots match no later test, so the
                    // loop simply moves on.
                    if (AllItems.instance.PartInSlotNotNull(PCID, s))
                    {
                        Check_storage = 1;
                    }
                }

            }
            
            }
        
        // The flags are combined in a chain: 1 survives only if every flag is 1. For example, core
        // slots filled, RAM in 7, integrated graphics and storage in 13 gives 1.
        if(Check_allTheOtherStuff == 1)
        {
            Check_allTheOtherStuff = Check_ram;
        }
        
        if(Check_allTheOtherStuff == 1)
        {
            Check_allTheOtherStuff = Check_gpu;
        }

        if (Check_allTheOtherStuff == 1)
        {
            Check_allTheOtherStuff = Check_storage;
        }

        return_result = Check_allTheOtherStuff;

        // Runs only when slot 4 holds a PSU: a build power of 650 against a PSU power of 550 gives
        // 2, overriding 0 or 1.
        if (AllItems.instance.PartInSlotNotNull(PCID, 4) && AllItems.instance.otherData.buildPower[PCID] > AllItems.instance.ItemsInSlots[PCID][4].power)
        {
            return_result = 2;
        }

        //Check if one is too hot
        tempTooHigh = new List<string>();
        // Second pass over all slots that compares each part's temp with its maxTemp; the Contains
        // checks keep each label to one entry.
        for (int s = 0; s < 28; s++)
        {
            if (s == 0 || s == 25 || s == 26 || s == 27)
            {
                // Filled slots 0 and 25 to 27 are cast to GPU here, so those slots must hold GPU
                // items for the cast to succeed.
                if (AllItems.instance.PartInSlotNotNull(PCID, s) && ((GPU)AllItems.instance.ItemsInSlots[PCID][s]).temp > ((GPU)AllItems.instance.ItemsInSlots[PCID][s]).maxTemp && !tempTooHigh.Contains("GPU"))
                {
                    tempTooHigh.Add("GPU");
                }
            }
            if (s == 1 || s == 7 || s == 8 || s == 9 || s == 10 || s == 11)
            {
                if (AllItems.instance.PartInSlotNotNull(PCID, s) && ((RAM)AllItems.instance.ItemsInSlots[PCID][s]).temp > ((RAM)AllItems.instance.ItemsInSlots[PCID][s]).maxTemp && !tempTooHigh.Contains("RAM"))
                {
                    tempTooHigh.Add("RAM");
                }
            }
            if (s == 5)
            {
                if (AllItems.instance.PartInSlotNotNull(PCID, s) && ((CPU)AllItems.instance.ItemsInSlots[PCID][s]).temp > ((CPU)AllItems.instance.ItemsInSlots[PCID][s]).maxTemp && !tempTooHigh.Contains("CPU"))
                {
                    tempTooHigh.Add("CPU");

                }
            }
        }
        // Overheating wins over every other code, including missing parts and low power.
        if(tempTooHigh.Count > 0)
        {
            return_result = 3;
        }

            return return_result;
    }

    /// <summary>
    /// Rates the selected PC against SelectedBench's budget, cash, sponsor and power rules,
    /// colouring each row and setting the start button. Each failed rule overwrites PCFitsText, so
    /// the last failure checked is the one shown. When all rules pass, the verdict from
    /// DisplayPCInfo is put back. PCID -1 disables the button.
    /// </summary>
    public void CheckAllRequirements(int PCID)
    {
        //gpu PART 0    //(can also be gpu motherboard 25 26 27)
        //ram  1 7 8 9 10 11
        //mobo 2
        //data  3 13 14 15 16 17
        //psu 4
        //cpu 5

        if(PCID != -1)
        {
            Debug.Log("Checking: " + PCID);
            //Enable Start Button if PC works
            if (PCFitsText.text == "PC works")
            {
                // Sets the starting button state from the verdict text DisplayPCInfo just wrote;
                // the rule checks below can only disable it.
                Button_GoToBenchmark.interactable = true;
            }
            else
            {
                Button_GoToBenchmark.interactable = false;
            }


            // check for budget, money, sponsor, power
            bool fitsBudget = true;
            bool fitsMoney = true;
            // Only the sponsor flag starts false: either an event without a sponsor or a passing
            // sponsor case must set it.
            bool fitsSponsor = false;
            bool fitsPower = true;

            // One flag per slot 0 to 23, all true; each sponsor case clears the slots it governs
            // and sets them back only for matching parts. Slots 24 to 27 are not tracked.
            List<bool> sponsorParts = new List<bool>();
            for (int s = 0; s < 24; s++)
            {
                //set each part of the pc to true
                sponsorParts.Add(true);
            }

            // A limit of 0 means no limit; otherwise a build costing 1200 fails a limit of 1000.
            if (SelectedBench.budgetLimit != 0 && SelectedBench.budgetLimit < AllItems.instance.otherData.buildBudget[PCID])
            {
                fitsBudget = false;
            }
            // Same rule for power: a limit of 0 passes, a build drawing more than a nonzero limit
            // fails.
            if (SelectedBench.tdpLimit != 0 && SelectedBench.tdpLimit < AllItems.instance.otherData.buildPower[PCID])
            {
                fitsPower = false;
            }
            // Fails only when the cost is strictly above the player's money; equal amounts pass.
            if (SelectedBench.participationCost > AllItems.instance.money)
            {
                fitsMoney = false;
            }
            if (SelectedBench.sponsor != BenchmarkInfo.SPONSOR.NULL )
            {
                switch (SelectedBench.sponsor)
                {
                    // CPU-and-storage sponsor: slot 5 must hold a CPU whose lowercased name starts
                    // with the sponsor prefix, while each storage slot (3, 13 to 17) passes when
                    // empty or prefixed.
                    case BenchmarkInfo.SPONSOR.KINTEL:
                        //CPU & storage
                        //CPU
                        sponsorParts[5] = false;
                        //storage
                        sponsorParts[3] = false;
                        sponsorParts[13] = false;
                        sponsorParts[14] = false;
                        sponsorParts[15] = false;
                        sponsorParts[16] = false;
                        sponsorParts[17] = false;

                        // A missing CPU leaves the flag false, so this sponsor always fails
                        // without one.
                        if (AllItems.instance.PartInSlotNotNull(PCID, 5) && AllItems.instance.ItemsInSlots[PCID][5].name.ToLower().StartsWith("kintel"))
                        {
                            sponsorParts[5] = true;
                        }

                        if (AllItems.instance.PartInSlotNotNull(PCID, 3))
                        {
                            if (AllItems.instance.ItemsInSlots[PCID][3].name.ToLower().StartsWith("kintel"))
                            {
                                sponsorParts[3] = true;
                            }
                        }
                        else
                        {
                            // Empty storage slots count as matching, so only a fitted drive from
                            // another maker fails this case.
                            sponsorParts[3] = true;
                        }
                        if (AllItems.instance.PartInSlotNotNull(PCID, 13))
                        {
                            if (AllItems.instance.ItemsInSlots[PCID][13].name.ToLower().StartsWith("kintel"))
                            {
                                sponsorParts[13] = true;
                            }
                        }
                        else
                        {
                            sponsorParts[13] = true;
                        }
                        if (AllItems.instance.PartInSlotNotNull(PCID, 14))
                        {
                            if (AllItems.instance.ItemsInSlots[PCID][14].name.ToLower().StartsWith("kintel"))
                            {
                                sponsorParts[14] = true;
                            }
                        }
                        else
                        {
                            sponsorParts[14] = true;
                        }
                        if (AllItems.instance.PartInSlotNotNull(PCID, 15))
                        {
                            if (AllItems.instance.ItemsInSlots[PCID][15].name.ToLower().StartsWith("kintel"))
                            {
                                sponsorParts[15] = true;
                            }
                        }
                        else
                        {
                            sponsorParts[15] = true;
                        }
                        if (AllItems.instance.PartInSlotNotNull(PCID, 16))
                        {
                            if (AllItems.instance.ItemsInSlots[PCID][16].name.ToLower().StartsWith("kintel"))
                            {
                                sponsorParts[16] = true;
                            }
                        }
                        else
                        {
                            sponsorParts[16] = true;
                        }
                        if (AllItems.instance.PartInSlotNotNull(PCID, 17))
                        {
                            if (AllItems.instance.ItemsInSlots[PCID][17].name.ToLower().StartsWith("kintel"))
                            {
                                sponsorParts[17] = true;
                            }
                        }
                        else
                        {
                            sponsorParts[17] = true;
                        }
                        //finalCheck
                        if (sponsorParts[5] && sponsorParts[3] && sponsorParts[13] && sponsorParts[14] && sponsorParts[15] && sponsorParts[16] && sponsorParts[17])
                        {
                            fitsSponsor = true;
                        }
                        break;
                    // GPU sponsor: only a card in slot 0 with the prefix passes; integrated
                    // graphics or cards in slots 25 to 27 are not considered.
                    case BenchmarkInfo.SPONSOR.RVIDIA:
                        //GPU
                        sponsorParts[0] = false;

                        if (AllItems.instance.PartInSlotNotNull(PCID, 0))
                        {
                            Debug.Log("!!!!---" + AllItems.instance.ItemsInSlots[PCID][0].name);
                        }
                        // The name is lowercased first, so the prefix test ignores case.
                        if (AllItems.instance.PartInSlotNotNull(PCID, 0) && AllItems.instance.ItemsInSlots[PCID][0].name.ToLower().StartsWith("rvidia"))
                        {
                            sponsorParts[0] = true;
                        }

                        //finalCheck
                        if (sponsorParts[0])
                        {
                            fitsSponsor = true;
                        }
                        break;
                    // GPU-and-CPU sponsor: the GPU side accepts any of four name prefixes, and
                    // with slot 0 empty it looks at the CPU's name instead, so a matching
                    // integrated chip counts.
                    case BenchmarkInfo.SPONSOR.RMD:
                        //GPU & CPU
                        //GPU
                        sponsorParts[0] = false;
                        //CPU
                        sponsorParts[5] = false;
                        //GPU
                        if (AllItems.instance.PartInSlotNotNull(PCID, 0))
                        {
                            // With a card fitted, only the card's name is tested; a matching CPU
                            // cannot make up for a non-matching card.
                            if (AllItems.instance.ItemsInSlots[PCID][0].name.ToLower().StartsWith("rmd"))
                            {
                                sponsorParts[0] = true;

                            }
                            else if (AllItems.instance.ItemsInSlots[PCID][0].name.ToLower().StartsWith("ai"))
                            {
                                sponsorParts[0] = true;
                            }
                            else if (AllItems.instance.ItemsInSlots[PCID][0].name.ToLower().StartsWith("ati"))
                            {
                                sponsorParts[0] = true;
                            }
                            else if (AllItems.instance.ItemsInSlots[PCID][0].name.ToLower().StartsWith("adeon"))
                            {
                                sponsorParts[0] = true;
                            }

                        }
                        else if (AllItems.instance.PartInSlotNotNull(PCID, 5))
                        {
                            // Example: slot 0 empty and a CPU whose name starts with the main
                            // prefix sets both the GPU and the CPU flag, so the sponsor passes.
                            if (AllItems.instance.ItemsInSlots[PCID][5].name.ToLower().StartsWith("rmd"))
                            {
                                //is IGPU is sponsor Part
                                sponsorParts[0] = true;
                            }
                            else if (AllItems.instance.ItemsInSlots[PCID][5].name.ToLower().StartsWith("ai"))
                            {
                                //is IGPU is sponsor Part
                                sponsorParts[0] = true;
                            }
                            else if (AllItems.instance.ItemsInSlots[PCID][5].name.ToLower().StartsWith("ati"))
                            {
                                //is IGPU is sponsor Part
                                sponsorParts[0] = true;
                            }
                            else if (AllItems.instance.ItemsInSlots[PCID][5].name.ToLower().StartsWith("adeon"))
                            {
                                //is IGPU is sponsor Part
                                sponsorParts[0] = true;
                            }
                        }
                        //CPU
                        if (AllItems.instance.PartInSlotNotNull(PCID, 5) && AllItems.instance.ItemsInSlots[PCID][5].name.ToLower().StartsWith("rmd"))
                        {
                            // The CPU side accepts only the first prefix and fails when slot 5 is
                            // empty.
                            sponsorParts[5] = true;
                        }
                        //finalCheck
                        if (sponsorParts[0] && sponsorParts[5])
                        {
                            fitsSponsor = true;
                        }
                        break;
                    // PSU-and-case sponsor: slots 4 and 6 must be filled with prefixed parts,
                    // while RAM (1, 7 to 11), storage (3, 13 to 17) and fan slots 21 to 23 pass
                    // when empty or prefixed.
                    case BenchmarkInfo.SPONSOR.MORTAR:
                        //PSU & case
                        sponsorParts[4] = false;
                        sponsorParts[6] = false;
                        //every
                        //set all to true
                        sponsorParts[1] = true;
                        sponsorParts[7] = true;
                        sponsorParts[8] = true;
                        sponsorParts[9] = true;
                        sponsorParts[10] = true;
                        sponsorParts[11] = true;
                        sponsorParts[3] = true;
                        sponsorParts[13] = true;
                        sponsorParts[14] = true;
                        sponsorParts[15] = true;
                        sponsorParts[16] = true;
                        sponsorParts[17] = true;
                        sponsorParts[21] = true;
                        sponsorParts[22] = true;
                        sponsorParts[23] = true;

                        // An empty PSU or case slot leaves its flag false, so both parts are
                        // required.
                        if (AllItems.instance.PartInSlotNotNull(PCID, 4) && AllItems.instance.ItemsInSlots[PCID][4].name.ToLower().StartsWith("mortar"))
                        {
                            sponsorParts[4] = true;
                        }

                        if (AllItems.instance.PartInSlotNotNull(PCID, 6) && AllItems.instance.ItemsInSlots[PCID][6].name.ToLower().StartsWith("mortar"))
                        {
                            sponsorParts[6] = true;
                        }

                        // Optional slots start true and fail only when they hold a part whose name
                        // lacks the prefix.
                        if (AllItems.instance.PartInSlotNotNull(PCID, 1))
                        {
                            if (!AllItems.instance.ItemsInSlots[PCID][1].name.ToLower().StartsWith("mortar"))
                            {
                                sponsorParts[1] = false;
                            }                            
                        }
                        if (AllItems.instance.PartInSlotNotNull(PCID, 7))
                        {
                            
                            if (!AllItems.instance.ItemsInSlots[PCID][7].name.ToLower().StartsWith("mortar"))
                            {
                                sponsorParts[7] = false;

                            }                            
                        }
                        if (AllItems.instance.PartInSlotNotNull(PCID, 8))
                        {
                            
                            if (!AllItems.instance.ItemsInSlots[PCID][8].name.ToLower().StartsWith("mortar"))
                            {
                                sponsorParts[8] = false;

                            }                            
                        }
                        if (AllItems.instance.PartInSlotNotNull(PCID, 9))
                        {
                            
                            if (!AllItems.instance.ItemsInSlots[PCID][9].name.ToLower().StartsWith("mortar"))
                            {
                                sponsorParts[9] = false;

                            }                            
                        }
                        if (AllItems.instance.PartInSlotNotNull(PCID, 10))
                        {
                            
                            if (!AllItems.instance.ItemsInSlots[PCID][10].name.ToLower().StartsWith("mortar"))
                            {
                                sponsorParts[10] = false;

                            }                            
                        }
                        if (AllItems.instance.PartInSlotNotNull(PCID, 11))
                        {
                            
                            if (!AllItems.instance.ItemsInSlots[PCID][11].name.ToLower().StartsWith("mortar"))
                            {
                                sponsorParts[11] = false;
                            }
                            
                        }
                        if (AllItems.instance.PartInSlotNotNull(PCID, 3))
                        {

                            if (!AllItems.instance.ItemsInSlots[PCID][3].name.ToLower().StartsWith("mortar"))
                            {
                                sponsorParts[3] = false;

                            }
                            
                        }
                        if (AllItems.instance.PartInSlotNotNull(PCID, 13))
                        {

                            if (!AllItems.instance.ItemsInSlots[PCID][13].name.ToLower().StartsWith("mortar"))
                            {
                                sponsorParts[13] = false;

                            }
                            
                        }
                        if (AllItems.instance.PartInSlotNotNull(PCID, 14))
                        {

                            if (!AllItems.instance.ItemsInSlots[PCID][14].name.ToLower().StartsWith("mortar"))
                            {
                                sponsorParts[14] = false;

                            }                           
                        }
                        if (AllItems.instance.PartInSlotNotNull(PCID, 15))
                        {

                            if (!AllItems.instance.ItemsInSlots[PCID][15].name.ToLower().StartsWith("mortar"))
                            {
                                sponsorParts[15] = false;

                            }
                            
                        }
                        if (AllItems.instance.PartInSlotNotNull(PCID, 16))
                        {

                            if (!AllItems.instance.ItemsInSlots[PCID][16].name.ToLower().StartsWith("mortar"))
                            {
                                sponsorParts[16] = false;

                            }
                            
                        }
                        if (AllItems.instance.PartInSlotNotNull(PCID, 17))
                        {

                            if (!AllItems.instance.ItemsInSlots[PCID][17].name.ToLower().StartsWith("mortar"))
                            {
                                sponsorParts[17] = false;

                            }
                            
                        }
                        if (AllItems.instance.PartInSlotNotNull(PCID, 21))
                        {

                            if (!AllItems.instance.ItemsInSlots[PCID][21].name.ToLower().StartsWith("mortar"))
                            {
                                sponsorParts[21] = false;

                            }
                            
                        }
                        if (AllItems.instance.PartInSlotNotNull(PCID, 22))
                        {

                            if (!AllItems.instance.ItemsInSlots[PCID][22].name.ToLower().StartsWith("mortar"))
                            {
                                sponsorParts[22] = false;

                            }
                            
                        }
                        if (AllItems.instance.PartInSlotNotNull(PCID, 23))
                        {

                            if (!AllItems.instance.ItemsInSlots[PCID][23].name.ToLower().StartsWith("mortar"))
                            {
                                sponsorParts[23] = false;

                            }
                            
                        }

                        // Every slot this sponsor governs must pass; a single non-matching fan in
                        // slot 22 fails the whole case.
                        if (sponsorParts[4] && sponsorParts[6] && sponsorParts[1] && sponsorParts[7] && sponsorParts[8] && sponsorParts[9] && sponsorParts[10] && sponsorParts[11] && sponsorParts[3] && sponsorParts[13] && sponsorParts[14] && sponsorParts[15] && sponsorParts[16] && sponsorParts[17] && sponsorParts[21] && sponsorParts[22] && sponsorParts[23])
                        {
                            fitsSponsor = true;
                        }
                        break;
                }
            }
            else
            {
                fitsSponsor = true;
            }

            //color UI elements
            if (fitsBudget )
            {
                Info_Benchmark_GameObjects[5].transform.GetChild(2).GetComponent<Image>().color = Green;
            }
            else
            {
                // Failures write their message in the order budget, cash, sponsor, power; with
                // both budget and power failing the text ends as "Power usage too high".
                Info_Benchmark_GameObjects[5].transform.GetChild(2).GetComponent<Image>().color = Red;
                Button_GoToBenchmark.interactable = false;
                PCFitsText.text = "Budget too high";
                PCFitsText.color = Red;
                Debug.Log("budget problem");
            }
            if (fitsMoney)
            {
                Info_Benchmark_GameObjects[4].transform.GetChild(2).GetComponent<Image>().color = Green;
            }
            else
            {
                Info_Benchmark_GameObjects[4].transform.GetChild(2).GetComponent<Image>().color = Red;
                Button_GoToBenchmark.interactable = false;
                PCFitsText.text = "Don't have enough cash";
                PCFitsText.color = Red;
                Debug.Log("money problem");
            }
            if (fitsSponsor)
            {
                Info_Benchmark_GameObjects[7].transform.GetChild(2).GetComponent<Image>().color = Green;
                
            }
            else
            {
                //Show error which parts are bad!           
                Info_Benchmark_GameObjects[7].transform.GetChild(2).GetComponent<Image>().color = Red;
                Button_GoToBenchmark.interactable = false;
                // Lists each group with a false flag; a failed GPU-and-CPU sponsor with both wrong
                // reads "Sponsor incompatible( GPU; CPU; )".
                PCFitsText.text = "Sponsor incompatible( ";

                //Check GPU
                if (!sponsorParts[0])
                {
                    PCFitsText.text += "GPU; ";
                }

                //Check CPU
                if(!sponsorParts[5])
                {
                    PCFitsText.text += "CPU; ";
                }

                //Check PSU
                if (!sponsorParts[4])
                {
                    PCFitsText.text += "PSU; ";
                }
                //Check CASE
                if (!sponsorParts[6])
                {
                    PCFitsText.text += "CASE; ";
                }
                //Check RAM
                if (!sponsorParts[1] || !sponsorParts[7] || !sponsorParts[8] || !sponsorParts[9] || !sponsorParts[10] || !sponsorParts[11])
                {
                    PCFitsText.text += "RAM; ";
                }
                //Check DATA
                if (!sponsorParts[3] || !sponsorParts[13] || !sponsorParts[14] || !sponsorParts[15] || !sponsorParts[16] || !sponsorParts[17])
                {
                    PCFitsText.text += "DATA; ";
                }
                //Check CASE FANS
                if (!sponsorParts[21] || !sponsorParts[22] || !sponsorParts[23])
                {
                    PCFitsText.text += "CASE FAN; ";
                }

                PCFitsText.text += ")";
                PCFitsText.color = Red;

                Debug.Log("sponsor problem");
            }
            if (fitsPower)
            {
                Info_Benchmark_GameObjects[6].transform.GetChild(3).GetComponent<Image>().color = Green;

            }
            else
            {
                Info_Benchmark_GameObjects[6].transform.GetChild(3).GetComponent<Image>().color = Red;
                Button_GoToBenchmark.interactable = false;
                // Last of the rule checks, so its message replaces any earlier one.
                PCFitsText.text = "Power usage too high";
                PCFitsText.color = Red;
                Debug.Log("tdp problem");
            }

            // Once every rule passes, the verdict from DisplayPCInfo is restored, and only an
            // exact "PC works" enables the start button.
            if (fitsBudget == true && fitsMoney == true && fitsSponsor == true && fitsPower == true)
            {
                PCFitsText.text = PCStatus;
                if (PCStatus == "PC works")
                {
                    PCFitsText.color = Green;
                    Button_GoToBenchmark.interactable = true;
                }
                else
                {
                    PCFitsText.color = Red;
                    Button_GoToBenchmark.interactable = false;
                }
            }
        }
        else
        {
            // No PC is selected, so the button is disabled; DisplayBenchmarkInfo then swaps in its
            // own prompt text.
            PCFitsText.text = "Pick a PC first";
            PCFitsText.color = Red;
            Button_GoToBenchmark.interactable = false;
        }
    }
}
