/*
 * Creates scene 0's canvas and one object per manager script, keeps them in static fields and
 * wires their mutual references. It then builds the shared parts (reputation bar, slots, setup
 * window, save bar, settings) before handing over to the per-area partial methods. The calls in
 * Build run in a fixed order because later steps read what earlier ones made. Builds reparents the
 * slots and inventory content that Slots made, Menu reads the calendar's mail button, and Tutorial
 * reads the menu, the chooser's groups and the room's PC buttons. SlotType and TypeGroup decide
 * which slot group each slot button lands in.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using B = Build;

/// <summary>
/// Scene 0: the home workshop. This file makes the scene's script objects with what they need at
/// start, the game setup window, the save bar and the settings; each area of the scene (builds,
/// calendar, chooser, menu, tutorial) adds its own objects and fields in its own file.
/// </summary>
public static partial class Home
{
    /// <summary>
    /// These fields are shared by every partial file and are all set in Build, so none may be read
    /// before it runs.
    /// </summary>
    public static Transform canvas;
    public static UIManager ui;
    public static Inventory inventory;
    public static CalendarScript calendar;
    public static UnboxManager unbox;
    public static InventoryRestrictions invRestr;
    public static RepresentPC represent;
    public static SellManager sell;
    public static SpecsManager specs;
    public static OverclockManager overclock;
    public static BitcoinManager bitcoin;
    public static TutorialManager tutorial;
    public static BenchmarkChooseUI chooser;
    public static Cash cash;

    /// <summary>Slot → part type; part type → slot group (PCRestrictions.SlotGroups).</summary>
    static readonly int[] SlotType = { 0, 1, 2, 3, 4, 5, 6, 1, 1, 1, 1, 1, 7, 3, 3, 3, 3, 3, 8, 9, 10, 11, 11, 11, 12, 0, 0, 0 };
    /// <summary>
    /// One digit per part type, read as TypeGroup[type] - '0'. For example, RAM is type 1 and
    /// TypeGroup[1] is '4', so RAM goes to group 4. The digits are all 1 to 5, so no type maps to
    /// group 0.
    /// </summary>
    const string TypeGroup = "3415121132312";
    /// <summary>
    /// Indexed by part type; it names the slots and, after "All", fills the inventory filter in
    /// this order.
    /// </summary>
    static readonly string[] TypeName = { "GPU", "RAM", "Motherboard", "Storage", "PSU", "CPU", "Case", "Skin", "Bridge", "CPU cooler", "GPU cooler", "Case fan", "Thermal paste" };

    public static void Build()
    {
        // The canvas must exist first, because every object below is parented to it.
        canvas = B.Scene();
        ui = B.Add<UIManager>("UIManager", canvas);
        inventory = B.Add<Inventory>("InventoryManager", canvas);
        calendar = B.Add<CalendarScript>("Calendar", canvas);
        unbox = B.Add<UnboxManager>("UnboxManager", canvas);
        invRestr = B.Add<InventoryRestrictions>("InventoryRestrictions", canvas);
        represent = B.Add<RepresentPC>("Room", canvas);
        sell = B.Add<SellManager>("SellManager", canvas);
        specs = B.Add<SpecsManager>("SpecsManager", canvas);
        overclock = B.Add<OverclockManager>("OverclockManager", canvas);
        bitcoin = B.Add<BitcoinManager>("BitcoinManager", canvas);
        tutorial = B.Add<TutorialManager>("TutorialManager", canvas);
        chooser = B.Add<BenchmarkChooseUI>("BenchmarkChooser", canvas);
        cash = B.Cash("Money", canvas);
        // Joins only assigns references and adds the unbox icon and texts, so it depends on
        // nothing but the objects created above.
        Joins();
        Rep();
        Slots();
        Setup();
        SaveBar();
        Settings();
        // Builds must follow Slots, because it moves each PCRestrictions object and its SlotInfo
        // children into the build panels and reparents the inventory content.
        Builds();
        Calendar();
        Chooser();
        // Menu must follow Calendar and Chooser, since it hooks the mail button and hands the menu
        // the chooser. Tutorial comes last because it uses the menu's buttons.
        Menu();
        Tutorial();
    }

    static partial void Builds();
    static partial void Calendar();
    static partial void Chooser();
    static partial void Menu();
    static partial void Tutorial();

    /// <summary>The references between the script objects, as the inspector sets them.</summary>
    static void Joins()
    {
        ui.unboxScript = calendar.UnboxScript = unbox;
        ui.InvRestr = inventory.InvRestr = invRestr;
        ui.SellScript = sell;
        ui.InventoryScript = unbox.InventoryScript = invRestr.InventoryScript = sell.InvScript = tutorial.invScript = inventory;
        ui.PartSpecsScript = specs;
        ui.OCScript = overclock;
        ui.BitcoinScript = inventory.BitcoinScript = calendar.BTCManager = bitcoin;
        ui.DateScript = sell.DateScript = calendar;
        calendar.BenchChooseUI = chooser;
        inventory.PCRepr = represent;
        inventory.tutorial = unbox.tutorial = tutorial;
        sell.CashScript = cash;
        overclock.UIScript = bitcoin.UIScript = ui;
        unbox.UnboxIcon = B.Button("UnboxIcon", unbox.transform, unbox, "PressedOnShippmentButton").gameObject;
        unbox.CrateCountTxt = B.Text("CrateCount", unbox.UnboxIcon.transform);
        unbox.ShipmentText = B.Text("Text", B.Obj("Shipment", unbox.transform).transform);
    }

    /// <summary>The reputation bar on the home screen.</summary>
    static void Rep()
    {
        RepUI rep = B.Add<RepUI>("Rep", canvas);
        rep.Rep_Value = B.Image("Bar", rep.transform);
        rep.Rep_LevelTxt = B.Text("Level", rep.transform);
        rep.XPGainObj = B.Obj("XPGain", rep.transform, false);
        rep.XPGainTransform = rep.XPGainObj.GetComponent<RectTransform>();
    }

    /// <summary>
    /// The three builds' 28 slots (SlotInfo + Image + Button, child 0 ItemFrame, child 1 name),
    /// each in its slot group under PCRestrictions, and the inventory button prefab.
    /// </summary>
    static void Slots()
    {
        ui.PCSlotsParents = new GameObject[3];
        // One array is shared by inventory and invRestr, so the entries filled below are seen
        // through both.
        inventory.PCRestr = invRestr.PCrestrScript = new PCRestrictions[3];
        for (int pc = 0; pc < 3; pc++)
        {
            PCRestrictions r = inventory.PCRestr[pc] = B.Add<PCRestrictions>("PC" + (pc + 1) + "Slots", canvas, false);
            ui.PCSlotsParents[pc] = r.gameObject;
            r.SlotGroups = new GameObject[6];
            // Only group 0 starts active. Since no slot maps to it, it holds only what other files
            // add, such as the tutorial's Open buttons.
            for (int g = 0; g < 6; g++) r.SlotGroups[g] = B.Obj("Group" + g, r.transform, g == 0);
            r.SlotsInfo = new SlotInfo[28];
            for (int i = 0; i < 28; i++)
            {
                // For example, slot 12 has SlotType 7 (Skin), and TypeGroup[7] is '1', so it goes
                // under group 1.
                Button b = B.Button("Slot" + i, r.SlotGroups[TypeGroup[SlotType[i]] - '0'].transform);
                // Each slot button passes its own GameObject, so one UIManager handler serves all
                // 28 slots.
                b.onClick.AddPersistentListener(ui, "SlotSelected", b.gameObject);
                SlotInfo s = r.SlotsInfo[i] = b.gameObject.AddComponent<SlotInfo>();
                s.SlotIndex = i;
                s.Name = TypeName[SlotType[i]];
                s.NormalColor = Color.white;
                s.AvailableColor = Color.green;
                s.LockedColor = new Color(.5f, .5f, .5f);
                s.SelectedColor = new Color(1, 1, 0);
                // Slot 6 is the only slot of type 6, Case, so it alone gets the Frame with
                // overlays.
                PartFrame(b.transform, i == 6);
                s.NameText = B.Text("Name", b.transform, s.Name);
            }
        }
        GameObject item = inventory.ItemButtonPrefab = B.Prefab("ItemButton");
        item.AddComponent<Image>().sprite = B.Blank;
        ItemBox box = item.AddComponent<ItemBox>();
        box.NormalColor = Color.white;
        box.GreenColor = Color.green;
        box.RedColor = Color.red;
        box.OrangeColor = new Color(1, .5f, 0);
        // Clicking an item button calls ReplacePart on its ItemBox and passes the button's root
        // object.
        item.AddComponent<Button>().onClick.AddPersistentListener(box, "ReplacePart", item);
        B.Image("Background", item.transform);
        B.Frame("Part", item.transform).gameObject.AddComponent<ItemFrame>();
        B.Text("Name", item.transform);
        B.Image("Enhanced", item.transform, false);
        // Created here at canvas level; Builds later moves it into the inventory window.
        inventory.ItemButtonsContent = B.Obj("Inventory", canvas).transform;
    }

    /// <summary>The new-game window: mode, start date, tutorial, continue.</summary>
    static void Setup()
    {
        Transform w = B.Obj("GameStart", canvas, false).transform;
        ui.GameStartWindow = w.gameObject;
        Dropdown mode = B.Add<Dropdown>("Mode", w);
        // The caption starts as Normal, matching option 0 added below.
        mode.captionText = B.Text("Label", mode.transform, "Normal");
        mode.AddOptions(new List<string> { "Normal", "Sandbox" });
        // The dropdown, the input fields and the toggle each pass themselves as their listener's
        // argument.
        mode.onValueChanged.AddPersistentListener(ui, "GameModeChanged", mode);
        ui.SandboxStuff = B.Text("Sandbox", w, "Sandbox: unlimited money").gameObject;
        ui.SandboxStuff.SetActive(false);
        // The defaults are strings shown in the fields. Field also registers the named UIManager
        // method for the end of editing.
        ui.yearField = Field("StartYear", w, "2009", "ChangedYear");
        ui.monthField = Field("StartMonth", w, "1", "ChangedMonth");
        ui.dayField = Field("StartDay", w, "1", "ChangedDay");
        Toggle tut = B.Add<Toggle>("Tutorial", w);
        // The tutorial toggle starts on.
        tut.isOn = true;
        tut.onValueChanged.AddPersistentListener(ui, "ChangedTutorialMode", tut);
        B.Button("Continue", w, ui, "ContinueFromGameSetup");
    }

    /// <summary>A slot's part: an ItemFrame on an Image that hides itself when empty; the case's has the overlays.</summary>
    static void PartFrame(Transform slot, bool overlays)
    {
        // overlays chooses B.Frame over a plain Image. Either way, the object gets an ItemFrame
        // with the blank empty sprite and a DeactivateSelf.
        GameObject f = (overlays ? B.Frame("Part", slot) : B.Image("Part", slot)).gameObject;
        f.AddComponent<ItemFrame>().emptySprite = B.Blank;
        f.AddComponent<DeactivateSelf>();
    }

    static InputField Field(string name, Transform parent, string text, string method)
    {
        InputField f = B.Input(name, parent);
        f.text = text;
        f.onEndEdit.AddPersistentListener(ui, method, f);
        return f;
    }

    /// <summary>The save bar: per slot its date and colour, save, load and reset; the confirm window.</summary>
    static void SaveBar()
    {
        Transform bar = B.Obj("SaveBar", canvas).transform;
        ui.SaveFilesTxt = new Text[3];
        ui.SaveFilesImg = new Image[3];
        ui.SaveSelectedColor = Color.green;
        ui.SaveNeutralColor = Color.white;
        for (int i = 0; i < 3; i++)
        {
            // This is slot i's key prefix, for example PCS2_ when i = 1; Save, Load and Reset all
            // receive the same prefix.
            string save = "PCS" + (i + 1) + "_";
            ui.SaveFilesImg[i] = B.Image("Slot" + (i + 1), bar);
            Transform s = ui.SaveFilesImg[i].transform;
            ui.SaveFilesTxt[i] = B.Text("Date", s);
            B.Button("Save", s, ui, "SavePressed", save);
            B.Button("Load", s, ui, "LoadAllPressed", save);
            B.Button("Reset", s, ui, "ResetAllPressedNeedConfirm", save);
        }
        B.Button("SaveOtherData", bar, ui, "SaveOtherDataOnly");
        B.Button("ResetProgress", bar, ui, "ResetProgress");
        GameObject confirm = ui.MoreInfo_ConfirmWindow = B.Obj("Confirm", canvas, false);
        ui.MoreInfo_ConfirmText = B.Text("Text", confirm.transform);
        // Yes gets no listener here; only No closes the window.
        ui.MoreInfo_ConfirmButton = B.Button("Yes", confirm.transform);
        B.Button("No", confirm.transform, confirm, "SetActive", false);
    }

    /// <summary>Backup, mute, version, welcome window, links and the debug buttons.</summary>
    static void Settings()
    {
        B.Button("Backup", canvas, ui, "LoadBackupConfirmation");
        Transform backup = B.Obj("BackupInfo", canvas).transform;
        ui.LoadBackupTxt = B.Text("Text", backup);
        ui.LoadBackupConfirm = B.Obj("BackupConfirm", backup, false);
        B.Button("LoadBackup", ui.LoadBackupConfirm.transform, ui, "LoadBackup");

        Button mute = B.Button("Mute", canvas);
        ui.MuteScript = mute.gameObject.AddComponent<MuteUnmute>();
        mute.onClick.AddPersistentListener(ui.MuteScript, "Mute_Unmute");
        ui.MuteScript.buttonImage = mute.image;
        ui.MuteScript.mutedsprt = new Sprite { name = "muted" };
        ui.MuteScript.unmutedsprt = new Sprite { name = "unmuted" };

        ui.versionTxt = B.Text("Version", canvas);
        ui.Window_AdvancedWelcome = B.Obj("Welcome", canvas, false);
        B.Text("Text", ui.Window_AdvancedWelcome.transform, "Welcome to the Advanced edition");
        B.Button("Close", ui.Window_AdvancedWelcome.transform, ui, "CloseAdvancedWelcomeWindow");

        Transform links = B.Obj("Links", canvas).transform;
        // Makes one link button per public UIManager method named Rate or starting with GoTo, and
        // each button calls that method by name.
        foreach (System.Reflection.MethodInfo m in typeof(UIManager).GetMethods())
            if (m.Name == "Rate" || m.Name.StartsWith("GoTo")) B.Button(m.Name, links, ui, m.Name);
        // The edition's store badge (per platform) and logo (per edition).
        VersionController v = links.gameObject.AddComponent<VersionController>();
        Sprite[] Sprites(string kind) => new[] { new Sprite { name = kind + " badge" }, new Sprite { name = kind + " logo" } };
        v.iosImage = Sprites("ios");
        v.androidImage = Sprites("android");
        v.freeImage = Sprites("free");
        v.advancedImage = Sprites("advanced");
        // Find("Rate") relies on the loop above having made a Rate button. Without a public
        // UIManager.Rate, Find returns null and GetComponent throws.
        v.check_image = new[] { links.Find("Rate").GetComponent<Image>(), B.Image("Logo", links) };
        // These are paired by index with check_image: the Rate button's image follows the
        // platform, and the Logo follows the edition.
        v.check_platform = new[] { true, false };
        v.check_version = new[] { false, true };

        Transform debug = B.Obj("Debug", canvas).transform;
        // The 1000 is the argument passed to HACK_GIVEMONEY.
        B.Button("HACK_GIVEMONEY", debug, ui, "HACK_GIVEMONEY", 1000);
        B.Button("HACK_GENERATEPC", debug, ui, "HACK_GENERATEPC");
        B.Button("ResetBitcoins", debug, ui, "ResetBitcoins");
    }
}
