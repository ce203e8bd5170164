/*
 * Builds scene 2 from code. It makes the AllItems object and the canvas, then the Benchmark2
 * engine set up with the bot pick order, a scoring board and a BotOC. Next it makes the
 * BenchmarkUI, which points back to the engine and holds every window, all hidden until the UI
 * turns them on. Buttons are bound by method name through persistent listeners, so each name must
 * match a method on its target. The helpers Reward, Bar, LevelSlider, Pulse, Flip and PC build the
 * repeated structures. BuildSteps, BotSteps and BestBoard are also read by the bot test screen.
 */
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
public static partial class Bench
{
    /// <summary>Slot order of the build animation and of the check-PC list; slot 12 (the skin, which no bot fits) goes last.</summary>
    public static readonly int[] BuildSteps = { 6, 2, 5, 19, 24, 1, 7, 8, 9, 10, 11, 0, 25, 26, 27, 18, 20, 4, 3, 13, 14, 15, 16, 17, 21, 22, 23, 12 };
    /// <summary>Part categories in the order bots pick them: CPU, board, RAM, GPU, PSU, case, drives, case fans, GPU cooler, CPU cooler, paste.</summary>
    public static readonly int[] BotSteps = { 5, 2, 1, 0, 4, 6, 3, 11, 10, 9, 12 };

    /// <summary>
    /// Scene runs first so the AllItems object and the canvas exist. Tutorial runs last, so its
    /// objects are the canvas's last children and draw over the benchmark UI.
    /// </summary>
    public static void Build()
    {
        Transform canvas = B.Scene();
        Benchmark2 engine = B.Add<Benchmark2>("Benchmark", canvas);
        engine.Steps = BotSteps;
        // This is null when no catalogue board has SATA 3.
        engine.bestTempMOBO = BestBoard();
        // The overclocking helper lives on the engine's own object.
        engine.OCManager = engine.gameObject.AddComponent<BotOC>();

        BenchmarkUI ui = B.Add<BenchmarkUI>("BenchmarkUI", canvas);
        Transform u = ui.transform;
        ui.BenchmarkScript = engine;
        ui.PCBuildSteps = BuildSteps;
        ui.Background = B.Image("Background", u);
        ui.Background_Board = B.Image("Board", u, false);
        // This holds eight empty animation slots, alongside the eight pivot layouts built below.
        ui.BackgroundAnimations = new GameObject[8];
        ui.BenchPivots = new BenchmarkPivots[8];
        // Each of the eight layouts is inactive and holds eight PC rects plus a board rect.
        for (int p = 0; p < 8; p++)
        {
            BenchmarkPivots pivots = ui.BenchPivots[p] = B.Add<BenchmarkPivots>("Pivots" + (p + 1), u, false);
            pivots.PCs = new RectTransform[8];
            for (int i = 0; i < 8; i++)
            {
                pivots.PCs[i] = B.Obj("PC" + i, pivots.transform).GetComponent<RectTransform>();
                // x = i*240 - 840 puts PC0 at -840 and PC7 at 840, centred on 0. At a width of 220
                // this leaves a 20 gap between neighbours.
                pivots.PCs[i].anchoredPosition = new Vector2(i * 240 - 840, 0);
                pivots.PCs[i].sizeDelta = new Vector2(220, 300);
            }
            pivots.Board = B.Obj("Board", pivots.transform).GetComponent<RectTransform>();
        }
        ui.SponsorBoards = B.Sprites(4);
        ui.TrophySprites = B.Sprites(4);
        ui.LeaderboardBarSprites = B.Sprites(3);
        ui.colors = new[] { new Color(1, 0.84f, 0), new Color(0.75f, 0.75f, 0.75f), new Color(0.8f, 0.5f, 0.2f), Color.white };

        // There is a single template view. Each list starts with it, and its name plate and slider
        // are found by position.
        RepresentOnePC pc = PC("PC", B.Obj("PCs", u).transform, ui);
        ui.PCScripts = new List<RepresentOnePC> { pc };
        // This relies on PC adding Name and then Score as its last two children. Anything appended
        // after them in PC would shift these indexes.
        ui.PCNames = new List<GameObject> { pc.transform.GetChild(pc.transform.childCount - 2).gameObject };
        ui.PCSliders = new List<Slider> { pc.transform.GetChild(pc.transform.childCount - 1).GetComponent<Slider>() };

        ui.BackgroundButton = B.Image("BackgroundButton", u).gameObject;
        ui.VoteConfirmButton = B.Button("VoteConfirm", u, ui, "StartBenchmarkProcess").gameObject;
        ui.VoteConfirmButton.SetActive(false);
        ui.GeneralBlur = B.Image("Blur", u, false).gameObject;

        ui.BoostChooseWindow = B.Obj("BoostWindow", u, false);
        Transform w = ui.BoostChooseWindow.transform;
        // The carousel uses scroll id 2 and gets a back reference to the UI.
        ScrollViewGrid scroll = ui.BoostWindowScroll = B.Carousel("Scroll", w, 2);
        scroll.BenchmarkUI = ui;
        ui.BoostWindowContent = scroll.content;
        B.Button("Skip", w, ui, "SkipPartBoost");
        B.Button("Play", w, ui, "PlayMiniGame");
        // Each boost slot is a prefab 200 by 130 with an Image and an AssignItem.
        ui.BoostWindowSlotPref = B.Prefab("BoostSlot");
        ui.BoostWindowSlotPref.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 130);
        ui.BoostWindowSlotPref.AddComponent<Image>();
        ui.BoostWindowSlotPref.AddComponent<AssignItem>();

