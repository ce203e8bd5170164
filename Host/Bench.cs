using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using B = Build;

/// <summary>
/// Scene 2: the benchmark event. The engine (Benchmark2 with its BotOC), the arena UI (BenchmarkUI):
/// one PC template cloned per participant, backgrounds, boost window, mini-games, item info,
/// check-PC, leaderboard, rewards, skip indicator, vote and guess controls.
/// </summary>
public static class Bench
{
    /// <summary>Slot order of the build animation and of the check-PC list; slot 12 holds nothing, so it goes last (never animated).</summary>
    public static readonly int[] BuildSteps = { 6, 2, 5, 19, 24, 1, 7, 8, 9, 10, 11, 0, 25, 26, 27, 18, 20, 4, 3, 13, 14, 15, 16, 17, 21, 22, 23, 12 };
    /// <summary>Part categories in the order bots pick them: CPU, board, RAM, GPU, PSU, case, drives, case fans, GPU cooler, CPU cooler, paste.</summary>
    public static readonly int[] BotSteps = { 5, 2, 1, 0, 4, 6, 3, 11, 10, 9, 12 };

    public static void Build()
    {
        B.AllItems();
        Transform canvas = B.Obj("Canvas").transform;
        Benchmark2 engine = B.Add<Benchmark2>("Benchmark", canvas);
        engine.Steps = BotSteps;
        engine.bestTempMOBO = BestBoard();
        engine.OCManager = engine.gameObject.AddComponent<BotOC>();

        BenchmarkUI ui = B.Add<BenchmarkUI>("BenchmarkUI", canvas);
        Transform u = ui.transform;
        ui.BenchmarkScript = engine;
        ui.PCBuildSteps = BuildSteps;
        ui.Background = B.Image("Background", u);
        ui.Background_Board = B.Image("Board", u, false);
        ui.BackgroundAnimations = new GameObject[8];
        ui.BenchPivots = new BenchmarkPivots[8];
        for (int p = 0; p < 8; p++)
        {
            BenchmarkPivots pivots = ui.BenchPivots[p] = B.Add<BenchmarkPivots>("Pivots" + (p + 1), u, false);
            pivots.PCs = new RectTransform[8];
            for (int i = 0; i < 8; i++)
            {
                pivots.PCs[i] = B.Obj("PC" + i, pivots.transform).GetComponent<RectTransform>();
                pivots.PCs[i].anchoredPosition = new Vector2(i * 240 - 840, 0);
                pivots.PCs[i].sizeDelta = new Vector2(220, 300);
            }
            pivots.Board = B.Obj("Board", pivots.transform).GetComponent<RectTransform>();
        }
        ui.SponsorBoards = Sprites(4);
        ui.TrophySprites = Sprites(4);
        ui.LeaderboardBarSprites = Sprites(3);
        ui.colors = new[] { new Color(1, 0.84f, 0), new Color(0.75f, 0.75f, 0.75f), new Color(0.8f, 0.5f, 0.2f), Color.white };

        RepresentOnePC pc = PC("PC", B.Obj("PCs", u).transform, ui);
        ui.PCScripts = new List<RepresentOnePC> { pc };
        ui.PCNames = new List<GameObject> { pc.transform.GetChild(pc.transform.childCount - 2).gameObject };
        ui.PCSliders = new List<Slider> { pc.transform.GetChild(pc.transform.childCount - 1).GetComponent<Slider>() };

        ui.BackgroundButton = B.Image("BackgroundButton", u).gameObject;
        ui.VoteConfirmButton = B.Button("VoteConfirm", u, ui, "StartBenchmarkProcess").gameObject;
        ui.VoteConfirmButton.SetActive(false);
        ui.GeneralBlur = B.Image("Blur", u, false).gameObject;

        ui.BoostChooseWindow = B.Obj("BoostWindow", u, false);
        Transform w = ui.BoostChooseWindow.transform;
        ScrollViewGrid scroll = ui.BoostWindowScroll = B.Add<ScrollViewGrid>("Scroll", w);
        scroll.scrollIdentificationID = 2;
        scroll.BenchmarkUI = ui;
        scroll.scrollObject = scroll.gameObject.AddComponent<ScrollRect>();
        scroll.content = ui.BoostWindowContent = B.Add<HorizontalLayoutGroup>("Content", scroll.transform).gameObject;
        scroll.center = B.Obj("Center", w);
        B.Button("Skip", w, ui, "SkipPartBoost");
        B.Button("Play", w, ui, "PlayMiniGame");
        ui.BoostWindowSlotPref = B.Prefab("BoostSlot");
        ui.BoostWindowSlotPref.AddComponent<RectTransform>().sizeDelta = new Vector2(200, 130);
        ui.BoostWindowSlotPref.AddComponent<Image>();
        ui.BoostWindowSlotPref.AddComponent<AssignItem>();

        ui.MiniGames = new GameObject[2];
        ui.MiniGames[0] = B.Obj("ClickSpeed", u, false);
        Button done = B.Button("Done", ui.MiniGames[0].transform, ui, "MiniGameFinished", 0);
        done.onClick.AddPersistentListener(ui.MiniGames[0], "SetActive", false);
        MiniGameHandler2 paddleGame = B.Add<MiniGameHandler2>("PaddleGame", u, false);
        ui.MiniGames[1] = paddleGame.gameObject;
        paddleGame.BenchUI = ui;
        paddleGame.Paddle = B.Add<PaddleScript>("Paddle", paddleGame.transform);
        paddleGame.Paddle.gameObject.AddComponent<Rigidbody2D>();
        B.Button("Stop", paddleGame.transform, paddleGame.Paddle, "StopNow");

        ItemInfoSlot info = InfoSlot(B.Add<ItemInfoSlot>("ItemInfo", u, false));
        ui.ItemInfoWindow = info.gameObject;
        Flip(ui.ItemInfoWindow);
        B.Button("Close", info.transform, ui, "CloseItemInfo");

        ui.CheckPCAnim = B.Add<InfoTextAnim>("CheckPC", u, false);
        Transform c = ui.CheckPCAnim.transform;
        ui.CheckPC_Title = B.Text("Title", c);
        ui.CheckPC_Title1 = B.Text("Title1", c);
        ui.CheckPC_Power = B.Text("Power", c);
        ui.CheckPC_Price = B.Text("Price", c);
        ui.CheckPCContent = B.Obj("Content", B.Obj("Viewport", B.Add<ScrollRect>("ScrollView", c).transform).transform);
        B.Button("Back", c, ui, "Back_CheckPC");
        GameObject slotPref = B.Prefab("CheckPCSlot");
        ui.CheckPC_ItemSlotPref = InfoSlot(slotPref.AddComponent<ItemInfoSlot>()).gameObject;

        ui.LeaderboardAnim = B.Add<InfoTextAnim>("Leaderboard", u, false);
        ui.LeaderboardContent = B.Obj("Content", ui.LeaderboardAnim.transform);
        B.Button("Home", ui.LeaderboardAnim.transform, ui, "GoHome");
        GameObject bar = ui.LeaderboardBarPref = B.Prefab("LeaderboardBar");
        B.Image("Back", bar.transform);
        Transform row = B.Obj("Row", bar.transform).transform;
        AsignArray barFields = bar.AddComponent<AsignArray>();
        barFields.Asigned = new[] { "Place", "Name", "Score", "Reward" }.Select(n => B.Text(n, row).gameObject)
            .Concat(new[] { B.Image("Item", row, false).gameObject, B.Button("Check", row).gameObject }).ToArray();

        ui.RewardWindowAnim = B.Add<BarsFlowAnim>("Rewards", u, false);
        Reward(ui);

        ui.LoadIndicator = B.Obj("LoadIndicator", u, false);
        FillAnim fill = ui.LoadIndicator.AddComponent<FillAnim>();
        fill.content = B.Image("Fill", ui.LoadIndicator.transform);
        fill.content.type = Image.Type.Filled;
        fill.increaseAmmount = 0.05f;
        fill.waitSeconds = 0.02f;
        ui.LoadIndicator.AddComponent<Button>().onClick.AddPersistentListener(ui, "SkipScene");

        ui.Guess_Window = B.Obj("Guess", u, false);
        Transform g = ui.Guess_Window.transform;
        ui.Guess_Slider = B.Add<Slider>("GuessSlider", g);
        ui.Guess_Slider.maxValue = 1500;
        ui.Guess_Slider.wholeNumbers = true;
        ui.Guess_Slider.onValueChanged.AddPersistentListener(ui, "Guess_SliderValueChanged");
        ui.Guess_Value = B.Text("Value", g);
        B.Button("Confirm", g, ui, "Guess_Confirm");
        ui.Guess_CheckPC = B.Button("GuessCheckPC", u);
        ui.Guess_CheckPC.gameObject.SetActive(false);
        ui.Guess_Correct = Pulse("Correct", u, "Correct!");
        ui.Guess_Wrong = Pulse("Wrong", u, "Wrong");
        ui.Guess_AnswerWindow = B.Obj("Answer", u, false);
        ui.Guess_AnswerText = B.Text("Text", ui.Guess_AnswerWindow.transform);
        ui.Guess_ChoiceWindow = B.Obj("Choice", u, false);
        ui.Guess_ChoiceText = B.Text("Text", ui.Guess_ChoiceWindow.transform);
    }

