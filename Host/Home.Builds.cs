using UnityEngine;
using UnityEngine.UI;
using B = Build;

/// <summary>
/// Scene 0, builds: the room's three PCs, the build view around the core's slots, the inventory
/// window, the part and PC specs, the slot chooser, selling, overclocking and mining.
/// </summary>
public static partial class Home
{
    static partial void Builds()
    {
        UIManager u = ui;
        Room();

        // The build view: the core's slot parents inside one scaling panel per PC. The slots sit
        // on the slot parent itself, beside the groups (views): ChooseSlotToInsertPart reads the
        // board and case slots while the group of another type shows. Each gets its enhanced
        // marker (child 2).
        u.PCSlotMover = Mover("BuildSlots");
        u.PCPanelMove = new xyScaleAnim[3];
        for (int pc = 0; pc < 3; pc++)
        {
            u.PCPanelMove[pc] = B.Add<xyScaleAnim>("PCPanel" + (pc + 1), u.PCSlotMover.transform);
            u.PCSlotsParents[pc].transform.SetParent(u.PCPanelMove[pc].transform, false);
            foreach (SlotInfo s in inventory.PCRestr[pc].SlotsInfo)
            {
                s.transform.SetParent(u.PCSlotsParents[pc].transform, false);
                B.Image("Enhanced", s.transform, false);
            }
        }

        // The specs beside the build: a part's card and actions, or the PC's name and stats.
        u.BuildInfo = Mover("BuildInfo");
        u.PartSpecsWindow = specs.gameObject;
        specs.transform.SetParent(u.BuildInfo.transform, false);
        specs.gameObject.SetActive(false);
        Transform ps = specs.transform;
        specs.PartInfo = Card(ps);
        specs.InsertButton = B.Button("Insert", ps, u, "InsertPart").gameObject;
        specs.UnableToInsertInfo = B.Text("CantInsert", ps, "This part doesn't fit the build").gameObject;
        specs.SellFromInventoryButton = B.Button("SellFromInv", ps, u, "SellPartFromInv").gameObject;
        specs.SellFromSlotButton = B.Button("SellFromSlot", ps, u, "SellPartFromWindow").gameObject;
        specs.OverclockButton = B.Button("Overclock", ps, u, "Overclock").gameObject;

        // The chooser for the parts with several slots: GPUs, RAM, storage, case fans. Each build's
        // ChooseSlot button sits in the slot group of its type, so it shows where that type's
        // slots show (ItemBox.ReplacePart, for a part that fits the open build).
        GameObject chooser = B.Obj("SlotChooser", canvas, false);
        chooser.AddComponent<xyScaleAnim>();
        u.AdditionalSlots = new[] { chooser };
        foreach (PCRestrictions r in inventory.PCRestr)
            foreach (int g in new[] { 0, 1, 3, 11 })
            {
                B.Button("ChooseSlot" + g, r.SlotGroups[TypeGroup[g] - '0'].transform, u, "ChooseSlotToInsertPart", g).onClick.AddPersistentListener(u, "OpenWindowWithScaleAnim", chooser);
            }
        u.SlotSelection = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            Button b = B.Button("Choice" + i, chooser.transform);
            SlotInfo s = b.gameObject.AddComponent<SlotInfo>();
            s.Name = "Empty";
            s.NormalColor = Color.white;
            PartFrame(b.transform, true);
            s.NameText = B.Text("Name", b.transform, s.Name);
            b.onClick.AddPersistentListener(u, "ConfirmSlot", s);
            b.onClick.AddPersistentListener(u, "CloseAdditionalSlots");
            u.SlotSelection[i] = b.gameObject;
            b.gameObject.SetActive(false);
        }

        u.PCSpecsWindow = B.Obj("PCSpecs", u.BuildInfo.transform, false);
        Transform pcs = u.PCSpecsWindow.transform;
        u.PCName = B.Input("PCName", pcs);
        u.PCName.onEndEdit.AddPersistentListener(u, "ChangedPCName");
        u.BTCMinedSpec = B.Text("BTCMined", pcs);
        u.HighScoreSpec = B.Text("HighScore", pcs);
        B.Button("ResetSpecs", pcs, u, "ResetPCSpecs");
        B.Button("NextPC", pcs, u, "NextPC");
        B.Button("PreviousPC", pcs, u, "PreviousPC");
        bitcoin.StartMiningButton = B.Button("StartMining", pcs, bitcoin, "SetMining", true);
        bitcoin.StopMiningButton = B.Button("StopMining", pcs, bitcoin, "SetMining", false).gameObject;

