/*
 * Runs the UI flow of one benchmark event scene on top of the Benchmark2 data held in
 * BenchmarkScript. Start places one PC view per opponent on the chosen background and schedules
 * BuildAllPCs. PCBuildFinished receives a view's Assign_Int index and, depending on the event
 * type, shows voting buttons, opens the guessing window, or, once every PC is built and the player
 * has one, offers a part to boost. A boosted copy of that part is changed by the minigame result.
 * A start routine then scores every opponent while coroutines animate their sliders, and when all
 * sliders hold their scores BenchmarkEnded calls SkipScene, whose rewards window records place,
 * highscore, place history and difficulty and saves. UIstageID is the stage marker every window
 * sets and SkipScene switches on, while guess events loop through Guess_Confirm and Guess_NextPC
 * until no opponents remain.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Holds inspector-assigned scene references; which view, slider and name belong to which opponent
/// is kept in step by list index, so PCScripts[i], PCNames[i], PCSliders[i] and
/// BenchmarkScript.Opponents[i] must describe the same contestant.
/// </summary>
public class BenchmarkUI : MonoBehaviour
{
    /// <summary>
    /// Supplies currentBench, Opponents, playerPC, Guess_accuracy and the BenchmarkPC scoring call;
    /// this class both reads these and writes scores, places and the boosted part back into them.
    /// </summary>
    public Benchmark2 BenchmarkScript;

    /////////////////////////////////////////////////////
    //BOOST CHOOSE//////////////////////////////////////
    public GameObject GeneralBlur, BoostChooseWindow, BoostWindowContent, BoostWindowSlotPref;
    /// <summary>
    /// Every slot made in OpenWindow_ChooseBoost is appended to this grid's DisplayedItems.
    /// </summary>
    public ScrollViewGrid BoostWindowScroll;
    /// <summary>
    /// Filled in fixed slot order by OpenWindow_ChooseBoost: CPU, three GPUs, two RAM sticks, two
    /// capsules, two fans, motherboard.
    /// </summary>
    private List<Item> BoostWindowItems = new List<Item>();

    /////////////////////////////////////////////////////
    //LEADERBOARD //////////////////////////////////////
    public GameObject LeaderboardBarPref, LeaderboardContent;
    /// <summary>
    /// Shown by OpenWindow_Leaderboard and shown again by Back_CheckPC when the check window
    /// closes.
    /// </summary>
    public InfoTextAnim LeaderboardAnim;
    /// <summary>
    /// Indexed by rank 0, 1 and 2 for the top three leaderboard bars, so it needs at least three
    /// sprites.
    /// </summary>
    public Sprite[] LeaderboardBarSprites;

    /////////////////////////////////////////////////////
    //CHECK PC //////////////////////////////////////////
    public InfoTextAnim CheckPCAnim;
    public GameObject CheckPC_ItemSlotPref, CheckPCContent;
    public Text CheckPC_Title, CheckPC_Title1, CheckPC_Power, CheckPC_Price;
    /// <summary>
    /// Pool of part slots reused between openings of the check window: Back_CheckPC only hides
    /// them, and OpenWindow_CheckPC instantiates a new one only when the pool is shorter than the
    /// number of parts to show.
    /// </summary>
    private List<ItemInfoSlot> CheckPC_ItemSlots = new List<ItemInfoSlot>();
    /// <summary>
    /// Display order for the check window: entry i is the part-array index shown in position i, and
    /// it is read for every i below the part array's length, so it must be at least that long.
    /// </summary>
    public int[] PCBuildSteps;

    /////////////////////////////////////////////////////
    //PCs CHECK //////////////////////////////////////
    public List<RepresentOnePC> PCScripts;
    /// <summary>
    /// Index 0 comes from the inspector; each clone adds its second-to-last child, the object whose
    /// first child is the name Text.
    /// </summary>
    public List<GameObject> PCNames;
    /// <summary>
    /// Index 0 comes from the inspector; each clone adds the Slider on its last child.
    /// </summary>
    public List<Slider> PCSliders;
    /// <summary>
    /// Left empty until the first finished build, then sized to the opponent count; each flag is
    /// set by the view index reported to PCBuildFinished.
    /// </summary>
    public bool[] pcBuildFinished;

    //sscene dyfficulty//
    public GameObject[] MiniGames;

    //BOOSTING//
    public Item BoostedItem;
    /// <summary>
    /// Position of the chosen part inside BenchmarkScript.playerPC, found by reference in
    /// ChosenBoostPart and used by MiniGameFinished to store the boosted copy.
    /// </summary>
    int boostSlot;
    public GameObject ItemInfoWindow, LoadIndicator, Aura;
    /// <summary>
    /// Stage read by SkipScene: 0 building, 1 boost choice, 2 minigame, 3 scoring, 4 leaderboard, 5
    /// check window, 6 item info, 7 scoring finished, 8 guess answer shown, 9 rewards.
    /// </summary>
    int UIstageID;

    /// <summary>
    /// Zero while each slider uses its own smoothing; SkipScene in stage 3 sets it to 10, and every
    /// running counter then lerps at that rate and IncreaseNumbersCallback stops starting its text
    /// animation.
    /// </summary>
    float setBenchmarkProcessSmoothing;
    public BarsFlowAnim RewardWindowAnim;
    /// <summary>
    /// Indexed by place minus one for places 1 to 3, and by 4 minus place for guess places 1 to 4,
    /// so at least four colours are needed.
    /// </summary>
    public Color[] colors;

    //background//
    public Sprite[] SponsorBoards;
    /// <summary>
    /// Places 1 to 3 use index place minus one, every other place uses index 3, and guess events
    /// always use index 0.
    /// </summary>
    public Sprite[] TrophySprites;
    public Image Background;
    public Image Background_Board;
    public GameObject[] BackgroundAnimations;
    /// <summary>
    /// One entry per background, indexed by backgroundID minus one; each supplies placeholder rects
    /// for the PC views and for the sponsor board.
    /// </summary>
    public BenchmarkPivots[] BenchPivots;
    public GameObject BackgroundButton, VoteConfirmButton;
    /// <summary>
    /// Place that gets recorded for the run; in guess events it holds the number of correct guesses
    /// instead.
    /// </summary>
    public int player_place;
    /// <summary>
    /// Score that gets recorded for the run; in guess events it holds the number of guesses made.
    /// </summary>
    public float player_score;

    //benchmark specific//
    //guess pc//
    public GameObject Guess_Window, Guess_Correct, Guess_Wrong, Guess_AnswerWindow, Guess_ChoiceWindow;
    public Slider Guess_Slider;
    public Text Guess_Value;
    public Button Guess_CheckPC;
    public Text Guess_AnswerText, Guess_ChoiceText;
    /// <summary>
    /// Both rise in Guess_Confirm, and OpenWindow_Rewards turns them into the guess place: wrong
    /// guesses plus one.
    /// </summary>
    int Guess_correctGuesses, Guess_totalGuesses;

    //levels//
    public Slider S_UP, S_DOWN, S_BenchSlider;
    /// <summary>
    /// Replaced in OpenWindow_Rewards by the saved event after its difficulty has been refreshed,
    /// then used to fill the difficulty panel.
    /// </summary>
    public BenchmarkInfo bench;

    /// <summary>
    /// Opponent index of the betting vote; it starts at 0, so the first VoteForPC call resets the
    /// colour of PC 0's vote button.
    /// </summary>
    private int votePCID;

    /// <summary>
    /// Copies the player's stored build power into opponent 0, lays out the scene, and starts the
    /// builds one second later.
    /// </summary>
    public void Start()
    {
        //assign player build power to opponent//
        if (AllItems.instance.PlayerPC != null)
        {
            // Opponent 0 stands for the player; the stored power of the selected PC is what eco
            // scoring and the guess check later read.
            BenchmarkScript.Opponents[0].buildPower = AllItems.instance.otherData.buildPower[BenchmarkScript.selectedPC];
        }

        // By the time this fires, LoadBenchmarkInfoToScene has already added every cloned view, so
        // BuildAllPCs sees the full PCScripts list.
        Invoke("BuildAllPCs", 1);
        UIstageID = 0;

        LoadBenchmarkInfoToScene();

        // Runs after the clones exist, so best fit is switched off for the template name and every
        // cloned name.
        for(int i = 0; i < PCNames.Count; i++)
        {
            PCNames[i].transform.GetChild(0).GetComponent<UnityEngine.UI.Text>().resizeTextForBestFit = false;
        }
    }

    /// <summary>
    /// Sets up the background chosen by backgroundID, which is 1-based and used as index
    /// backgroundID minus one into BenchPivots and BackgroundAnimations. The pivot object is active
    /// while its placeholders are read and is deactivated at the end.
    /// </summary>
    void LoadBenchmarkInfoToScene()
    {
        BenchPivots[BenchmarkScript.currentBench.backgroundID - 1].gameObject.SetActive(true);
        Background.sprite = BenchmarkScript.currentBench.background;

        // Entries may be null for backgrounds with no animation.
        if (BackgroundAnimations[BenchmarkScript.currentBench.backgroundID - 1] != null)
        {
            BackgroundAnimations[BenchmarkScript.currentBench.backgroundID - 1].SetActive(true);
        }
        // Only the vertical pivot differs per background; an ID outside 1 to 8 leaves the pivot as
        // it is.
        switch (BenchmarkScript.currentBench.backgroundID)
        {
            case 1:
                Background.GetComponent<RectTransform>().pivot = new Vector2(0, 0.2f);
                break;
            case 2:
                Background.GetComponent<RectTransform>().pivot = new Vector2(0, 0.1f);
                break;
            case 3:
                Background.GetComponent<RectTransform>().pivot = new Vector2(0, 0.05f);
                break;
            case 4:
                Background.GetComponent<RectTransform>().pivot = new Vector2(0, 0.5f);
                break;
            case 5:
                Background.GetComponent<RectTransform>().pivot = new Vector2(0, 0.2f);
                break;
            case 6:
                Background.GetComponent<RectTransform>().pivot = new Vector2(0, 0.1f);
                break;
            case 7:
                Background.GetComponent<RectTransform>().pivot = new Vector2(0, 0.15f);
                break;
            case 8:
                Background.GetComponent<RectTransform>().pivot = new Vector2(0, 1f);
                break;
        }

        // With n opponents, the first n minus 1 passes each add one clone, so view i+1 exists
        // before later passes use it and the list ends with n views; for 4 opponents, passes 0, 1
        // and 2 clone and pass 3 does not.
        for (int i = 0; i < BenchmarkScript.currentBench.Opponents.Count; i++)
        {
            if (i != BenchmarkScript.currentBench.Opponents.Count - 1)
            {
                PCScripts.Add(Instantiate(PCScripts[0], PCScripts[0].transform.parent));

                // Relies on the view layout: the name object is the second-to-last child and the
                // slider the last.
                PCNames.Add(PCScripts[i + 1].transform.GetChild(PCScripts[i + 1].transform.childCount - 2).gameObject);

                PCSliders.Add(PCScripts[i + 1].transform.GetChild(PCScripts[i + 1].transform.childCount - 1).GetComponent<Slider>());

                // PCBuildFinished uses this number to tell which opponent's view finished
                // building.
                PCScripts[i + 1].GetComponent<Assign_Int>().integer = i + 1;
            }

            if(BenchmarkScript.currentBench.type != EventInfo.EVENT_TYPE.B_GUESS)
            {
                // A for loop has one shared variable, so each lambda captures its own copy;
                // capturing i itself would give every button the value i has when the loop ends.
                int iTemp = i;
                // Asigned[0] opens the part list of this opponent and Asigned[1] casts a vote for
                // it; guess events get neither listener.
                PCScripts[iTemp].gameObject.GetComponent<AsignArray>().Asigned[0].GetComponent<Button>().onClick.AddListener(() => CheckPCPressed(iTemp));
                PCScripts[iTemp].gameObject.GetComponent<AsignArray>().Asigned[1].GetComponent<Button>().onClick.AddListener(() => VoteForPC(iTemp));
            }

            // Without a player PC the background button stays hidden for the whole scene.
            if (AllItems.instance.PlayerPC == null)
            {
                BackgroundButton.SetActive(false);
            }

            //places PCs//
            if (BenchPivots[BenchmarkScript.currentBench.backgroundID - 1].PCs.Length > i && BenchPivots[BenchmarkScript.currentBench.backgroundID - 1].PCs[i] != null)
            {
                // Views take anchors, position and size from the matching placeholder; a view with
                // no placeholder, or a null one, is hidden instead.
                PCScripts[i].GetComponent<RectTransform>().anchorMax = BenchPivots[BenchmarkScript.currentBench.backgroundID - 1].PCs[i].GetComponent<RectTransform>().anchorMax;
                PCScripts[i].GetComponent<RectTransform>().anchorMin = BenchPivots[BenchmarkScript.currentBench.backgroundID - 1].PCs[i].GetComponent<RectTransform>().anchorMin;
                PCScripts[i].GetComponent<RectTransform>().anchoredPosition = BenchPivots[BenchmarkScript.currentBench.backgroundID - 1].PCs[i].GetComponent<RectTransform>().anchoredPosition;
                PCScripts[i].GetComponent<RectTransform>().sizeDelta = BenchPivots[BenchmarkScript.currentBench.backgroundID - 1].PCs[i].GetComponent<RectTransform>().sizeDelta;
            }
            else
            {
                PCScripts[i].gameObject.SetActive(false);
            }
        }
        // NULL means no sponsor, and the board image keeps its inactive state.
        if (BenchmarkScript.currentBench.sponsor != BenchmarkInfo.SPONSOR.NULL)
        {
            Background_Board.GetComponent<RectTransform>().anchorMax = BenchPivots[BenchmarkScript.currentBench.backgroundID - 1].Board.GetComponent<RectTransform>().anchorMax;
            Background_Board.GetComponent<RectTransform>().anchorMin = BenchPivots[BenchmarkScript.currentBench.backgroundID - 1].Board.GetComponent<RectTransform>().anchorMin;
            Background_Board.GetComponent<RectTransform>().anchoredPosition = BenchPivots[BenchmarkScript.currentBench.backgroundID - 1].Board.GetComponent<RectTransform>().anchoredPosition;
            Background_Board.GetComponent<RectTransform>().sizeDelta = BenchPivots[BenchmarkScript.currentBench.backgroundID - 1].Board.GetComponent<RectTransform>().sizeDelta;

            // Sponsor to sprite index: KINTEL 0, RMD 1, RVIDIA 2, MORTAR 3.
            switch (BenchmarkScript.currentBench.sponsor)
            {
                case BenchmarkInfo.SPONSOR.RMD:
                    Background_Board.sprite = SponsorBoards[1];
                    break;
                case BenchmarkInfo.SPONSOR.KINTEL:
                    Background_Board.sprite = SponsorBoards[0];
                    break;
                case BenchmarkInfo.SPONSOR.RVIDIA:
                    Background_Board.sprite = SponsorBoards[2];
                    break;
                case BenchmarkInfo.SPONSOR.MORTAR:
                    Background_Board.sprite = SponsorBoards[3];
                    break;
            }
            Background_Board.gameObject.SetActive(true);
        }
        // The placeholders have been copied, so the pivot object is switched off again.
        BenchPivots[BenchmarkScript.currentBench.backgroundID - 1].gameObject.SetActive(false);
    }

    /// <summary>
    /// On touch screens the indicator appears under the first touch; with no touches it stays where
    /// it was last placed.
    /// </summary>
    public void SkipScenePressed()
    {
        if (Input.touchCount > 0)
        {
            LoadIndicator.GetComponent<RectTransform>().position = Input.GetTouch(0).position;
        }
        LoadIndicator.SetActive(true);
        LoadIndicator.GetComponent<FillAnim>().GoForward();
    }

    public void SkipSceneEnded()
    {
        // Stops the fill animation before hiding, so a later press starts it from GoForward again.
        LoadIndicator.GetComponent<FillAnim>().StopAllCoroutines();
        LoadIndicator.SetActive(false);
    }

    /// <summary>
    /// Acts on the current stage; stages 1, 2, 4, 5 and 6 ignore the skip.
    /// </summary>
    public void SkipScene()
    {
        Debug.Log("Skip Scene" + UIstageID);
        SkipSceneEnded();
        switch (UIstageID)
        {
            //skip PC building//
            case 0:
                for(int i = 0; i < PCScripts.Count; i++)
                {
                    // Builds are not finished here; each view only gets buildSpeed 0.01f, and the
                    // flow still moves on from PCBuildFinished.
                    PCScripts[i].buildSpeed = 0.01f;
                }
                break;

            //boost part window//
            case 1:

                break;

            //benchark minigame and result//
            case 2:

                break;

            //point counting//
            case 3:
                // Every running slider coroutine reads this value on its next frame.
                setBenchmarkProcessSmoothing = 10;
                break;

            //openleaderboard//
            case 4:

                break;

            //opencheckpc window//
            case 5:

                break;

            //Item window//
            case 6:

                break;

            case 7:
                // BenchmarkEnded sets stage 7 and calls SkipScene itself, so the rewards window
                // opens as soon as all sliders are done.
                OpenWindow_Rewards();
                break;

            //guesspc next//
            case 8:
                Guess_NextPC();
                break;

            //open home scene//
            case 9:
                // In the rewards stage a guess event leaves the scene, while other events move on
                // to the leaderboard.
                if (BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_GUESS)
                {
                    GoHome();
                }
                else
                {
                    OpenWindow_Leaderboard();
                }
                break;
        }
    }

    /// <summary>
    /// Offers only installed parts of the player's PC, read from fixed slots: 0 CPU, 25 to 27 GPUs,
    /// 1 and 7 RAM, 8 and 9 capsules, 10 and 11 fans, 5 motherboard. A slot counts as empty when it
    /// is null or its type is -1, so playerPC needs at least 28 entries.
    /// </summary>
    public void OpenWindow_ChooseBoost()
    {
        UIstageID = 1;
        GeneralBlur.SetActive(true);
        BoostChooseWindow.gameObject.SetActive(true);
        //CPU//
        if (BenchmarkScript.playerPC[0] != null && BenchmarkScript.playerPC[0].type != -1)
        {
            BoostWindowItems.Add(BenchmarkScript.playerPC[0]);
        }

        //GPU1//
        if (BenchmarkScript.playerPC[25] != null && BenchmarkScript.playerPC[25].type != -1)
        {
            BoostWindowItems.Add(BenchmarkScript.playerPC[25]);
        }

        //GPU2//
        if (BenchmarkScript.playerPC[26] != null && BenchmarkScript.playerPC[26].type != -1)
        {
            BoostWindowItems.Add(BenchmarkScript.playerPC[26]);
        }

        //GPU3//
        if (BenchmarkScript.playerPC[27] != null && BenchmarkScript.playerPC[27].type != -1)
        {
            BoostWindowItems.Add(BenchmarkScript.playerPC[27]);
        }

        //RAM1//
        if (BenchmarkScript.playerPC[1] != null && BenchmarkScript.playerPC[1].type != -1)
        {
            BoostWindowItems.Add(BenchmarkScript.playerPC[1]);
        }

        //RAM2//
        if (BenchmarkScript.playerPC[7] != null && BenchmarkScript.playerPC[7].type != -1)
        {
            BoostWindowItems.Add(BenchmarkScript.playerPC[7]);
        }

        //CAPSULE1//
        if (BenchmarkScript.playerPC[8] != null && BenchmarkScript.playerPC[8].type != -1)
        {
            BoostWindowItems.Add(BenchmarkScript.playerPC[8]);
        }

        //CAPSULE2//
        if (BenchmarkScript.playerPC[9] != null && BenchmarkScript.playerPC[9].type != -1)
        {
            BoostWindowItems.Add(BenchmarkScript.playerPC[9]);
        }

        //FAN1//
        if (BenchmarkScript.playerPC[10] != null && BenchmarkScript.playerPC[10].type != -1)
        {
            BoostWindowItems.Add(BenchmarkScript.playerPC[10]);
        }

        //FAN2//
        if (BenchmarkScript.playerPC[11] != null && BenchmarkScript.playerPC[11].type != -1)
        {
            BoostWindowItems.Add(BenchmarkScript.playerPC[11]);
        }

        //MOBO//
        if (BenchmarkScript.playerPC[5] != null && BenchmarkScript.playerPC[5].type != -1)
        {
            BoostWindowItems.Add(BenchmarkScript.playerPC[5]);
        }

        // Each slot carries its item through AssignItem, which is how the chosen part is handed
        // back to ChosenBoostPart.
        for (int i = 0; i < BoostWindowItems.Count; i++)
        {
            var slot = Instantiate(BoostWindowSlotPref, BoostWindowContent.transform);
            slot.GetComponent<Image>().sprite = BoostWindowItems[i].sprite;
            slot.GetComponent<AssignItem>().item = BoostWindowItems[i];
            BoostWindowScroll.DisplayedItems.Add(slot);
        }
    }

    /// <summary>
    /// Instantiate makes a separate object, so the minigame changes the copy while the owned part
    /// stays as it was; boostSlot is then found by comparing references with the original.
    /// </summary>
    public void ChosenBoostPart(Item item)
    {
        BoostedItem = Instantiate(item);
        boostSlot = Array.IndexOf(BenchmarkScript.playerPC, item);
    }

    /// <summary>
    /// Skips the minigame and starts scoring straight away. The checks are separate ifs: normal
    /// events without a BTC program and sponsored events use the standard start, potato, eco and
    /// FPS types use their own, and any BTC program uses the BTC start whatever the event type.
    /// </summary>
    public void SkipPartBoost()
    {
        BoostChooseWindow.gameObject.SetActive(false);
        // The day advance and the event's spawn_dict are written under keys prefixed with the
        // current save name before scoring starts.
        PlayerPrefs.SetInt(AllItems.instance.currentSaveName + "NextDay", 1);
        Debug.Log("spawnDict: " + BenchmarkScript.currentBench.spawn_dict);
        PlayerPrefs.SetString(AllItems.instance.currentSaveName + "NextDay_benchSpawnDict", BenchmarkScript.currentBench.spawn_dict);
        if ((BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_NORMAL && BenchmarkScript.currentBench.programType != BenchmarkInfo.PROGRAM_TYPE.BTC)|| BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_SPONSORED)
        {
            StartBenchmarkProcess();
        }

        if (BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_POTATO)
        {
            Potato_StartBenchmarkProcess();
        }

        if (BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_ECO)
        {
            Eco_StartBenchmarkProcess();
        }

        if (BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_FPS_DOLLAR || BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_FPS_W)
        {
            FPS_StartBenchmarkProcess();
        }

        if (BenchmarkScript.currentBench.programType == BenchmarkInfo.PROGRAM_TYPE.BTC)
        {
            BTC_StartBenchmarkProcess();
        }
    }

    /// <summary>
    /// Writes the same day-advance keys as SkipPartBoost, then shows one of two minigames; its
    /// score comes back through MiniGameFinished.
    /// </summary>
    public void PlayMiniGame()
    {
        PlayerPrefs.SetInt(AllItems.instance.currentSaveName + "NextDay", 1);
        Debug.Log("spawnDict: " + BenchmarkScript.currentBench.spawn_dict);
        PlayerPrefs.SetString(AllItems.instance.currentSaveName + "NextDay_benchSpawnDict", BenchmarkScript.currentBench.spawn_dict);

        UIstageID = 2;
        BoostChooseWindow.gameObject.SetActive(false);
        // The int overload of Random.Range excludes its maximum, so only 0 or 1 is drawn.
        switch (UnityEngine.Random.Range(0, 2))
        {
            case 0:
            //CLICKSPEED MiniGame//
                MiniGames[0].SetActive(true);
                break;
            case 1:
                MiniGames[1].SetActive(true);
                MiniGames[1].GetComponent<MiniGameHandler2>().StartMiniGame();
            break;
        }
    }

    public void MiniGameFinished(int BoostScore)
    {
        float boostModifier;
        // Divisor of the RAM and CPU formulas: a score of 220 yields exactly boostModifier.
        float scoreDeadlock = 220;
        float mod = 0;
        // Only GPU, RAM and CPU copies are changed; capsules, fans and motherboards are stored
        // back and shown unchanged.
        switch (BoostedItem.type)
        {
            //GPU//
            case (int)ItemType.gpu:
                boostModifier = 100;

                GPU tempItemGPU = (GPU)BoostedItem;

                // The GPU clock rises by the raw score, for example 110 points add 110.
                tempItemGPU.ClockSpeed += BoostScore;
                break;

            //RAM//
            case (int)ItemType.ram:
                boostModifier = 150;

                RAM tempItem = (RAM)BoostedItem;

                if (BoostScore != 0)
                {
                    // With BoostScore 110: 110 times 100 is 11000, 150 times 11000 over 220 is
                    // 7500, divided by 100 gives 75; the int cast then drops any fraction.
                    mod = (boostModifier * (BoostScore * 100) / scoreDeadlock) / 100;
                }

                tempItem.Frequency += (int)mod;
                break;

            //CPU//
            case (int)ItemType.cpu:
                boostModifier = 100;

                CPU tempitem = (CPU)BoostedItem;

                // A score of 0 leaves mod at 0; a negative score gives a negative mod and lowers
                // the clock.
                if (BoostScore != 0)
                {
                    if (BoostScore >= 0)
                    {
                        mod = (boostModifier * (BoostScore * 100) / scoreDeadlock) / 100;
                    }
                    else
                    {
                        mod = (boostModifier * (BoostScore * 100) / scoreDeadlock) / 100;
                    }
                }

                // With BoostScore 110, mod is 100 times 11000 over 220 over 100, which is 50, so
                // the clock rises by 0.05.
                tempitem.ClockSpeed += mod / 1000;

                // Rounding to two decimals keeps the shown clock to values like 3.65.
                tempitem.ClockSpeed = Math.Round(tempitem.ClockSpeed, 2);
                break;
        }
        // This event's PC takes the boosted copy in the chosen part's slot.
        BenchmarkScript.playerPC[boostSlot] = BoostedItem;
        // Shows the boosted copy; closing that window through CloseItemInfo starts scoring.
        OpenItemInfo(BoostedItem, true);
    }

    /// <summary>
    /// Called by name through Invoke one second after OpenItemInfo, once the window has turned in.
    /// </summary>
    void IndicateBoostedItemInfo_stage1()
    {
        ItemInfoWindow.GetComponent<ItemInfoSlot>().MoreInfo();
    }

    /// <summary>
    /// Item is set before Refresh so the slot draws the new item, and the window turns in with
    /// Rotate.
    /// </summary>
    public void OpenItemInfo(Item item, bool boosted)
    {
        UIstageID = 6;
        GeneralBlur.SetActive(true);
        ItemInfoWindow.GetComponent<ItemInfoSlot>().Item = item;
        ItemInfoWindow.GetComponent<ItemInfoSlot>().Refresh();
        ItemInfoWindow.SetActive(true);
        ItemInfoWindow.GetComponent<Rotate>().GoForward();
        Invoke("IndicateBoostedItemInfo_stage1", 1);
    }

    /// <summary>
    /// Starts scoring with the same type checks as SkipPartBoost; the day-advance keys were already
    /// written by PlayMiniGame.
    /// </summary>
    public void CloseItemInfo()
    {
        ItemInfoWindow.GetComponent<Rotate>().GoBack();
        if ((BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_NORMAL && BenchmarkScript.currentBench.programType != BenchmarkInfo.PROGRAM_TYPE.BTC) || BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_SPONSORED)
        {
            StartBenchmarkProcess();
        }

        if (BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_POTATO)
        {
            Potato_StartBenchmarkProcess();
        }

        if (BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_ECO)
        {
            Eco_StartBenchmarkProcess();
        }

        if (BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_FPS_DOLLAR || BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_FPS_W)
        {
            FPS_StartBenchmarkProcess();
        }

        if (BenchmarkScript.currentBench.programType == BenchmarkInfo.PROGRAM_TYPE.BTC)
        {
            BTC_StartBenchmarkProcess();
        }
    }

    /// <summary>
    /// Standard scoring on a 30000-point track per lap. Betting events first turn away each view's
    /// check and vote buttons and show the background button.
    /// </summary>
    public void StartBenchmarkProcess()
    {
        PlayerPrefs.SetInt(AllItems.instance.currentSaveName + "NextDay", 1);
        PlayerPrefs.SetString(AllItems.instance.currentSaveName + "NextDay_benchSpawnDict", BenchmarkScript.currentBench.spawn_dict);
        if (BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_BETTING)
        {
            for (int i = 0; i < BenchmarkScript.Opponents.Count; i++)
            {
                PCScripts[i].GetComponent<AsignArray>().Asigned[0].GetComponent<Rotate>().GoBack();
                PCScripts[i].GetComponent<AsignArray>().Asigned[1].GetComponent<Rotate>().GoBack();
                BackgroundButton.SetActive(true);
                VoteConfirmButton.SetActive(false);
            }
        }

        UIstageID = 3;
        GeneralBlur.SetActive(false);
        float small = 30000;
        // small is reset per opponent, so the first lap target is the smaller of that opponent's
        // score and 30000; a score of 75000 first runs to 30000 and IncreaseNumbersCallback adds
        // the further laps.
        for (int i = 0; i < BenchmarkScript.Opponents.Count; i++)
        {
            small = 30000;
            // The int cast drops fractions, so the exact equality checks in
            // IncreaseNumbersCallback and BenchmarkEnded compare whole numbers.
            BenchmarkScript.Opponents[i].benchScore = (int)BenchmarkScript.BenchmarkPC(BenchmarkScript.Opponents[i].PC);
            PCSliders[i].gameObject.SetActive(true);
            PCSliders[i].GetComponent<Rotate>().GoForward();
            PCSliders[i].maxValue = 30000;

            if (BenchmarkScript.Opponents[i].benchScore < small)
            {
                small = BenchmarkScript.Opponents[i].benchScore;
            }

            // Each slider gets its own speed between 1 and 1.3, so they finish at different times.
            StartCoroutine(IncreaseNumbers(small, i, UnityEngine.Random.Range(1f, 1.3f), 30000f));
        }

    }

    /// <summary>
    /// Same lap scheme as StartBenchmarkProcess with a 70000-point lap and speeds between 0.8 and
    /// 1.2, but with no day-advance write and no betting handling.
    /// </summary>
    void Potato_StartBenchmarkProcess()
    {
        UIstageID = 3;
        GeneralBlur.SetActive(false);
        float small = 70000;
        for (int i = 0; i < BenchmarkScript.Opponents.Count; i++)
        {
            small = 70000;
            BenchmarkScript.Opponents[i].benchScore = (int)BenchmarkScript.BenchmarkPC(BenchmarkScript.Opponents[i].PC);
            PCSliders[i].gameObject.SetActive(true);
            PCSliders[i].GetComponent<Rotate>().GoForward();
            PCSliders[i].maxValue = 70000;
            if (BenchmarkScript.Opponents[i].benchScore < small)
            {
                small = BenchmarkScript.Opponents[i].benchScore;
            }
            StartCoroutine(IncreaseNumbers(small, i, UnityEngine.Random.Range(0.8f, 1.2f), 70000f));
        }
    }

    /// <summary>
    /// Scores keep two decimals and go through IncreaseNumbers3, which has no laps, on a slider
    /// whose maximum is fixed at 4000.
    /// </summary>
    void BTC_StartBenchmarkProcess()
    {
        UIstageID = 3;
        GeneralBlur.SetActive(false);
        float big = 0;
        for (int i = 0; i < BenchmarkScript.Opponents.Count; i++)
        {
            BenchmarkScript.Opponents[i].benchScore = BenchmarkScript.BenchmarkPC(BenchmarkScript.Opponents[i].PC);
            BenchmarkScript.Opponents[i].benchScore = Mathf.Round(BenchmarkScript.Opponents[i].benchScore * 100) / 100;
            big = BenchmarkScript.Opponents[i].benchScore;
            PCSliders[i].gameObject.SetActive(true);
            PCSliders[i].GetComponent<Rotate>().GoForward();
            PCSliders[i].maxValue = 4000;
            StartCoroutine(IncreaseNumbers3(big, i, UnityEngine.Random.Range(0.7f, 1f)));
        }
    }

    /// <summary>
    /// The slider maximum is at least 300 and grows to the score when larger, so a 245.678 score
    /// becomes 245.68 on a 0 to 300 slider, and 512.3 gets a maximum of 512.3.
    /// </summary>
    void FPS_StartBenchmarkProcess()
    {
        UIstageID = 3;
        GeneralBlur.SetActive(false);
        float big = 0;
        for (int i = 0; i < BenchmarkScript.Opponents.Count; i++)
        {
            BenchmarkScript.Opponents[i].benchScore = BenchmarkScript.BenchmarkPC(BenchmarkScript.Opponents[i].PC);
            BenchmarkScript.Opponents[i].benchScore = Mathf.Round(BenchmarkScript.Opponents[i].benchScore * 100) / 100;
            big = BenchmarkScript.Opponents[i].benchScore;
            PCSliders[i].gameObject.SetActive(true);
            PCSliders[i].GetComponent<Rotate>().GoForward();
            PCSliders[i].maxValue = Mathf.Max(300, big);
            StartCoroutine(IncreaseNumbers3(big, i, UnityEngine.Random.Range(0.7f, 1f)));
        }
    }

    /// <summary>
    /// Eco events score each build by its power, not by BenchmarkPC, and fewer watts rank better in
    /// BenchmarkEnded and PlayerPlace.
    /// </summary>
    void Eco_StartBenchmarkProcess()
    {
        UIstageID = 3;
        GeneralBlur.SetActive(false);
        float big = 0;
        for (int i = 0; i < BenchmarkScript.Opponents.Count; i++)
        {
            big = BenchmarkScript.Opponents[i].buildPower;
            BenchmarkScript.Opponents[i].benchScore = big;
            PCSliders[i].gameObject.SetActive(true);
            PCSliders[i].GetComponent<Rotate>().GoForward();
            PCSliders[i].maxValue = 1500;
            // All eco sliders rise at the same fixed speed 0.5 with a 0 to 1500 range.
            StartCoroutine(IncreaseNumbers2(big, i, 0.5f));
        }
    }

    /// <summary>
    /// Moves one slider toward target by Mathf.Lerp each frame, so it slows as it nears; with speed
    /// 1 at 60 frames per second the first frame from 0 toward 30000 covers about 500.
    /// </summary>
    IEnumerator IncreaseNumbers(float target, int playerID, float smoothing, float steping)
    {
        while (PCSliders[playerID].value < target)
        {
            if (setBenchmarkProcessSmoothing == 0)
            {
                PCSliders[playerID].value = Mathf.Lerp(PCSliders[playerID].value, target, smoothing * Time.deltaTime);
            }
            else
            {
                PCSliders[playerID].value = Mathf.Lerp(PCSliders[playerID].value, target, setBenchmarkProcessSmoothing * Time.deltaTime);
            }
            // A lerp approaches without reaching, so the slider snaps once it is within 100.
            if (target - PCSliders[playerID].value <= 100)
            {
                PCSliders[playerID].value = target;
            }
            yield return null;
        }

        PCSliders[playerID].value = target;
        // The callback decides whether another lap is needed or the score is reached.
        IncreaseNumbersCallback(target, playerID, steping);
        yield break;
    }

    /// <summary>
    /// Turns one finished lap into the next: while the slider is not at the score, the range moves
    /// up one step and the label shows the lap multiplier. For a score of 75000 with a 30000 step,
    /// the range becomes 30000 to 60000 with label x2, then 60000 to 90000 with label x3 and target
    /// 75000, and the next call ends the benchmark.
    /// </summary>
    void IncreaseNumbersCallback(float target, int playerID, float steping)
    {
        if (BenchmarkScript.Opponents[playerID].benchScore != PCSliders[playerID].value)
        {
            // The slider value equals a multiple of the step only at a lap boundary, which is when
            // the range and label move.
            if (PCSliders[playerID].value % steping == 0)
            {
                PCSliders[playerID].minValue = target;
            }
            target += steping;
            if (PCSliders[playerID].value % steping == 0)
            {
                PCSliders[playerID].maxValue = target;
            }
            if (PCSliders[playerID].value % steping == 0)
            {
                // At value 30000 with a 30000 step, 60000 over 30000 gives the label x2.
                PCSliders[playerID].GetComponentInChildren<Text>().text = "x" + Mathf.RoundToInt((PCSliders[playerID].value + steping) / steping);
            }
            if (setBenchmarkProcessSmoothing == 0)
            {
                // Left out once a skip has set the shared smoothing.
                PCSliders[playerID].GetComponentInChildren<TextSizeAnim>().Anim1_Start();
            }

            // The last lap stops at the score instead of a full step.
            if (BenchmarkScript.Opponents[playerID].benchScore < target)
            {
                target = BenchmarkScript.Opponents[playerID].benchScore;
            }
            // Later laps always use speed 1 in place of the random start speed.
            StartCoroutine(IncreaseNumbers(target, playerID, 1f, steping));
        }
        else
        {
            BenchmarkEnded();
        }
    }

    IEnumerator IncreaseNumbers2(float target, int playerID, float smoothing)
    {
        Text SliderText = PCSliders[playerID].GetComponentInChildren<Text>();

        while (PCSliders[playerID].value < target)
        {
            if (setBenchmarkProcessSmoothing == 0)
            {
                PCSliders[playerID].value = Mathf.Lerp(PCSliders[playerID].value, target, smoothing * Time.deltaTime);
            }
            else
            {
                PCSliders[playerID].value = Mathf.Lerp(PCSliders[playerID].value, target, setBenchmarkProcessSmoothing * Time.deltaTime);
            }


            // Snaps within 5 watts, since a lerp never reaches its target.
            if (target - PCSliders[playerID].value <= 5)
            {
                PCSliders[playerID].value = target;
            }

            // Shows whole watts while the value climbs.
            SliderText.text = ((int)PCSliders[playerID].value).ToString() + " w";
            yield return null;
        }

        PCSliders[playerID].value = target;
        // Stores target back as the score, so the check in BenchmarkEnded sees slider and score
        // equal.
        BenchmarkScript.Opponents[playerID].benchScore = target;

        BenchmarkEnded();

        yield break;
    }

    IEnumerator IncreaseNumbers3(float target, int playerID, float smoothing)
    {
        Text SliderText = PCSliders[playerID].GetComponentInChildren<Text>();

        while (PCSliders[playerID].value < target)
        {
            if (setBenchmarkProcessSmoothing == 0)
            {
                PCSliders[playerID].value = Mathf.Lerp(PCSliders[playerID].value, target, smoothing * Time.deltaTime);
            }
            else
            {
                PCSliders[playerID].value = Mathf.Lerp(PCSliders[playerID].value, target, setBenchmarkProcessSmoothing * Time.deltaTime);
            }

            // Snaps within 2, since a lerp never reaches its target.
            if (target - PCSliders[playerID].value <= 2)
            {
                PCSliders[playerID].value = target;
            }
            SliderText.text = PCSliders[playerID].value.ToString();
            // The shown value is rounded to two decimals, matching the rounding applied to BTC and
            // FPS scores.
            SliderText.text = (Mathf.Round(PCSliders[playerID].value * 100f) / 100f).ToString();
            yield return null;
        }

        PCSliders[playerID].value = target;

        BenchmarkEnded();

        yield break;
    }

    void BenchmarkEnded()
    {
        // Sliders that finish in the same frame each end here; only the first opens the rewards.
        if (UIstageID == 9)
        {
            return;
        }
        // Every finishing slider calls this, so the stage stays 7 until the last slider reaches
        // its score and the check below passes.
        UIstageID = 7;
        bool ended = true;
        for (int i = 0; i < BenchmarkScript.Opponents.Count; i++)
        {
            // Exact equality works because every counter sets its slider exactly to its target
            // when it ends.
            if (PCSliders[i].value != BenchmarkScript.Opponents[i].benchScore)
            {
                ended = false;
            }
        }

        if (ended)
        {
            int biggestID = 0;
            if (BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_NORMAL 
                || BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_POTATO
                || BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_FPS_DOLLAR 
                || BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_BETTING 
                || BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_FPS_W
                || BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_SPONSORED
                )
            {
                for (int i = 1; i < BenchmarkScript.Opponents.Count; i++)
                {
                    if (BenchmarkScript.Opponents[biggestID].benchScore < BenchmarkScript.Opponents[i].benchScore)
                    {
                        biggestID = i;
                    }
                }
            }
            if (BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_ECO)
            {
                biggestID = 0;
                for (int i = 1; i < BenchmarkScript.Opponents.Count; i++)
                {
                    if (BenchmarkScript.Opponents[biggestID].benchScore > BenchmarkScript.Opponents[i].benchScore)
                    {
                        biggestID = i;
                    }
                }
            }

            Debug.Log(biggestID);
            // The stage is 7 here, so SkipScene opens the rewards window.
            SkipScene();
        }
    }

    /// <summary>
    /// Lists the installed parts of one PC in PCBuildSteps order, reusing pooled slots from
    /// position 0 upward. Betting events hide part scores and guess events hide part power, and
    /// both hide the totals.
    /// </summary>
    public void OpenWindow_CheckPC(Item[] PC, string name, double price, int power)
    {
        UIstageID = 5;
        int posInInfoList = 0;
        CheckPCAnim.gameObject.SetActive(true);
        CheckPCAnim.GoForward();
        CheckPC_Title.text = name;
        CheckPC_Title1.text = name;
        for (int i = 0; i < PC.Length; i++)
        {
            int ID = PCBuildSteps[i];
            // A part is listed only when it is present and neither its index nor its type is -1.
            if(PC[ID] != null && PC[ID].index != -1 && PC[ID].type != -1)
            {
                //instantiate new item info slot.. if there arent extra "clean" slots already instantiated//
                if(CheckPC_ItemSlots.Count <= posInInfoList)
                {
                    // The pool grows only when more parts are shown than at any earlier opening.
                    CheckPC_ItemSlots.Add(Instantiate(CheckPC_ItemSlotPref, CheckPCContent.transform).GetComponent<ItemInfoSlot>());
                }

                CheckPC_ItemSlots[posInInfoList].gameObject.SetActive(true);
                CheckPC_ItemSlots[posInInfoList].Item = PC[ID];

                CheckPC_Power.text = "Power: " + power.ToString() + " w";
                CheckPC_Price.text = "Price: " + price.ToString() + " $";

                if(BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_BETTING)
                {
                    CheckPC_ItemSlots[posInInfoList].displayScore = false;
                    CheckPC_Power.text = "Power: -";
                    CheckPC_Price.text = "Price: -";
                }
                else if(BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_GUESS)
                {
                    CheckPC_ItemSlots[posInInfoList].displayPower = false;
                    CheckPC_Power.text = "Power: -";
                    CheckPC_Price.text = "Price: -";
                }

                CheckPC_ItemSlots[posInInfoList].Refresh();
                posInInfoList++;
            }
        }
        // The ScrollRect sits two levels above the content; it is moved back to the start and
        // stopped so a new PC is not shown mid-scroll.
        CheckPCContent.transform.parent.parent.GetComponent<ScrollRect>().horizontalNormalizedPosition = 0;
        CheckPCContent.transform.parent.parent.GetComponent<ScrollRect>().velocity = new Vector2(0, 0);
    }

    /// <summary>
    /// Hides every pooled slot for the next opening and brings the leaderboard animation forward.
    /// </summary>
    public void Back_CheckPC()
    {
        CheckPCAnim.GoBack();
        LeaderboardAnim.GoForward();
        for (int i = 0; i < CheckPC_ItemSlots.Count; i++)
        {
            CheckPC_ItemSlots[i].gameObject.SetActive(false);
        }

        // In guess events the stage returns to 8, so the next skip moves on to the next PC.
        if(BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_GUESS)
        {
            UIstageID = 8;
        }
    }

    /// <summary>
    /// Moves the saved difficulty from recent results and clears the history once it is judged.
    /// </summary>
    BenchmarkInfo RefreshBenchDifficulty(BenchmarkInfo bench)
    {
        // For guess events OpenWindow_Rewards has rebuilt placeHistory as an array with one entry
        // per guess, holding the correct count in entry 0.
        if (bench.type == EventInfo.EVENT_TYPE.B_GUESS)
        {
            // Integer division: 10 guesses with 6 correct gives 1 and raises the level; 10 with 3
            // correct gives 3 and lowers it three steps; zero correct always lowers it.
            if (bench.placeHistory[0] != 0 && bench.placeHistory.Length/ bench.placeHistory[0] <= 2)
            {
                LevelUpBenchDifficulty(bench, true);
            }
            else
            {
                LevelUpBenchDifficulty(bench, false);
                LevelUpBenchDifficulty(bench, false);
                LevelUpBenchDifficulty(bench, false);
            }
            bench = ResetBenchPlaceHistory(bench);
        }
        else
        {
            // Other events are judged only when every history entry is filled; any zero entry
            // means the window of competitions is not complete and nothing changes.
            bool fulled = false;
            float averagePlace = 0;
            for (int i = 0; i < bench.placeHistory.Length; i++)
            {
                Debug.Log("bench.placeHistory[i] = " + bench.placeHistory[i]);
                if (bench.placeHistory[i] == 0)
                {
                    averagePlace = 0;
                    break;
                }
                averagePlace += bench.placeHistory[i];
                if (i == bench.placeHistory.Length - 1)
                {
                    fulled = true;
                }
            }

            if (averagePlace > 0 && fulled)
            {
                averagePlace /= bench.placeHistory.Length;
                // With history 1, 2 and 1 the average is about 1.33; a levelUpMin of 1.5 raises
                // the level, while an average at or above levelDownMin lowers it, by two steps for
                // betting events.
                if (averagePlace <= bench.levelUpMin)
                {
                    LevelUpBenchDifficulty(bench, true);
                    bench = ResetBenchPlaceHistory(bench);
                }
                else if (averagePlace >= bench.levelDownMin)
                {
                    if (bench.type == EventInfo.EVENT_TYPE.B_BETTING)
                    {
                        LevelUpBenchDifficulty(bench, false);
                        LevelUpBenchDifficulty(bench, false);
                    }
                    else
                    {
                        LevelUpBenchDifficulty(bench, false);
                    }
                    bench = ResetBenchPlaceHistory(bench);
                }
                // A full history is cleared even when the average fell between the two limits, so
                // a new window of competitions starts.
                bench = ResetBenchPlaceHistory(bench);
            }

        }

        return bench;
    }

    /// <summary>
    /// Zeroes the history in place and returns the same object.
    /// </summary>
    BenchmarkInfo ResetBenchPlaceHistory(BenchmarkInfo bench)
    {
        for (int i = 0; i < bench.placeHistory.Length; i++)
        {
            bench.placeHistory[i] = 0;
        }

        return bench;
    }

    /// <summary>
    /// Moves difficulty one step within minDifficulty to maxDifficulty and saves every event each
    /// call, so a three-step drop saves three times.
    /// </summary>
    void LevelUpBenchDifficulty(BenchmarkInfo bench, bool levelUp)
    {
        if (levelUp)
        {
            if (bench.difficulty < bench.maxDifficulty)
            {
                bench.difficulty++;
            }
        }
        else
        {
            if (bench.difficulty > bench.minDifficulty)
            {
                bench.difficulty--;
            }
        }

        AllItems.instance.SaveAllEvents();
    }

    /// <summary>
    /// Unlike LevelUpBenchDifficulty, the level is written without checking minDifficulty or
    /// maxDifficulty.
    /// </summary>
    void SetBenchDifficultyLevel(BenchmarkInfo bench, int level)
    {
        bench.difficulty = level;
        AllItems.instance.SaveAllEvents();
    }

    /// <summary>
    /// Shows the result, then records it in the saved event, pays out the rewards for the place,
    /// fills the difficulty panel and saves. Stage 9 is set first, so BenchmarkEnded no longer
    /// acts.
    /// </summary>
    public void OpenWindow_Rewards()
    {
        UIstageID = 9;

        RewardWindowAnim.gameObject.SetActive(true);
        RewardWindowAnim.GoForward();

        // Betting replaces the place with the voted PC's rank; guess events use wrong guesses plus
        // one, so 4 correct out of 5 gives place 2, and the number of guesses is the score.
        BenchmarkScript.Opponents[0].place = PlayerPlace(BenchmarkScript.Opponents[0]);
        if (BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_BETTING)
        {
            BenchmarkScript.Opponents[0].place = BENCHMARK_SPECIFIC_BETTING_PlayerPlace();
        }
        if(BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_GUESS)
        {
            BackgroundButton.SetActive(false);
            BenchmarkScript.Opponents[0].place = Guess_totalGuesses - Guess_correctGuesses + 1;
            BenchmarkScript.Opponents[0].benchScore = Guess_totalGuesses;
        }

        if (BenchmarkScript.Opponents[0].place == 1)
        {
            RewardWindowAnim.GetComponent<AsignArray>().Asigned[0].transform.GetChild(0).GetComponent<Text>().text = "Congratulations!!!";
        }
        else if (BenchmarkScript.Opponents[0].place == 2)
        {
            RewardWindowAnim.GetComponent<AsignArray>().Asigned[0].transform.GetChild(0).GetComponent<Text>().text = "Good job!";
        }
        else if (BenchmarkScript.Opponents[0].place == 3)
        {
            RewardWindowAnim.GetComponent<AsignArray>().Asigned[0].transform.GetChild(0).GetComponent<Text>().text = "Not bad";
        }
        else if (BenchmarkScript.Opponents[0].place == 4)
        {
            RewardWindowAnim.GetComponent<AsignArray>().Asigned[0].transform.GetChild(0).GetComponent<Text>().text = "Maybe next time";
        }
        else
        {
            RewardWindowAnim.GetComponent<AsignArray>().Asigned[0].transform.GetChild(0).GetComponent<Text>().text = "...";
        }

        // The trophy for place p is TrophySprites[p minus 1] for places 1 to 3, and every lower
        // place shares TrophySprites[3].
        if (BenchmarkScript.Opponents[0].place < 4)
        {
            RewardWindowAnim.GetComponent<AsignArray>().Asigned[7].GetComponent<Image>().sprite = TrophySprites[BenchmarkScript.Opponents[0].place - 1];
        }
        else
        {
            RewardWindowAnim.GetComponent<AsignArray>().Asigned[7].GetComponent<Image>().sprite = TrophySprites[3];
        }

        if (BenchmarkScript.Opponents[0].place == 1)
        {
            RewardWindowAnim.GetComponent<AsignArray>().Asigned[1].transform.GetChild(0).GetComponent<Text>().text = "1st";
        }
        else if (BenchmarkScript.Opponents[0].place == 2)
        {
            RewardWindowAnim.GetComponent<AsignArray>().Asigned[1].transform.GetChild(0).GetComponent<Text>().text = "2nd";
        }
        else if (BenchmarkScript.Opponents[0].place == 3)
        {
            RewardWindowAnim.GetComponent<AsignArray>().Asigned[1].transform.GetChild(0).GetComponent<Text>().text = "3rd";
        }
        else
        {
            // Places 4 and below take the suffix th, for example 5th.
            RewardWindowAnim.GetComponent<AsignArray>().Asigned[1].transform.GetChild(0).GetComponent<Text>().text = (BenchmarkScript.Opponents[0].place) + "th";
        }

        if (BenchmarkScript.Opponents[0].place < 4)
        {
            RewardWindowAnim.GetComponent<AsignArray>().Asigned[1].GetComponent<Image>().color = colors[BenchmarkScript.Opponents[0].place - 1];
        }

        RewardWindowAnim.GetComponent<AsignArray>().Asigned[1].transform.GetChild(0).GetComponent<Text>().text += " (" + BenchmarkScript.Opponents[0].benchScore + ")";

        // Runs before the highscore update below, so it shows the record as it stood when the run
        // began.
        RewardWindowAnim.GetComponent<AsignArray>().Asigned[2].transform.GetChild(0).GetComponent<Text>().text = BenchmarkScript.currentBench.highscore + " (" + BenchmarkScript.currentBench.highscorePlace + ")";

        if(BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_GUESS)
        {
            RewardWindowAnim.GetComponent<AsignArray>().Asigned[0].transform.GetChild(0).GetComponent<Text>().text = "Completed";
            if(BenchmarkScript.Opponents[0].place < 5)
            {
                // Places 1 to 4 use colors 3 down to 0, so more correct guesses pick a higher
                // index.
                RewardWindowAnim.GetComponent<AsignArray>().Asigned[1].GetComponent<Image>().color = colors[4 - BenchmarkScript.Opponents[0].place];
            }
            RewardWindowAnim.GetComponent<AsignArray>().Asigned[1].transform.GetChild(0).GetComponent<Text>().text = Guess_correctGuesses + "/ " + Guess_totalGuesses;
            RewardWindowAnim.GetComponent<AsignArray>().Asigned[2].transform.GetChild(0).GetComponent<Text>().text = BenchmarkScript.currentBench.highscore + "/ " + BenchmarkScript.currentBench.highscorePlace;

            RewardWindowAnim.GetComponent<AsignArray>().Asigned[7].GetComponent<Image>().sprite = TrophySprites[0];
        }

        player_place = BenchmarkScript.Opponents[0].place;
        player_score = BenchmarkScript.Opponents[0].benchScore;

        if (BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_GUESS)
        {
            player_place = Guess_correctGuesses;
            player_score = Guess_totalGuesses;
        }

        // The event stored in AllItems under this benchmark's spawn_dict is what gets the new
        // highscore, history and difficulty.
        var currentBench = (BenchmarkInfo)AllItems.instance.allEvents[BenchmarkScript.currentBench.spawn_dict];

        //highscore//
        if(BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_GUESS)
        {
            // A guess record keeps the most correct guesses together with the number of guesses of
            // that same run.
            if(currentBench.highscore < Guess_correctGuesses)
            {
                currentBench.highscore = Guess_correctGuesses;
                currentBench.highscorePlace = Guess_totalGuesses;
            }
        }
        else
        {
            // Best score and best place are kept apart, so they may come from different runs.
            if (currentBench.highscore < player_score)
            {
                currentBench.highscore = player_score;
            }
            if (currentBench.highscorePlace > player_place)
            {
                currentBench.highscorePlace = player_place;
            }
        }

        // add to placeHistory//
        for (int i = 0; i < currentBench.placeHistory.Length; i++)
        {
            // The place goes into the first empty entry; when every entry is filled nothing is
            // added here.
            if(currentBench.placeHistory[i] == 0)
            {
                currentBench.placeHistory[i] = player_place;
                break;
            }
        }
        if(BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_GUESS)
        {
            // Guess events drop the place history and store one array sized by the guess count,
            // with the correct count first, as RefreshBenchDifficulty expects.
            currentBench.placeHistory = new int[Guess_totalGuesses];
            currentBench.placeHistory[0] = Guess_correctGuesses;
        }

        //save//
        AllItems.instance.allEvents[currentBench.spawn_dict] = RefreshBenchDifficulty(currentBench);
        // The refreshed event has already been written back into allEvents, and every event is
        // saved with it.
        AllItems.instance.SaveAllEvents();


        //rewards//
        //cash//
        if (BenchmarkScript.currentBench.cashRewards.Length > BenchmarkScript.Opponents[0].place - 1)
        {
            // Place p pays cashRewards[p minus 1]; places past the end of the array get 0 $.
            RewardWindowAnim.GetComponent<AsignArray>().Asigned[4].transform.GetChild(0).GetComponent<Text>().text = BenchmarkScript.currentBench.cashRewards[BenchmarkScript.Opponents[0].place - 1].ToString() + " $";
            AllItems.instance.money += BenchmarkScript.currentBench.cashRewards[BenchmarkScript.Opponents[0].place - 1];
        }
        else
        {
            RewardWindowAnim.GetComponent<AsignArray>().Asigned[4].transform.GetChild(0).GetComponent<Text>().text = "0 $";
        }

        //bitcoin//
        if (BenchmarkScript.currentBench.btcRewards.Length > BenchmarkScript.Opponents[0].place - 1 && BenchmarkScript.currentBench.btcRewards[BenchmarkScript.Opponents[0].place - 1] != 0)
        {
            // A BTC reward is paid only when the entry exists and is not zero; child 2 is shown
            // only when there is none.
            RewardWindowAnim.GetComponent<AsignArray>().Asigned[8].transform.GetChild(0).GetComponent<Text>().text = BenchmarkScript.currentBench.btcRewards[BenchmarkScript.Opponents[0].place - 1].ToString() + " BTC";
            RewardWindowAnim.GetComponent<AsignArray>().Asigned[8].transform.GetChild(2).gameObject.SetActive(false);
            AllItems.instance.Bitcoins += BenchmarkScript.currentBench.btcRewards[BenchmarkScript.Opponents[0].place - 1];
        }
        else
        {
            RewardWindowAnim.GetComponent<AsignArray>().Asigned[8].transform.GetChild(2).gameObject.SetActive(true);
        }


        //rep//
        if (BenchmarkScript.currentBench.repRewards.Length > BenchmarkScript.Opponents[0].place - 1 && BenchmarkScript.currentBench.repRewards[BenchmarkScript.Opponents[0].place - 1] != 0)
        {
            // XP is granted through AddXP only when the entry exists and is not zero, and child 2
            // is then hidden.
            RewardWindowAnim.GetComponent<AsignArray>().Asigned[10].transform.GetChild(0).GetComponent<Text>().text = "+ " + BenchmarkScript.currentBench.repRewards[BenchmarkScript.Opponents[0].place - 1] + " XP";
            RewardWindowAnim.GetComponent<AsignArray>().Asigned[10].transform.GetChild(2).gameObject.SetActive(false);
            AllItems.instance.AddXP(BenchmarkScript.currentBench.repRewards[BenchmarkScript.Opponents[0].place - 1]);
        }

        //item boxes//
        if (BenchmarkScript.currentBench.itemRewards.Length > BenchmarkScript.Opponents[0].place - 1 && BenchmarkScript.currentBench.itemRewards[BenchmarkScript.Opponents[0].place - 1] != null)
        {
            // The reward item for the place gets a new price, boughtPrice is set to that price,
            // and it is added to the player's item boxes.
            RewardWindowAnim.GetComponent<AsignArray>().Asigned[5].transform.GetChild(2).gameObject.SetActive(false);
            RewardWindowAnim.GetComponent<AsignArray>().Asigned[5].transform.GetChild(1).GetChild(0).GetComponent<Image>().sprite = BenchmarkScript.currentBench.itemRewards[BenchmarkScript.Opponents[0].place - 1].sprite;
            RewardWindowAnim.GetComponent<AsignArray>().Asigned[5].transform.GetChild(0).GetComponent<Text>().text = BenchmarkScript.currentBench.itemRewards[BenchmarkScript.Opponents[0].place - 1].name;
            BenchmarkScript.currentBench.itemRewards[BenchmarkScript.Opponents[0].place - 1].GetNewerPrice();
            BenchmarkScript.currentBench.itemRewards[BenchmarkScript.Opponents[0].place - 1].boughtPrice = BenchmarkScript.currentBench.itemRewards[BenchmarkScript.Opponents[0].place - 1].currentPrice;
            AllItems.instance.ItemsInBoxes.Add(BenchmarkScript.currentBench.itemRewards[BenchmarkScript.Opponents[0].place - 1]);
        }

        //RefreshBenchParameters//
        bench = (BenchmarkInfo)AllItems.instance.allEvents[BenchmarkScript.currentBench.spawn_dict];

        // The panel reads the saved event as it stands after the refresh.
        if(bench.placeHistory.Length != 0)
        {
            // Counts filled entries and sums them; with a 5-entry history holding 2 and 3, it
            // reads "Level change after: 3 competitions" and the average is 5 over 2, which is 2
            // in integer division.
            int importantCounter = 0;
            int totalSuccess = 0;
            for (int i = 0; i < bench.placeHistory.Length; i++)
            {
                if(bench.placeHistory[i] != 0)
                {
                    totalSuccess += bench.placeHistory[i];
                    importantCounter++;
                }
            }

            RewardWindowAnim.GetComponent<AsignArray>().Asigned[9].transform.GetChild(2).GetChild(0).GetComponent<Text>().text = "Level change after: \n" + (bench.placeHistory.Length - importantCounter) +" competitions";

            // All three sliders share the range 1 to levelDownMin plus one.
            S_DOWN.minValue = 1;
            S_UP.minValue = 1;
            S_BenchSlider.minValue = 1;

            S_BenchSlider.maxValue = bench.levelDownMin + 1;

            S_DOWN.maxValue = bench.levelDownMin + 1;
            S_UP.maxValue = bench.levelDownMin + 1;

            // The maximum is levelDownMin plus one, so this always places the down marker at 2.
            S_DOWN.value = ((S_DOWN.maxValue - bench.levelDownMin) + 1);
            S_UP.value = bench.levelUpMin;

            if (importantCounter != 0)
            {
                S_BenchSlider.value = (totalSuccess / importantCounter);
            }
            else
            {
                // 1.69f is shown when every entry is zero, as after a refresh cleared the history.
                S_BenchSlider.value = 1.69f;
            }

            // Also labels the neighbouring levels below and above the current one.
            RewardWindowAnim.GetComponent<AsignArray>().Asigned[9].transform.GetChild(1).GetChild(0).GetChild(0).GetComponent<Text>().text = bench.difficulty.ToString();
            S_DOWN.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().text = (bench.difficulty - 1).ToString();
            S_UP.transform.GetChild(0).GetChild(0).GetChild(0).GetComponent<Text>().text = (bench.difficulty + 1).ToString();

            // The arrow toward a level beyond either limit is hidden.
            if (bench.minDifficulty == bench.difficulty)
            {
                S_DOWN.gameObject.SetActive(false);
            }

            if (bench.maxDifficulty == bench.difficulty)
            {
                S_UP.gameObject.SetActive(false);
            }

            // This run's place was just written into the first free entry, so a zero first entry
            // means the refresh cleared the history here and the level-change panel is shown.
            if (bench.placeHistory.Length != 0 && bench.placeHistory[0] == 0)
            {
                RewardWindowAnim.GetComponent<AsignArray>().Asigned[9].transform.GetChild(3).gameObject.SetActive(true);

                // Child 1 appears when the saved level is above currentBench's level, child 2 when
                // below, child 3 when equal; child 4 shows the new level.
                if (BenchmarkScript.currentBench.difficulty < bench.difficulty)
                {
                    RewardWindowAnim.GetComponent<AsignArray>().Asigned[9].transform.GetChild(3).GetChild(1).gameObject.SetActive(true);
                }
                else if (BenchmarkScript.currentBench.difficulty > bench.difficulty)
                {
                    RewardWindowAnim.GetComponent<AsignArray>().Asigned[9].transform.GetChild(3).GetChild(2).gameObject.SetActive(true);
                }
                else
                {
                    RewardWindowAnim.GetComponent<AsignArray>().Asigned[9].transform.GetChild(3).GetChild(3).gameObject.SetActive(true);
                }
                RewardWindowAnim.GetComponent<AsignArray>().Asigned[9].transform.GetChild(3).GetChild(4).GetChild(1).GetComponent<Text>().text = bench.difficulty.ToString();
            }

            //rep bar//
            if(bench.minDifficulty != 0 && bench.maxDifficulty != 0)
            {
                // Child 4 is hidden when both difficulty limits are non-zero.
                RewardWindowAnim.GetComponent<AsignArray>().Asigned[9].transform.GetChild(4).gameObject.SetActive(false);
            }
        }


        // Saves after money, BTC, XP and item boxes were updated.
        AllItems.instance.SaveAll();
    }

    /// <summary>
    /// Pays the cash reward for the place a second time and shows the doubled amount.
    /// </summary>
    public void DoubleReward()
    {
        if (BenchmarkScript.currentBench.cashRewards.Length > BenchmarkScript.Opponents[0].place - 1)
        {
            RewardWindowAnim.GetComponent<AsignArray>().Asigned[4].transform.GetChild(0).GetComponent<Text>().text = (BenchmarkScript.currentBench.cashRewards[BenchmarkScript.Opponents[0].place - 1] * 2).ToString() + " $";
            AllItems.instance.money += BenchmarkScript.currentBench.cashRewards[BenchmarkScript.Opponents[0].place - 1];
        }
    }

    /// <summary>
    /// Lists every opponent in ranked order with formatted score, cash reward, item icon and a
    /// button opening that PC's parts. Guess events go home instead.
    /// </summary>
    public void OpenWindow_Leaderboard()
    {
        if(BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_GUESS)
        {
            GoHome();
        }
        // Score-ranked types sort with false and eco events with true, so index 0 after sorting is
        // rank 1.
        if (BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_NORMAL 
            || BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_POTATO
            || BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_FPS_DOLLAR 
            || BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_BETTING
            || BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_FPS_W
            || BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_SPONSORED
            )
        {
            BenchmarkScript.SortPlayersByScore(false);
        }
        if (BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_ECO)
        {
            BenchmarkScript.SortPlayersByScore(true);
        }

        UIstageID = 4;
        LeaderboardAnim.GoForward();
        LeaderboardAnim.gameObject.SetActive(true);
        for (int i = 0; i < BenchmarkScript.Opponents.Count; i++)
        {
            var bar = Instantiate(LeaderboardBarPref, LeaderboardContent.transform);
            // The top three bars take their rank's sprite on every child except the last.
            if(i == 0)
            {
                for (int j = 0; j < bar.transform.childCount - 1; j++)
                {
                    bar.transform.GetChild(j).GetComponent<Image>().sprite = LeaderboardBarSprites[i];
                }
            }
            else if (i == 1)
            {
                for (int j = 0; j < bar.transform.childCount - 1; j++)
                {
                    bar.transform.GetChild(j).GetComponent<Image>().sprite = LeaderboardBarSprites[i];
                }
            }
            else if (i == 2)
            {
                for (int j = 0; j < bar.transform.childCount - 1; j++)
                {
                    bar.transform.GetChild(j).GetComponent<Image>().sprite = LeaderboardBarSprites[i];
                }
            }


            // After sorting, bar i shows rank i plus one.
            bar.GetComponent<AsignArray>().Asigned[0].GetComponent<Text>().text = (i + 1).ToString();
            bar.GetComponent<AsignArray>().Asigned[1].GetComponent<Text>().text = BenchmarkScript.Opponents[i].name;
            bar.GetComponent<AsignArray>().Asigned[2].GetComponent<Text>().text = string.Empty;
            // Scores from 990 up are split into thousands and a three-digit remainder: 12345
            // becomes "12" + " " + "345", and 5007 becomes "5 007" after two zeros are padded.
            // Smaller scores show only their value below 1000.
            if (BenchmarkScript.Opponents[i].benchScore/1000 > 0.99f)
            {
                if(BenchmarkScript.Opponents[i].benchScore / 1000 >= 100)
                {
                    bar.GetComponent<AsignArray>().Asigned[2].GetComponent<Text>().text = BenchmarkScript.Opponents[i].benchScore.ToString().Substring(0, 3);
                }
                else if (BenchmarkScript.Opponents[i].benchScore / 1000 >= 10)
                {
                    bar.GetComponent<AsignArray>().Asigned[2].GetComponent<Text>().text = BenchmarkScript.Opponents[i].benchScore.ToString().Substring(0, 2);
                }
                else if (BenchmarkScript.Opponents[i].benchScore / 1000 >= 1)
                {
                    bar.GetComponent<AsignArray>().Asigned[2].GetComponent<Text>().text = BenchmarkScript.Opponents[i].benchScore.ToString().Substring(0, 1);
                }
                bar.GetComponent<AsignArray>().Asigned[2].GetComponent<Text>().text += " ";
                // Remainders below 100 get one zero and below 10 a second, keeping three digits
                // after the space.
                if((BenchmarkScript.Opponents[i].benchScore % 1000) < 100)
                {
                    bar.GetComponent<AsignArray>().Asigned[2].GetComponent<Text>().text += "0";
                }
                if ((BenchmarkScript.Opponents[i].benchScore % 1000) < 10)
                {
                    bar.GetComponent<AsignArray>().Asigned[2].GetComponent<Text>().text += "0";
                }
            }
            bar.GetComponent<AsignArray>().Asigned[2].GetComponent<Text>().text += ((BenchmarkScript.Opponents[i].benchScore % 1000).ToString());

            //reward
            if (BenchmarkScript.currentBench.cashRewards.Length > i)
            {
                // Rank i shows cashRewards[i], and ranks past the end of the array show "-".
                bar.GetComponent<AsignArray>().Asigned[3].GetComponent<Text>().text = BenchmarkScript.currentBench.cashRewards[i] + " $";
            }
            else
            {
                bar.GetComponent<AsignArray>().Asigned[3].GetComponent<Text>().text = "-";
            }

            // Copied for the lambda; after sorting, this opens the opponent now at that rank.
            int iTemp = i;
            bar.GetComponent<AsignArray>().Asigned[5].GetComponent<Button>().onClick.AddListener(() => CheckPCPressed(iTemp));
            //image
            if (BenchmarkScript.currentBench.itemRewards.Length > i && BenchmarkScript.currentBench.itemRewards[i] != null)
            {
                // The icon appears only for ranks with a non-null item reward.
                bar.GetComponent<AsignArray>().Asigned[4].GetComponent<Image>().sprite = BenchmarkScript.currentBench.itemRewards[i].sprite;
                bar.GetComponent<AsignArray>().Asigned[4].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Place is one plus the number of opponents that rank strictly better; ties share a place and
    /// the player never counts against itself. With scores 5000 for the player and 7000, 5000, 3000
    /// for the others, the place is 2.
    /// </summary>
    int PlayerPlace(Opponent player)
    {
        int place = 1;
        if (BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_NORMAL 
            || BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_POTATO 
            || BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_FPS_DOLLAR
            || BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_BETTING
            || BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_FPS_W
            || BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_SPONSORED
            )
        {
            for (int i = 0; i < BenchmarkScript.Opponents.Count; i++)
            {
                if (BenchmarkScript.Opponents[i].benchScore > player.benchScore)
                {
                    place++;
                }
            }
        }
        // Eco events rank by fewer watts, so lower scores count as better.
        if (BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_ECO)
        {
            for (int i = 0; i < BenchmarkScript.Opponents.Count; i++)
            {
                if (BenchmarkScript.Opponents[i].benchScore < player.benchScore)
                {
                    place++;
                }
            }
        }

        return place;
    }

    /// <summary>
    /// Betting ranks the voted PC, not the player's own: one plus every other opponent scoring
    /// above it.
    /// </summary>
    int BENCHMARK_SPECIFIC_BETTING_PlayerPlace()
    {
        int place = 1;
        for(int i = 0; i < BenchmarkScript.Opponents.Count; i++)
        {
            if(i != votePCID)
            {
                if(BenchmarkScript.Opponents[i].benchScore > BenchmarkScript.Opponents[votePCID].benchScore)
                {
                    place++;
                }
            }
        }
        return place;
    }

    /// <summary>
    /// Loads the scene at build index 0.
    /// </summary>
    public void GoHome()
    {
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Opens the part list of the opponent at index id with its name, price and power.
    /// </summary>
    void CheckPCPressed(int id)
    {
        Debug.Log(id);
        OpenWindow_CheckPC(BenchmarkScript.Opponents[id].PC, BenchmarkScript.Opponents[id].name, BenchmarkScript.Opponents[id].buildPrice, BenchmarkScript.Opponents[id].buildPower);
    }

    //build//
    public void BuildAllPCs()
    {
        // Non-guess events build one view per opponent, skip the one named "you", and hide views
        // without an opponent. When the player has a PC, view 0 is then built with BuildPC. Guess
        // events build only view 0 for Opponents[0], which Guess_NextPC refills.
        if (BenchmarkScript.currentBench.type != EventInfo.EVENT_TYPE.B_GUESS)
        {
            for (int i = 0; i < PCScripts.Count; i++)
            {
                if (BenchmarkScript.Opponents.Count > i)
                {
                    if(BenchmarkScript.Opponents[i].name != "you")
                    {
                        PCScripts[i].InitiateBuildingPCWithAnim(BenchmarkScript.Opponents[i].PC);
                    }
                }
                else
                {
                    PCScripts[i].gameObject.SetActive(false);
                }
            }
            //if player has PC - assign him first PC//
            if (AllItems.instance.PlayerPC != null)
            {
                PCScripts[0].BuildPC(BenchmarkScript.Opponents[0].PC);
            }
        }
        else
        {
            PCScripts[0].InitiateBuildingPCWithAnim(BenchmarkScript.Opponents[0].PC);
        }
    }

    public void PCBuildFinished(Assign_Int script)
    {
        Debug.Log("PC Build Finished");

        // The index set by LoadBenchmarkInfoToScene ties the finished view to its flag, name,
        // slider and opponent.
        int id = script.integer;

        // Sized on the first report, so every opponent must exist before any build finishes.
        if(pcBuildFinished.Length == 0)
        {
            pcBuildFinished = new bool[BenchmarkScript.Opponents.Count];
        }
        pcBuildFinished[id] = true;
        PCNames[id].SetActive(true);

        // Betting events show each PC's check and vote buttons as soon as it is built and wait for
        // a vote instead of offering a boost.
        if(BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_BETTING)
        {
            PCScripts[id].GetComponent<AsignArray>().Asigned[0].SetActive(true);
            PCScripts[id].gameObject.GetComponent<AsignArray>().Asigned[1].SetActive(true);
        }
        else if (BenchmarkScript.currentBench.type == EventInfo.EVENT_TYPE.B_GUESS)
        {
            // Guess events hide the name, so it does not give the answer away, and open the
            // guessing window.
            PCNames[id].SetActive(false);
            Guess_OpenSliderWindow();
        }
        else
        {
            // Stops at the first unfinished build; only when the last index is reached with all
            // built, and the player has a PC, does the boost window open two seconds later.
            for (int i = 0; i < pcBuildFinished.Length; i++)
            {
                if (!pcBuildFinished[i])
                {
                    break;
                }
                if (i == pcBuildFinished.Length - 1 && AllItems.instance.PlayerPC != null)
                {
                    Invoke("OpenWindow_ChooseBoost", 2f);
                }
            }
        }

        PCScripts[id].GetComponent<AsignGameObjects>().Obj_2.SetActive(true);
        PCNames[id].transform.GetChild(0).GetComponent<Text>().text = BenchmarkScript.Opponents[id].name;
        // Views narrower than 200 units get a fixed 20-point name font.
        if(PCScripts[id].GetComponent<RectTransform>().rect.width < 200)
        {
            PCNames[id].transform.GetChild(0).GetComponent<Text>().fontSize = 20;
        }
    }

    /// <summary>
    /// Returns the previous choice's button to white, marks the new one green and shows the confirm
    /// button.
    /// </summary>
    public void VoteForPC(int voteID)
    {
        PCScripts[votePCID].gameObject.GetComponent<AsignArray>().Asigned[1].GetComponent<Image>().color = Color.white;
        votePCID = voteID;
        PCScripts[voteID].gameObject.GetComponent<AsignArray>().Asigned[1].GetComponent<Image>().color = Color.green;
        VoteConfirmButton.SetActive(true);
    }

    /// <summary>
    /// Writes the day-advance keys, shows the check-PC button for view 0 and opens the slider
    /// window.
    /// </summary>
    public void Guess_OpenSliderWindow()
    {
        PlayerPrefs.SetInt(AllItems.instance.currentSaveName + "NextDay", 1);
        PlayerPrefs.SetString(AllItems.instance.currentSaveName + "NextDay_benchSpawnDict", BenchmarkScript.currentBench.spawn_dict);
        Guess_CheckPC.onClick.AddListener(()=>CheckPCPressed(0));
        Guess_CheckPC.gameObject.SetActive(true);

        // The slider never goes below Guess_accuracy, so the lower end of the guessed range stays
        // at or above 0.
        Guess_Slider.minValue = BenchmarkScript.Guess_accuracy;
        Guess_Window.SetActive(true);
        Guess_SliderValueChanged();
    }

    public void Guess_SliderValueChanged()
    {
        // With Guess_accuracy 50 and slider value 300, it reads "250 w - 300 w".
        Guess_Value.text = (Guess_Slider.value - BenchmarkScript.Guess_accuracy) + " w - " + Guess_Slider.value + " w";
    }

    /// <summary>
    /// Scores one guess against opponent 0's power and shows the answer, the chosen range and a
    /// correct or wrong mark; stage 8 makes the next skip show the next PC.
    /// </summary>
    public void Guess_Confirm()
    {
        PlayerPrefs.SetInt(AllItems.instance.currentSaveName + "NextDay", 1);
        UIstageID = 8;
        Guess_Window.SetActive(false);
        PCScripts[0].GetComponent<AsignArray>().Asigned[0].GetComponent<Rotate>().GoBack();
        int prawda = BenchmarkScript.Opponents[0].buildPower;
        Guess_AnswerText.text = prawda + " w";
        Guess_AnswerWindow.SetActive(true);
        Guess_ChoiceText.text = (Guess_Slider.value - BenchmarkScript.Guess_accuracy) + " - " + Guess_Slider.value;
        Guess_ChoiceWindow.SetActive(true);
        Guess_totalGuesses++;
        // Both ends count: with range 250 to 300, a power of 250 or 300 is correct and 301 is
        // wrong.
        if((Guess_Slider.value - BenchmarkScript.Guess_accuracy) <= prawda && Guess_Slider.value >= prawda)
        {
            Guess_Correct.SetActive(true);
            Guess_Correct.GetComponent<TextSizeAnim>().GoForward();
            Guess_correctGuesses++;
        }
        else
        {
            Guess_Wrong.SetActive(true);
            Guess_Wrong.GetComponent<TextSizeAnim>().GoForward();
        }
        BackgroundButton.SetActive(true);
    }

    /// <summary>
    /// Clears the answer display and resets view 0, then drops Opponents[0]: A, B, C becomes B, C,
    /// C and the last entry is removed, leaving B, C.
    /// </summary>
    void Guess_NextPC()
    {
        Debug.Log("Show next PC");
        Guess_Wrong.SetActive(false);
        Guess_Correct.SetActive(false);
        Guess_AnswerWindow.SetActive(false);
        Guess_ChoiceWindow.SetActive(false);
        Guess_CheckPC.gameObject.SetActive(false);
        BackgroundButton.SetActive(false);
        PCScripts[0].ResetPC(0);
        for (int i = 0; i < BenchmarkScript.Opponents.Count; i++)
        {
            if (i + 1 < BenchmarkScript.Opponents.Count)
            {
                BenchmarkScript.Opponents[i] = BenchmarkScript.Opponents[i + 1];
            }

        }
        BenchmarkScript.Opponents.RemoveAt(BenchmarkScript.Opponents.Count - 1);
        Debug.Log(BenchmarkScript.Opponents.Count);
        if (BenchmarkScript.Opponents.Count == 0)
        {
            // When none are left, a blank Opponent is added because OpenWindow_Rewards writes the
            // place and score into Opponents[0].
            BenchmarkScript.Opponents.Add(new Opponent());
            OpenWindow_Rewards();
        }
        else
        {
            // Otherwise view 0 is built again for the new Opponents[0].
            BuildAllPCs();
        }

    }
}