    /// <summary>The reward window: its AsignArray lists the bars (3 and 6 unused); [9] is the difficulty panel.</summary>
    static void Reward(BenchmarkUI ui)
    {
        Transform r = ui.RewardWindowAnim.transform;
        GameObject[] a = new GameObject[11];
        a[0] = Bar("Message", r);
        a[1] = B.Image("Place", r).gameObject;
        B.Text("Text", a[1].transform);
        a[2] = Bar("Highscore", r);
        a[4] = Bar("Cash", r);
        a[5] = Bar("Item", r);
        B.Image("Image", B.Obj("Frame", a[5].transform).transform);
        B.Obj("None", a[5].transform);
        a[7] = B.Image("Trophy", r).gameObject;
        a[8] = Bar("BTC", r);
        B.Image("Icon", a[8].transform);
        B.Obj("None", a[8].transform);
        Transform d = (a[9] = B.Obj("Difficulty", r)).transform;
        Transform sliders = B.Obj("Sliders", d).transform;
        ui.S_DOWN = LevelSlider("Down", sliders);
        ui.S_UP = LevelSlider("Up", sliders);
        ui.S_BenchSlider = B.Add<Slider>("Average", sliders);
        B.Text("Text", B.Obj("Level", B.Obj("Difficulty", d).transform).transform);
        Bar("LevelChange", d);
        Transform marker = B.Obj("Marker", d, false).transform;
        B.Text("Text", marker, "New level");
        foreach (string n in new[] { "Up", "Down", "Same" }) B.Image(n, marker, false);
        B.Text("Value", Bar("Level", marker).transform);
        B.Image("RepBar", d);
        a[10] = Bar("XP", r);
        ui.RewardWindowAnim.gameObject.AddComponent<AsignArray>().Asigned = a;
        B.Button("Double", r, ui, "DoubleReward");
    }