        // The inventory window with its type filter.
        u.InventoryWindow = B.Add<xyScaleAnim>("InventoryWindow", canvas);
        u.InventoryWindow.transform.localScale = new Vector3(0, 0, 1);
        inventory.ItemButtonsContent.SetParent(u.InventoryWindow.transform, false);
        u.InvItemSelection = B.Add<Dropdown>("ItemType", u.InventoryWindow.transform);
        u.InvItemSelection.AddOptions(new System.Collections.Generic.List<string>(("All," + string.Join(",", TypeName)).Split(',')));
        u.InvItemSelection.onValueChanged.AddPersistentListener(inventory, "ShowItemType");

        u.WarningWindow = B.Obj("Warning", canvas, false);
        u.WarningText = B.Text("WarningText", u.WarningWindow.transform);
        B.Button("WarningOK", u.WarningWindow.transform, u.WarningWindow, "SetActive", false);

        // Selling: the offer and its confirmation.
        sell.SellWindowAnim = sell.gameObject.AddComponent<xyScaleAnim>();
        sell.transform.localScale = new Vector3(0, 0, 1);
        sell.moneyYouGetForSelling = B.Text("Income", sell.transform);
        sell.marketPricetxt = B.Text("MarketPrice", sell.transform);
        B.Button("ConfirmSell", sell.transform, sell, "ConfirmSellFromSlot");
        B.Button("CancelSell", sell.transform, sell, "Cancel");

        // Overclocking: a clock slider within the part's limits.
        GameObject ocw = overclock.OCWindow = overclock.gameObject;
        ocw.AddComponent<xyScaleAnim>();
        ocw.SetActive(false);
        overclock.OCSlider = B.Add<Slider>("OCSlider", ocw.transform);
        overclock.OCSlider.wholeNumbers = true;
        overclock.OCSlider.onValueChanged.AddPersistentListener(overclock, "SliderChanged");
        overclock.ClockText = B.Text("Clock", ocw.transform);
        overclock.PowerText = B.Text("Power", ocw.transform);
        overclock.TempText = B.Text("Temp", ocw.transform);
        overclock.ChanceText = B.Text("Chance", ocw.transform);
        overclock.ConfirmButton = B.Button("ConfirmOC", ocw.transform, overclock, "Confirm");
        B.Button("CancelOC", ocw.transform, u, "CloseWindowWithScaleAnim", ocw);
    }

    /// <summary>
    /// The room: each PC's picture is a button that opens its build; its children are the part
    /// pictures RepresentPC draws.
    /// </summary>
    static void Room()
    {
        RepresentPC r = represent;
        r.EmptyCase = r.Sprites_EkBlock = B.Blank;
        GameObject[][] parts = new GameObject[3][], cpus = new GameObject[3][], bays = new GameObject[3][];
        r.InsertedSocket = new GameObject[3];
        r.PCIESlotGroup = new GameObject[3];
        r.DIMMSlotGroup = new GameObject[3];
        r.CPUSlotGroup = new GameObject[3];
        r.GPUCoolerExtGroup = new GameObject[3];
        ui.PCRMoveScale = new MoveScaleAnchored[3];
        for (int pc = 0; pc < 3; pc++)
        {
            Transform t = B.Button("PC" + (pc + 1), r.transform, ui, "PCSelected", pc).transform;
            ui.PCRMoveScale[pc] = t.gameObject.AddComponent<MoveScaleAnchored>();
            ui.PCRMoveScale[pc].container = (RectTransform)t;
            (parts[pc], cpus[pc], bays[pc], r.InsertedSocket[pc], r.PCIESlotGroup[pc], r.DIMMSlotGroup[pc], r.CPUSlotGroup[pc], r.GPUCoolerExtGroup[pc]) = B.PCDrawing(t);
        }
        r.PCOneParts = parts[0]; r.PCTwoParts = parts[1]; r.PCThreeParts = parts[2];
        r.InsertedCPUs1 = cpus[0]; r.InsertedCPUs2 = cpus[1]; r.InsertedCPUs3 = cpus[2];
        r.CaseDataSlots1 = bays[0]; r.CaseDataSlots2 = bays[1]; r.CaseDataSlots3 = bays[2];
    }

    static MoveTowards Mover(string name)
    {
        MoveTowards m = B.Add<MoveTowards>(name, canvas);
        m.speed = 3000;
        return m;
    }

    /// <summary>The part's card, its more-info window shut with a button back.</summary>
    static ItemInfoSlot Card(Transform parent)
    {
        ItemInfoSlot card = B.InfoSlot(B.Add<ItemInfoSlot>("PartInfo", parent));
        card.MoreInfoAnim.transform.localScale = new Vector3(0, 0, 1);
        B.Button("LessInfoButton", card.MoreInfoAnim.transform, card, "LessInfo");
        return card;
    }
}
