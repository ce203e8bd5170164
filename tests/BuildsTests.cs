/*
 * Drives the home scene through taps, shell commands and direct UI calls to check how builds are
 * opened, renamed, filled, sold from, overclocked and used for mining. Each test loads scene 0,
 * prepares state through the shared All data and asserts on both that data and the UI objects.
 * Many tests then call Restart(0) to check that the state comes back after the game starts again.
 * The static helpers find catalogue items, inventory buttons, build slots and room objects.
 * Unboxed puts parts into the inventory and restarts, so later taps find them as inventory
 * buttons.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BuildsTests : GameTest
{
    static UIManager UI => Home.ui;
    static Inventory Inv => Home.inventory;

    /// <summary>
    /// Picks the first catalogue entry of the given type row that passes pick, and returns a copy
    /// of it, so tests can change the part without touching the catalogue. First throws when
    /// nothing matches, and the cast throws if the row holds another item class.
    /// </summary>
    static T New<T>(int type, Func<T, bool> pick) where T : Item =>
        (T)UnityEngine.Object.Instantiate(All.allItems[type].First(i => pick((T)i)));

    /// <summary>The parts go into the inventory, as after unboxing; the game saves and starts again.</summary>
    void Unboxed(params Item[] parts)
    {
        // Each part goes into the inventory row of its own type, so a part's type field decides
        // where it is listed.
        foreach (Item p in parts) All.ItemsInInventory[p.type].Add(p);
        All.SaveAll();
        Restart(0);
    }

    /// <summary>
    /// The item shown by an inventory button sits on the ItemFrame of the button's second child.
    /// First throws when no button of that type shows a matching item.
    /// </summary>
    static GameObject Box(int type, Func<Item, bool> pick) =>
        Inv.ItemButtons[type].First(b => pick(b.transform.GetChild(1).GetComponent<ItemFrame>().item));

    static GameObject Slot(int pc, int slot) => Inv.PCSlots[pc][slot];

    /// <summary>
    /// The array is indexed by pc, so pc must be 0, 1 or 2. The parent of element 12 of that
    /// build's part pictures is the room object that a tap opens.
    /// </summary>
    static GameObject Room(int pc) => new[] { Home.represent.PCOneParts, Home.represent.PCTwoParts, Home.represent.PCThreeParts }[pc][12].transform.parent.gameObject;

    [Fact]
    public void OpenSwitchRenameResetAndCloseABuild()
    {
        Load(0);
        // Build 0's mined-coins stat is seeded, so the spec text can be checked once build 0 is
        // shown.
        All.otherData.build_stat_btc[0] = 5;
        Tap(Room(1));
        Assert.Equal(1, Inv.selectedPC);
        // Builds are counted from zero, so opening build 1 shows the second default name.
        Assert.Equal("PC NR.2", UI.PCName.text);
        UI.NextPC();
        Assert.Equal(2, Inv.selectedPC);
        UI.NextPC();
        // NextPC wraps from the last build (2) back to 0.
        Assert.Equal(0, Inv.selectedPC);
        Assert.Equal("5", UI.BTCMinedSpec.text);
        // PreviousPC wraps from 0 to 2, so the rename below applies to build 2. Reset then runs on
        // build 0, which clears its name to "" and its coin stat to 0.
        UI.PreviousPC();
        UI.PCName.text = "Miner";
        // Setting the text alone changes nothing: the end-edit callback is what writes the name
        // into otherData.PCName.
        UI.PCName.onEndEdit.Invoke("Miner");
        UI.NextPC();
        UI.ResetPCSpecs();
        Assert.Equal(new[] { "", "PC NR.2", "Miner" }, All.otherData.PCName);
        Assert.Equal(0, All.otherData.build_stat_btc[0]);
        Input.Press(KeyCode.Escape);
        StandIn.Frame();
        // Escape closes the open build, and -1 marks that no build is selected.
        Assert.Equal(-1, Inv.selectedPC);

        Restart(0);
        // The name survives the restart with no explicit save, so the rename must store it itself.
        Assert.Equal("Miner", All.otherData.PCName[2]);
    }

    [Fact]
    public void EscapeAndResetWithNoBuildOpenDoNothing()
    {
        Load(0);
        Tap(Room(1));
        // The first Escape closes build 1. The second Escape and the reset click then run with no
        // build open and must change neither the selection nor any name.
        Play("key Escape", "key Escape", "click Canvas/BuildInfo/PCSpecs/ResetSpecs");
        Assert.Equal(-1, Inv.selectedPC);
        Assert.Equal(new[] { "PC NR.1", "PC NR.2", "PC NR.3" }, All.otherData.PCName);
    }

    [Fact]
    public void BuildAPcInsertReplaceChooseAndTakeOut()
    {
        Load(0);
        // A four-DIMM board is needed so that several RAM sticks can go in. fits is the socket
        // rule used both to pick the CPU and to tell the two CPUs' buttons apart.
        MOBO board = New<MOBO>(2, m => m.DIMMs == 4 && m.CPUSocket == "LGA775");
        Func<CPU, bool> fits = c => c.Socket == "LGA775";
        RAM small = New<RAM>(1, r => r.Type == board.DIMMType);
        // Unboxed gets a case, the board, one fitting and one non-fitting CPU, two equal small
        // sticks, one bigger stick and one type-11 part. The order of the inserts below follows:
        // case, type 11, board, then CPU and RAM.
        Unboxed(New<PCCASE>(6, c => true), board, New(5, fits), New<CPU>(5, c => c.Socket == "AM4"),
            small, UnityEngine.Object.Instantiate(small), New<RAM>(1, r => r.Type == board.DIMMType && r.Capacity > small.Capacity), Part(11, 0));

        Tap(Room(0));
        Insert(6);
        Insert(11);
        Insert(2);
        // Tapping the CPU whose socket differs from the board's only raises the cannot-insert
        // notice.
        Tap(Box(5, c => !fits((CPU)c)));
        Assert.True(Home.specs.UnableToInsertInfo.activeSelf);
        Tap(Box(5, c => fits((CPU)c)));
        Tap(Slot(0, 5));
        Insert(1);
        Tap(Inv.ItemButtons[1][0]);
        // The chooser path replaces the stick in slot 1 with the bigger one, which the Capacity
        // check on pc[1] confirms.
        Play("click ChooseSlot1");
        Tap(UI.SlotSelection[1]);
        Tap(Box(1, r => ((RAM)r).Capacity > small.Capacity));
        Play("click Insert");
        Tap(Slot(0, 7));
        // The two taps on slot 7 take out its part. The later checks that slot 7 is empty and that
        // two sticks are back in the inventory confirm this.
        Tap(Slot(0, 7));
        // Lists each type row that has at least one visible button. It shows that the type filter
        // left after taking a part out only shows RAM, and that setting ItemType 0 brings the
        // remaining CPU back.
        int[] Shown() => Inv.ItemButtons.SelectMany((row, type) => row.Where(b => b.activeSelf).Select(b => type)).Distinct().ToArray();
        Assert.Equal(new[] { 1 }, Shown());
        Play("set ItemType 0");
        Assert.Equal(new[] { 1, 5 }, Shown());

        Item[] pc = All.ItemsInSlots[0].ToArray();
        Assert.Equal("LGA775", ((CPU)pc[5]).Socket);
        Assert.True(((RAM)pc[1]).Capacity > small.Capacity);
        Assert.False(All.PartInSlotNotNull(0, 7));
        Assert.Equal(2, All.ItemsInInventory[1].Count);
        Assert.Equal("AM4", ((CPU)Assert.Single(All.ItemsInInventory[5])).Socket);
        // A build's power is the sum of its parts' power, here the parts in slots 1, 2, 5, 6 and
        // 21.
        Assert.Equal(pc[1].power + pc[2].power + pc[5].power + pc[6].power + pc[21].power, All.otherData.buildPower[0]);
        Assert.True(Home.represent.PCOneParts[5].activeSelf);
        Assert.True(Home.represent.DIMMSlotGroup[0].transform.GetChild(0).gameObject.activeSelf);

        Restart(0);
        // null and type -1 both count as an empty slot, so the comparison does not depend on which
        // form an empty slot takes after the reload.
        Func<Item, string> name = p => p == null || p.type == -1 ? null : p.name;
        Assert.Equal(pc.Select(name), All.ItemsInSlots[0].Select(name));
        // Two sticks and the non-fitting CPU remain listed: 2 + 1 = 3 buttons.
        Assert.Equal(3, Inv.ItemButtons[1].Count + Inv.ItemButtons[5].Count);
        Assert.True(Home.represent.PCOneParts[2].activeSelf);
    }

    [Fact]
    public void RemovingTheLastShownPcClearsItsOwnPicture()
    {
        Load(0);
        Home.ui.HACK_GENERATEPC();
        Restart(0);
        // The asserts pin a crossed mapping: removing build 1 hides element 2 of the first picture
        // array, and removing build 0 then hides it in the second.
        Home.represent.RemovePC(1);
        Assert.False(Home.represent.PCOneParts[2].activeSelf);
        Home.represent.RemovePC(0);
        Assert.False(Home.represent.PCTwoParts[2].activeSelf);
    }

    [Fact]
    public void AChooserPressedAfterItsPartWentInChangesNothing()
    {
        Load(0);
        Fit(FirstPC);
        Unboxed(Part(0, 1));
        Tap(Room(0));
        Tap(Inv.ItemButtons[0][0]);
        Play("click ChooseSlot0", "click Canvas/SlotChooser/Choice0");
        // A snapshot of the slot contents and every inventory name, so any move of a part by a
        // stale chooser would change it.
        string Held() => string.Join(",", All.ItemsInSlots[0].Select(p => p?.name)) + "|" + string.Join(",", All.ItemsInInventory.SelectMany(row => row).Select(p => p.name));
        string before = Held();
        Assert.Equal(Part(0, 1).name, All.ItemsInSlots[0][0].name);

        StringWriter log = new StringWriter();
        // A fresh Shell writing to its own log presses the chooser buttons again. After the first
        // choice they are destroyed, so the log reports that, and nothing is moved.
        new Shell(log).Run("click ChooseSlot0");
        new Shell(log).Run("click Canvas/SlotChooser/Choice0");
        Assert.Contains("has been destroyed", log.ToString());
        Assert.Equal(before, Held());
    }

    [Theory]
    [InlineData("socket", "LGA775", "LGA775", true)]
    [InlineData("socket", "LGA775", "LGA1151", false)]
    [InlineData("socket", "AM2+", "AM3", true)]
    [InlineData("socket", "AM3", "AM2+", false)]
    [InlineData("dimm", "DDR2", "DDR2", true)]
    [InlineData("dimm", "DDR2", "DDR3", false)]
    [InlineData("bridge", "RVIDIA", "RVIDIA", true)]
    [InlineData("bridge", "RVIDIA", "RMD", false)]
    public void InventoryRestrictionsDecideWhatFits(string rule, string inBuild, string part, bool fits)
    {
        Load(0);
        InventoryRestrictions r = Home.invRestr;
        Item have, item;
        // socket and dimm place a board in slot 2 and test a CPU or a RAM stick. Any other rule
        // places a GPU in slot 0, picked by the brand its architecture converts to, and tests a
        // bridge. The AM2+ and AM3 rows show that the socket rule is one-way.
        switch (rule)
        {
            case "socket": have = New<MOBO>(2, m => m.CPUSocket == inBuild); item = New<CPU>(5, c => c.Socket == part); break;
            case "dimm": have = New<MOBO>(2, m => m.DIMMType == inBuild); item = New<RAM>(1, c => c.Type == part); break;
            default: have = New<GPU>(0, g => r.ConvertGPUArchitectureToBrand(g.Architecture) == inBuild); item = New<BRIDGE>(8, b => b.Support == part); break;
        }
        // A case goes into slot 6 before the deciding part, as in every build made in these tests.
        All.ItemsInSlots[0][6] = New<PCCASE>(6, c => true);
        All.ItemsInSlots[0][rule == "bridge" ? 0 : 2] = have;
        Unboxed(item);

        Tap(Room(0));
        GameObject box = Inv.ItemButtons[item.type][0];
        // The decision is read from the item's insertable flag and from the button colour: green
        // when the part fits, red when it does not.
        Assert.Equal(fits, box.transform.GetChild(1).GetComponent<ItemFrame>().item.insertable);
        Assert.True(box.GetComponent<Image>().color == (fits ? Color.green : Color.red));
    }

    [Fact]
    public void SellAPartFromTheInventoryAndOneFromABuild()
    {
        Load(0);
        UI.HACK_GENERATEPC();
        Item paste = New<THERMAL>(12, t => true);
        paste.boughtPrice = 7;
        // The buy date equals a new save's start date, so the sale falls inside the full-refund
        // week and pays the 7 paid: 400 + 7 = 407.
        paste.buyDate = 20090101;
        Unboxed(paste);

        Tap(Inv.ItemButtons[12][0]);
        UI.SellPartFromInv();
        Assert.Equal("You will get: 7 $", Home.sell.moneyYouGetForSelling.text);
        Home.sell.ConfirmSellFromSlot();
        StandIn.Frame();
        Assert.Equal(407, All.money);
        Assert.Empty(All.ItemsInInventory[12]);
        Assert.Empty(Inv.ItemButtons[12]);

        Tap(Room(1));
        Tap(Slot(1, 6));
        // Slot 6 holds the case, which offers no sell button, while slot 3 does.
        Assert.False(Home.specs.SellFromSlotButton.activeSelf);
        Tap(Slot(1, 3));
        Assert.True(Home.specs.SellFromSlotButton.activeSelf);
        UI.SellPartFromWindow();
        // A part from a generated build may sell at a fraction, so the text allows up to two
        // decimals.
        Assert.Matches(@"^You will get: \d+(\.\d\d?)? \$$", Home.sell.moneyYouGetForSelling.text);
        Home.sell.ConfirmSellFromSlot();
        StandIn.Frame();
        Assert.False(All.PartInSlotNotNull(1, 3));
        // An emptied slot 3 shows "Storage" as its name.
        Assert.Equal("Storage", Slot(1, 3).GetComponent<SlotInfo>().NameText.text);
        Assert.True(All.money > 407);

        float money = All.money;
        Restart(0);
        Assert.Equal(money, All.money);
        Assert.False(All.PartInSlotNotNull(1, 3));
        Assert.Empty(All.ItemsInInventory[12]);
    }

    [Fact]
    public void AnEmptiedFrameDropsTheOldPartsNameMarkerAndCaseSprites()
    {
        Load(0);
        Transform slot = Build.Obj("Slot").transform;
        ItemFrame frame = Build.Frame("Part", slot).gameObject.AddComponent<ItemFrame>();
        frame.Text_name = Build.Add<TMPro.TextMeshProUGUI>("Name", slot);
        GameObject marker = Build.Image("Enhanced", slot).gameObject;
        PCCASE pcCase = New<PCCASE>(6, c => true);
        // The case gets blank sprites so that its pictures have something to show and later clear.
        pcCase.spriteFront = pcCase.spritePanel = Build.Blank;
        foreach (Item part in new Item[] { New<GPU>(0, g => true), pcCase })
        {
            part.Enhanced = true;
            frame.item = part;
            // Recheck after setting an item and again after clearing it must reset the name, the
            // Enhanced marker and the frame's first two children, for a GPU and for a case alike.
            frame.Recheck();
            frame.item = null;
            frame.Recheck();
            Assert.Equal("", frame.Text_name.text);
            Assert.False(marker.activeSelf || frame.transform.GetChild(0).gameObject.activeSelf || frame.transform.GetChild(1).gameObject.activeSelf);
        }
    }

    [Theory]
    [InlineData(20090128, 2009, 2, 3, true)]
    [InlineData(20090128, 2009, 2, 6, false)]
    [InlineData(20090105, 2009, 3, 1, false)]
    [InlineData(20091228, 2010, 1, 2, true)]
    [InlineData(20091220, 2010, 1, 2, false)]
    [InlineData(20090628, 2010, 1, 2, false)]
    public void FullRefundWithinSevenDaysOfTheBuyAcrossAMonthEnd(int bought, int year, int month, int day, bool full)
    {
        Load(0);
        Item gpu = New<GPU>(0, g => true);
        gpu.boughtPrice = 1234;
        gpu.buyDate = bought;
        (All.otherData.year, All.otherData.month, All.otherData.day) = (year, month, day);
        Unboxed(gpu);

        Tap(Inv.ItemButtons[0][0]);
        UI.SellPartFromInv();
        Assert.Equal(full, Home.sell.moneyYouGetForSelling.text == "You will get: 1234 $");
    }

    [Fact]
    public void PartsBoughtInEitherShopSellBackAtThePricePaidWithinAWeek()
    {
        OpenShop(10000);
        // The first part button in the scene is bought in one shop, then a CPU from scene 4's shop
        // goes through the cart. The next day delivers both, and unboxing puts the two parts in
        // the inventory.
        UnityEngine.Object.FindObjectsOfType<PartButton>()[0].PartSelected();
        Play("click BuyButton");
        Load(4);
        Play("click CPU", "click Canvas/ShopInventory/Grid/Content/Card(Clone)[0]/Buy", "click CartButton", "click BuyAll");
        Load(0);
        Home.calendar.NextDay();
        Home.unbox.UnboxAll();
        StandIn.Frame();

        Item[] bought = All.ItemsInInventory.SelectMany(row => row).ToArray();
        Assert.Equal(2, bought.Length);
        foreach (Item part in bought)
        {
            Tap(Box(part.type, i => i == part));
            UI.SellPartFromInv();
            Assert.Equal("You will get: " + part.boughtPrice + " $", Home.sell.moneyYouGetForSelling.text);
        }
    }

    [Fact]
    public void OverclockAWorkingBuildsGpuAndWarnOnABrokenOne()
    {
        Load(0);
        UI.HACK_GENERATEPC();
        // Build 1 loses slot 3, so it lacks a part. Build 2 gets copies of all 28 slots of build
        // 0, so it owns its parts, but with the first catalogue PSU in slot 4, which triggers the
        // power warning.
        All.ItemsInSlots[1][3] = null;
        for (int i = 0; i < 28; i++) All.ItemsInSlots[2][i] = UnityEngine.Object.Instantiate(All.ItemsInSlots[0][i]);
        All.ItemsInSlots[2][4] = New<PSU>(4, p => true);
        All.SaveAll();
        Restart(0);

        foreach ((int pc, string warning) in new[] { (1, "doesn't have all necessary parts"), (2, "PSU doesn't supply enough power") })
        {
            Tap(Room(pc));
            Tap(Slot(pc, 0));
            UI.Overclock();
            Assert.True(UI.WarningWindow.activeSelf);
            Assert.Contains(warning, UI.WarningText.text);
        }

        // After the loop build 2 is open, so NextPC wraps to build 0.
        UI.NextPC();
        Tap(Slot(0, 0));
        UI.Overclock();
        StandIn.Frame();
        OverclockManager oc = Home.overclock;
        Assert.True(oc.OCWindow.activeSelf);
        GPU gpu = (GPU)All.ItemsInSlots[0][0];
        int stock = gpu.ClockSpeed;
        oc.OCSlider.value = 100;
        Assert.Equal("Stable", oc.ChanceText.text);
        // The clock label reads the new clock then the offset, e.g. stock 1000 gives "1100 MHz
        // (+100)".
        Assert.Equal(stock + 100 + " MHz (+100)", oc.ClockText.text);
        Tap(oc.ConfirmButton.gameObject);
        Assert.Equal(stock + 100, gpu.ClockSpeed);
        // Catalogue indexes start at 1, so index - 1 finds the stock entry. Overclocking has to
        // raise power above it.
        Assert.True(gpu.power > All.allItems[0][gpu.index - 1].power);

        Restart(0);
        Assert.Equal(stock + 100, ((GPU)All.ItemsInSlots[0][0]).ClockSpeed);
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(5)]
    public void OverclockStaysWithinTheCeilingAndRefusesAnUnstableClock(int slot)
    {
        Load(0);
        UI.HACK_GENERATEPC();
        Restart(0);
        Tap(Room(0));
        Tap(Slot(0, slot));
        UI.Overclock();
        OverclockManager oc = Home.overclock;
        Item part = All.ItemsInSlots[0][slot];
        // CPU clocks are stored in thousands: a ClockSpeed of 2.225 becomes 2225. GPU and RAM
        // clocks are used as they are.
        Func<Item, int> clock = p => p is GPU g ? g.ClockSpeed : p is RAM r ? r.Frequency : (int)(((CPU)p).ClockSpeed * 1000);
        int ceiling = part is GPU g2 ? g2.MaxClockSpeed : part is RAM r2 ? r2.MaxFrequency : (int)(((CPU)part).MaxClockSpeed * 1000);
        int stock = clock(All.allItems[part.type][part.index - 1]);

        // An oversized value clamps to maxValue, which must equal the ceiling minus the catalogue
        // stock clock.
        oc.OCSlider.value = 100000;
        Assert.Equal((float)(ceiling - stock), oc.OCSlider.value);
        Assert.True(oc.OCSlider.maxValue > 0);
        int before = clock(part);
        // Steps up by 25 until the confirm button turns off, where the chance label must read
        // Unstable. Confirm must raise the clock only if the last offset left the button on.
        for (int offset = 0; offset <= oc.OCSlider.maxValue; offset += 25)
        {
            oc.OCSlider.value = offset;
            if (!oc.ConfirmButton.interactable)
            {
                Assert.Equal("Unstable", oc.ChanceText.text);
                break;
            }
        }
        oc.Confirm();
        Assert.Equal(oc.ConfirmButton.interactable, clock(part) > before);
    }

    [Fact]
    public void CpuOverclockIsJudgedOnTheTempItGetsUnderCoolerAndPaste()
    {
        Load(0);
        Fit(FirstPC);
        All.SaveAll();
        Restart(0);
        Tap(Room(0));
        Tap(Slot(0, 5));
        UI.Overclock();
        OverclockManager oc = Home.overclock;
        CPU cpu = (CPU)All.ItemsInSlots[0][5];
        oc.OCSlider.value = 225;
        Assert.Equal("Stable", oc.ChanceText.text);
        string projected = oc.TempText.text;
        oc.Confirm();
        // An offset of 225 on a CPU whose stock clock is 2.0 gives (2000 + 225) / 1000 = 2.225.
        Assert.Equal(2.225, cpu.ClockSpeed, 3);
        // The projected temperature shown before confirming must equal the temperature the CPU
        // gets.
        Assert.Equal(projected, cpu.temp + " / " + cpu.maxTemp + " C");
    }

    [Fact]
    public void MineBitcoinsDayByDayUntilTheGpusGo()
    {
        Load(0);
        UI.HACK_GENERATEPC();
        Restart(0);
        Tap(Room(0));
        Assert.True(Home.bitcoin.StartMiningButton.interactable);
        Tap(Home.bitcoin.StartMiningButton.gameObject);
        Assert.True(Home.bitcoin.StopMiningButton.activeSelf);
        for (int d = 0; d < 3; d++)
        {
            Home.calendar.NextDay();
            StandIn.Frame();
        }
        Assert.True(All.Bitcoins > 0);
        // The game's coin total and build 0's mined stat grow together while only build 0 mines.
        Assert.Equal((float)All.Bitcoins, All.otherData.build_stat_btc[0]);
        UI.NextPC();
        // Switching away and back refreshes the spec text from the stat.
        UI.PreviousPC();
        Assert.Equal(All.Bitcoins.ToString(), UI.BTCMinedSpec.text);

        // Tapping twice takes each part out, clearing slots 25, 26, 27 and 0. After that a new day
        // mines nothing.
        foreach (int gpu in new[] { 25, 26, 27, 0 })
        {
            Tap(Slot(0, gpu));
            Tap(Slot(0, gpu));
        }
        int mined = All.Bitcoins;
        Home.calendar.NextDay();
        StandIn.Frame();
        Assert.Equal(mined, All.Bitcoins);
    }
}