    /// <summary>A rewards bar: an object whose child 0 is its Text.</summary>
    static GameObject Bar(string name, Transform parent)
    {
        GameObject bar = B.Obj(name, parent);
        B.Text("Text", bar.transform);
        return bar;
    }

    static Slider LevelSlider(string name, Transform parent)
    {
        Slider s = B.Add<Slider>(name, parent);
        B.Text("Text", B.Obj("Knob", B.Obj("Handle", s.transform).transform).transform);
        return s;
    }

    static GameObject Pulse(string name, Transform parent, string text)
    {
        Text t = B.Text(name, parent, text);
        TextSizeAnim anim = t.gameObject.AddComponent<TextSizeAnim>();
        anim.text = t;
        anim.startSize = 30;
        anim.targetSize = 40;
        t.gameObject.SetActive(false);
        return t.gameObject;
    }

    /// <summary>A Rotate card flip on an object's own rect.</summary>
    static Rotate Flip(GameObject go)
    {
        Rotate r = go.AddComponent<Rotate>();
        r.content = go.GetComponent<RectTransform>();
        r.smoothing = 10;
        return r;
    }

    static Sprite[] Sprites(int n) => Enumerable.Repeat(B.Blank, n).ToArray();

    /// <summary>The board used to score the player's drives: a SATA 3 board from the catalogue.</summary>
    public static Item BestBoard() => Resources.LoadAll("Items/MOBOs", typeof(Item)).Cast<MOBO>().FirstOrDefault(m => m.SATA == "SATA 3");