        // Index 0 is the click game and index 1 the paddle game. Both start inactive.
        ui.MiniGames = new GameObject[2];
        MiniGameHandler clickGame = B.Add<MiniGameHandler>("ClickSpeed", u, false);
        ui.MiniGames[0] = clickGame.gameObject;
        clickGame.BenchUI = ui;
        clickGame.time = 20;
        B.Button("Tap", clickGame.transform, clickGame, "Tap");
        MiniGameHandler2 paddleGame = B.Add<MiniGameHandler2>("PaddleGame", u, false);
        ui.MiniGames[1] = paddleGame.gameObject;
        paddleGame.BenchUI = ui;
        paddleGame.Paddle = B.Add<PaddleScript>("Paddle", paddleGame.transform);
        paddleGame.Paddle.gameObject.AddComponent<Rigidbody2D>();
        paddleGame.Paddle.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 20);
        // The walls turn the paddle 70 from the centre, so tier 3 (beyond 49) lies before each of them.
        foreach (int y in new[] { 90, -90 })
        {
            GameObject wall = B.Obj("Border", paddleGame.transform);
            // Unity throws when a tag is not defined in the project, so "Border" must exist in the
            // tag list.
            wall.tag = "Border";
            wall.AddComponent<BoxCollider2D>();
            // The walls are at y = 90 and -90 and are 20 high, so each spans 80 to 100 from the
            // centre.
            wall.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, y);
            wall.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 20);
        }
        // Stop calls StopNow on the paddle itself, not on the game handler.
        B.Button("Stop", paddleGame.transform, paddleGame.Paddle, "StopNow");

        // InfoSlot fills the inactive ItemInfoSlot with its name, picture, spec bars and more-info
        // button. Flip then gives the window its own card rotation.
        ItemInfoSlot info = B.InfoSlot(B.Add<ItemInfoSlot>("ItemInfo", u, false));
        ui.ItemInfoWindow = info.gameObject;
        Flip(ui.ItemInfoWindow);
        B.Button("Close", info.transform, ui, "CloseItemInfo");

        ui.CheckPCAnim = B.Add<InfoTextAnim>("CheckPC", u, false);
        Transform c = ui.CheckPCAnim.transform;
        ui.CheckPC_Title = B.Text("Title", c);
        ui.CheckPC_Title1 = B.Text("Title1", c);
        ui.CheckPC_Power = B.Text("Power", c);
        ui.CheckPC_Price = B.Text("Price", c);
        // The list is ScrollView, Viewport, Content, and rows are added under Content.
        ui.CheckPCContent = B.Obj("Content", B.Obj("Viewport", B.Add<ScrollRect>("ScrollView", c).transform).transform);
        B.Button("Back", c, ui, "Back_CheckPC");
        // The slot template is a prefab outside the scene, filled the same way as the item info
        // window.
        ui.CheckPC_ItemSlotPref = B.InfoSlot(B.Prefab("CheckPCSlot").AddComponent<ItemInfoSlot>()).gameObject;

        ui.LeaderboardAnim = B.Add<InfoTextAnim>("Leaderboard", u, false);
        ui.LeaderboardContent = B.Obj("Content", ui.LeaderboardAnim.transform);
        B.Button("Home", ui.LeaderboardAnim.transform, ui, "GoHome");
        GameObject bar = ui.LeaderboardBarPref = B.Prefab("LeaderboardBar");
        B.Image("Back", bar.transform);
        Transform row = B.Obj("Row", bar.transform).transform;
        AsignArray barFields = bar.AddComponent<AsignArray>();
        // The AsignArray order is Place, Name, Score and Reward at 0 to 3, Item at 4 and Check at
        // 5. In the hierarchy, Item and Check are created first, because the Concat array is built
        // before ToArray runs the deferred Select.
        barFields.Asigned = new[] { "Place", "Name", "Score", "Reward" }.Select(n => B.Text(n, row).gameObject)
            .Concat(new[] { B.Image("Item", row, false).gameObject, B.Button("Check", row).gameObject }).ToArray();

        ui.RewardWindowAnim = B.Add<BarsFlowAnim>("Rewards", u, false);
        Reward(ui);

        ui.LoadIndicator = B.Obj("LoadIndicator", u, false);
        FillAnim fill = ui.LoadIndicator.AddComponent<FillAnim>();
        fill.content = B.Image("Fill", ui.LoadIndicator.transform);
        // fillAmount only has an effect on a Filled image, so the type must be set for FillAnim's
        // content.
        fill.content.type = Image.Type.Filled;
        fill.increaseAmmount = 0.05f;
        fill.waitSeconds = 0.02f;
        // Clicking the load indicator calls SkipScene.
        ui.LoadIndicator.AddComponent<Button>().onClick.AddPersistentListener(ui, "SkipScene");

        ui.Guess_Window = B.Obj("Guess", u, false);
        Transform g = ui.Guess_Window.transform;
        ui.Guess_Slider = B.Add<Slider>("GuessSlider", g);
        // The slider keeps Unity's default minimum of 0, so guesses are whole numbers from 0 to
        // 1500.
        ui.Guess_Slider.maxValue = 1500;
        ui.Guess_Slider.wholeNumbers = true;
        ui.Guess_Slider.onValueChanged.AddPersistentListener(ui, "Guess_SliderValueChanged");
        ui.Guess_Value = B.Text("Value", g);
        B.Button("Confirm", g, ui, "Guess_Confirm");
        // The guess check-PC button sits on the UI root and starts hidden.
        ui.Guess_CheckPC = B.Button("GuessCheckPC", u);
        ui.Guess_CheckPC.gameObject.SetActive(false);
        // Both answer labels start hidden with their size pulse attached.
        ui.Guess_Correct = Pulse("Correct", u, "Correct!");
        ui.Guess_Wrong = Pulse("Wrong", u, "Wrong");
        ui.Guess_AnswerWindow = B.Obj("Answer", u, false);
        ui.Guess_AnswerText = B.Text("Text", ui.Guess_AnswerWindow.transform);
        ui.Guess_ChoiceWindow = B.Obj("Choice", u, false);
        ui.Guess_ChoiceText = B.Text("Text", ui.Guess_ChoiceWindow.transform);
        Tutorial(canvas);
    }

    /// <summary>
    /// A partial method with no implementing part is dropped along with its call, so this scene
    /// still builds without the tutorial file.
    /// </summary>
    static partial void Tutorial(Transform canvas);

    /// <summary>The reward window: its AsignArray lists the bars (3 and 6 unused); [9] is the difficulty panel.</summary>
    static void Reward(BenchmarkUI ui)
    {
        // The window's AsignArray is filled by index, so the UI reads each bar by these positions.
        Transform r = ui.RewardWindowAnim.transform;
        GameObject[] a = new GameObject[11];
        a[0] = Bar("Message", r);
        // Place is an Image with a Text child rather than a Bar, so its text is not a Bar's child
        // 0 in the same way.
        a[1] = B.Image("Place", r).gameObject;
        B.Text("Text", a[1].transform);
        a[2] = Bar("Highscore", r);
        a[4] = Bar("Cash", r);
        a[5] = Bar("Item", r);
        // The item bar's children are Text, then Frame with its Image, then None.
        B.Image("Image", B.Obj("Frame", a[5].transform).transform);
        B.Obj("None", a[5].transform);
        a[7] = B.Image("Trophy", r).gameObject;
        a[8] = Bar("BTC", r);
        B.Image("Icon", a[8].transform);
        B.Obj("None", a[8].transform);
        // The difficulty panel has the Down, Up and Average sliders, a level label, a change bar,
        // a hidden marker and a rep bar.
        Transform d = (a[9] = B.Obj("Difficulty", r)).transform;
        Transform sliders = B.Obj("Sliders", d).transform;
        ui.S_DOWN = LevelSlider("Down", sliders);
        ui.S_UP = LevelSlider("Up", sliders);
        ui.S_BenchSlider = B.Add<Slider>("Average", sliders);
        B.Text("Text", B.Obj("Level", B.Obj("Difficulty", d).transform).transform);
        Bar("LevelChange", d);
        // The marker starts hidden. Its Up, Down and Same images start hidden too, and only its
        // New level text and Level bar start active.
        Transform marker = B.Obj("Marker", d, false).transform;
        B.Text("Text", marker, "New level");
        foreach (string n in new[] { "Up", "Down", "Same" }) B.Image(n, marker, false);
        B.Text("Value", Bar("Level", marker).transform);
        B.Image("RepBar", d);
        a[10] = Bar("XP", r);
        B.Image("Icon", a[10].transform);
        B.Obj("None", a[10].transform);
        // The array is assigned only after every entry is built. Entries 3 and 6 stay null.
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
        // The handle's knob carries a Text child for the slider's label.
        Slider s = B.Add<Slider>(name, parent);
        B.Text("Text", B.Obj("Knob", B.Obj("Handle", s.transform).transform).transform);
        return s;
    }

    static GameObject Pulse(string name, Transform parent, string text)
    {
        // The text is made active, given a size pulse from 30 to 40, then hidden. A component on
        // an inactive object does not update, so the pulse only runs once the label is shown.
        Text t = B.Text(name, parent, text);
        B.Pulse(t, 30, 40);
        t.gameObject.SetActive(false);
        return t.gameObject;
    }

    /// <summary>A Rotate card flip on an object's own rect.</summary>
    static Rotate Flip(GameObject go)
    {
        // The rotation turns the object's own RectTransform with a smoothing of 10.
        Rotate r = go.AddComponent<Rotate>();
        r.content = go.GetComponent<RectTransform>();
        r.smoothing = 10;
        return r;
    }

    /// <summary>The board used to score the player's drives: a SATA 3 board from the catalogue.</summary>
    public static Item BestBoard() => Resources.LoadAll("Items/MOBOs", typeof(Item)).Cast<MOBO>().FirstOrDefault(m => m.SATA == "SATA 3");

    /// <summary>
    /// The PC view template: the PC drawing; the case panel again for the vote; the check and vote
    /// buttons; the build callback; then the name plate and the score slider, last.
    /// </summary>
    static RepresentOnePC PC(string name, Transform parent, BenchmarkUI ui)
    {
        // PCView draws the PC parts, CPUs, bays and slot groups under this view.
        RepresentOnePC pc = B.PCView(name, parent);
        Transform t = pc.transform;
        pc.PCBuildSteps = BuildSteps;
        // PCParts[6] is the Frame from PCDrawing, and its Obj_2 is the Panel child. The root's
        // AsignGameObjects gets that same panel object.
        pc.gameObject.AddComponent<AsignGameObjects>().Obj_2 = pc.PCParts[6].GetComponent<AsignGameObjects>().Obj_2;

        // This component is passed as the argument of the build callback, so PCBuildFinished
        // receives this view's Assign_Int.
        Assign_Int id = pc.gameObject.AddComponent<Assign_Int>();
        AsignArray buttons = pc.gameObject.AddComponent<AsignArray>();
        // The array holds Check at 0 and Vote at 1. ToArray creates them in that order.
        buttons.Asigned = new[] { "Check", "Vote" }.Select(n => B.Button(n, t).gameObject).ToArray();
        foreach (GameObject b in buttons.Asigned) { Flip(b); b.SetActive(false); }
        // The callback button is hidden and only carries the PCBuildFinished binding.
        pc.buildCallbackButton = B.Button("BuildCallback", t, ui, "PCBuildFinished", id);
        pc.buildCallbackButton.gameObject.SetActive(false);

        // Name and Score must stay the last two children, because Build reads them with childCount
        // - 2 and childCount - 1.
        B.Text("Text", B.Obj("Name", t, false).transform);
        Slider score = B.Add<Slider>("Score", t, false);
        Flip(score.gameObject);
        // The score's text pulses between sizes 20 and 26.
        B.Pulse(B.Text("Text", score.transform), 20, 26);
        return pc;
    }
}