    /// <summary>Fills an ItemInfoSlot: name, image with two case overlays, nine spec bars (label, value), more/less info.</summary>
    public static ItemInfoSlot InfoSlot(ItemInfoSlot slot)
    {
        Transform t = slot.transform;
        slot.NameTxt = B.Text("Name", t);
        slot.ItemImage = B.Image("Image", t);
        foreach (string n in new[] { "Front", "Panel" }) B.Image(n, slot.ItemImage.transform).gameObject.AddComponent<DeactivateSelf>();
        slot.overclockedIcon = B.Image("Overclocked", t, false).gameObject;
        slot.lessInfoWindow = B.Obj("LessInfo", t);
        slot.MoreInfoAnim = B.Add<xyScaleAnim>("MoreInfo", t);
        slot.SpecsContentBars = new GameObject[9];
        for (int i = 0; i < 9; i++)
        {
            slot.SpecsContentBars[i] = B.Obj("Bar" + i, slot.MoreInfoAnim.transform);
            B.Text("Label", slot.SpecsContentBars[i].transform, i == 0 ? "Score" : i == 1 ? "Price" : i == 8 ? "Power" : "");
            B.Text("Value", slot.SpecsContentBars[i].transform);
        }
        slot.MoreInfoButton = B.Button("MoreInfoButton", t, slot, "MoreInfo");
        return slot;
    }

    /// <summary>
    /// The PC view template: 28 part slots (the case with its front and panel, the cooler with air
    /// and water views), CPU variants, board slot groups, one drive bay per case; the check and
    /// vote buttons; the build callback; then the name plate and the score slider, last.
    /// </summary>
    static RepresentOnePC PC(string name, Transform parent, BenchmarkUI ui)
    {
        RepresentOnePC pc = B.Add<RepresentOnePC>(name, parent);
        Transform t = pc.transform;
        pc.EmptyCase = pc.Sprites_EkBlock = B.Blank;
        pc.PCBuildSteps = BuildSteps;
        pc.PCParts = Enumerable.Range(0, 28).Select(i => B.Image("Slot" + i, t, i == 6).gameObject).ToArray();
        AsignGameObjects sides = pc.PCParts[6].AddComponent<AsignGameObjects>();
        sides.Obj_1 = B.Image("Front", pc.PCParts[6].transform).gameObject;
        sides.Obj_2 = B.Image("Panel", pc.PCParts[6].transform).gameObject;
        sides.Obj_1.AddComponent<DeactivateSelf>();
        sides.Obj_2.AddComponent<DeactivateSelf>();
        pc.gameObject.AddComponent<AsignGameObjects>().Obj_2 = sides.Obj_2;
        B.Image("Air", pc.PCParts[19].transform, false);
        B.Image("Water", pc.PCParts[19].transform, false);
        pc.InsertedSocket = B.Image("Socket", t, false).gameObject;
        pc.InsertedCPUs1 = new[] { B.Image("CPU0", t, false).gameObject, B.Image("CPU1", t, false).gameObject };
        pc.DIMMSlotGroup = Group("DIMMs", t, 2);
        pc.PCIESlotGroup = Group("PCIEs", t, 3);
        pc.CPUSlotGroup = Group("Sockets", t, 2);
        pc.GPUCoolerExtGroup = Group("GPUCoolerExt", t, 3);
        int cases = Mathf.Max(1, Resources.LoadAll("Items/Cases", typeof(Item)).Length);
        pc.CaseDataSlots1 = Enumerable.Range(1, cases).Select(i => Group("Bay" + i, t, 6)).ToArray();
        foreach (GameObject bay in pc.CaseDataSlots1) bay.SetActive(false);

        Assign_Int id = pc.gameObject.AddComponent<Assign_Int>();
        AsignArray buttons = pc.gameObject.AddComponent<AsignArray>();
        buttons.Asigned = new[] { "Check", "Vote" }.Select(n => B.Button(n, t).gameObject).ToArray();
        foreach (GameObject b in buttons.Asigned) { Flip(b); b.SetActive(false); }
        pc.buildCallbackButton = B.Button("BuildCallback", t, ui, "PCBuildFinished", id);
        pc.buildCallbackButton.gameObject.SetActive(false);

        B.Text("Text", B.Obj("Name", t, false).transform);
        Slider score = B.Add<Slider>("Score", t, false);
        Flip(score.gameObject);
        TextSizeAnim label = B.Text("Text", score.transform).gameObject.AddComponent<TextSizeAnim>();
        label.text = label.GetComponent<Text>();
        label.startSize = 20;
        label.targetSize = 26;
        return pc;
    }

    /// <summary>An object with n inactive Image children.</summary>
    static GameObject Group(string name, Transform parent, int n)
    {
        GameObject group = B.Obj(name, parent);
        for (int i = 0; i < n; i++) B.Image(name + i, group.transform, false);
        return group;
    }
}
