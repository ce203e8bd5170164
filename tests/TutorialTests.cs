using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Issue 15: the tutorial across the scenes.</summary>
public class TutorialTests : GameTest
{
    static int Stage => PlayerPrefs.GetInt("PCS1_tutStage");
    static void Save(int stage) => PlayerPrefs.SetInt("PCS1_tutStage", stage);
    static AllItems All => AllItems.instance;

    /// <summary>Typed commands, as in the host; none may fail.</summary>
    static void Play(params string[] lines)
    {
        StringWriter log = new StringWriter();
        foreach (string line in lines) new Shell(log).Run(line);
        Assert.Equal("", log.ToString());
    }

    /// <summary>The tutorial's texts on screen.</summary>
    static string Shown()
    {
        StringWriter screen = new StringWriter();
        new Shell(screen).Run("show TutorialManager");
        return screen.ToString();
    }

    /// <summary>Scene 0 at `stage` on January `day`, with these catalogue parts (type, index) unboxed or built into PC 1.</summary>
    void AtHome(int stage, int[] parts, int day = 1, bool built = false)
    {
        Save(stage);
        Load(0);
        All.otherData.day = day;
        for (int i = 0; i < parts.Length; i += 2)
        {
            int type = parts[i];
            Item part = Object.Instantiate(All.allItems[type][parts[i + 1]]);
            if (built) All.ItemsInSlots[0][type == 9 ? 19 : type == 12 ? 24 : type] = part;
            else All.ItemsInInventory[type].Add(part);
        }
        All.SaveAll();
        Restart(0);
    }

    /// <summary>Taps the part's inventory button and Insert; the typed commands' log.</summary>
    static string Insert(int type)
    {
        Home.inventory.ItemButtons[type][0].GetComponent<Button>().onClick.Invoke();
        StandIn.Frame();
        StringWriter log = new StringWriter();
        new Shell(log).Run("click Insert");
        return log.ToString();
    }

    // The first build's parts (type, index): GPU, RAM, board, drive, PSU, CPU, case, CPU cooler, paste.
    static readonly int[] FirstPC = { 0, 0, 1, 0, 2, 0, 3, 1, 4, 3, 5, 0, 6, 0, 9, 0, 12, 0 };

    [Fact]
    public void TheEShopListsItsOwnBoardsCPUsAndRAMAndMovesOnWithEachInTheCart()
    {
        Save(3);
        Load(4);
        StandIn.Frame();
        string[] Cards() => EShop.spawner.SpawnedSlots.Where(s => s.gameObject.activeSelf).Select(s => s.item.name).ToArray();
        void Add(string name) => Play("click Canvas/ShopInventory/Grid/Content/Card(Clone)[" + System.Array.IndexOf(Cards(), name) + "]/Buy");
        Play("click Next", "click Next", "click Next");
        Assert.Equal(new[] { "Kestrel KP31 Basic", "Baxter RA60 Basic" }, Cards());
        Play("click Next", "click Next", "click Next");
        Assert.Contains("Add motherboard to your cart now", Shown());
        Assert.False(EShop.tutorial.ButtonNext.activeSelf);
        Add("Kestrel KP31 Basic");
        Assert.Equal(10, Stage);
        Assert.Equal(new[] { "RMD Atlas 4200", "Kintel Pentix-4100" }, Cards());
        Add("Kintel Pentix-4100");
        Assert.Equal(12, Stage);
        Assert.Equal(new[] { "Hyperion DDR2 1GB 667", "Mortar DDR3 2GB 1333" }, Cards());
        Add("Hyperion DDR2 1GB 667");
        Assert.Contains("Open your cart and buy the items", Shown());
        Play("click CartButton", "click BuyAll");
        Assert.Equal(15, Stage);
        Assert.Equal(new[] { "Hyperion DDR2 1GB 667", "Kestrel KP31 Basic", "Kintel Pentix-4100" }, All.ItemsInShippment.Select(i => i.name).OrderBy(n => n));
    }

    [Theory]
    [InlineData(3, 0, "TutWindow2/Pointer: ^ Web")]
    [InlineData(3, 3, "Eshop/Pointer: ^ Eshop")]
    [InlineData(3, 4, "Panel/Title: Eshop")]
    [InlineData(15, 0, "TutWindow1/Title: Unboxing")]
    [InlineData(17, 1, "Panel/Text: Here prices are cheaper than in eshop")]
    [InlineData(20, 0, "TutWindow1/Text: First of all unbox all your parts")]
    [InlineData(45, 0, "TutWindow1/Title: Tutorial completed")]
    public void AStageReachedElsewhereShowsItsWindowInTheScene(int stage, int scene, string shown)
    {
        Save(stage);
        Load(scene);
        StandIn.Frame();
        Assert.Contains(shown, Shown());
    }

    [Fact]
    public void TheLocalShopsChecklistTicksEachPurchaseAndSendsThePlayerHome()
    {
        Save(16);
        Load(0);
        All.ItemsInBoxes.Add(Object.Instantiate(All.allItems[2][0]));
        Home.unbox.PressedOnShippmentButton();
        Play("click Store", "wait 1.5", "click Next", "click Next");
        Assert.Contains("- PC Case", Shown());
        foreach (int type in new[] { 6, 0, 3, 4, 12 })
        {
            Object.FindObjectsOfType<PartButton>().First(b => b.GetComponentInChildren<ItemFrame>().item.type == type).PartSelected();
            Play("click BuyButton");
        }
        Assert.Contains("+ PC Case\n+ GPU\n+ Data storage\n+ Power supply\n+ Thermal paste\n- CPU cooler", Shown().Replace(" | ", "\n"));
        Object.FindObjectsOfType<PartButton>().First(b => b.GetComponentInChildren<ItemFrame>().item.type == 9).PartSelected();
        Play("click BuyButton", "click Build", "wait 1.5");
        Assert.Equal((0, 20, 6), (SceneManager.GetActiveScene().buildIndex, Stage, All.ItemsInBoxes.Count));
    }

    [Fact]
    public void TheFirstBuildGoesStepByStepAndClosesWhenComplete()
    {
        AtHome(21, FirstPC);
        Play("click PC1");
        foreach (int type in new[] { 6, 2 }) Assert.Equal("", Insert(type));
        Play("click Next");
        Assert.Equal("", Insert(4));
        Assert.Equal(26, Stage);
        Play("click Back", "click Open2");
        Assert.True(Home.inventory.PCRestr[0].SlotGroups[2].activeSelf);
        foreach (int type in new[] { 5, 12, 9, 0, 1 }) Assert.Equal("", Insert(type));
        Assert.Equal(29, Stage);
        Insert(3); // completes the build, which closes it; InsertPart then reads PC -1 and logs an error
        Assert.Equal((30, -1), (Stage, Home.inventory.selectedPC));
        Assert.Contains("TutWindow8/Pointer: ^ Benchmark", Shown());
    }

    [Fact]
    public void TheChooserTourWaitsForItsButtonsAndTheTutorialEndsAfterTheEvent()
    {
        AtHome(30, FirstPC, 10, true);
        Play("call Menu Dropdown1.Open", "click Benchmark", "click Next", "click Next", "click Next", "click Next", "click Next");
        Assert.Contains("Check Rewards", Shown());
        Play("click Rewards", "click Back", "click Next", "click Next", "click ChoosePC");
        Assert.Contains("Pick your PC by scrolling on this bar", Shown());
        Play("click Next", "click ConfirmPC", "click Go");
        Assert.Equal((2, 45, ""), (SceneManager.GetActiveScene().buildIndex, Stage, Shown()));
        Load(0);
        Assert.Contains("Tutorial completed", Shown());
        Play("click Next");
        Assert.Equal((-1, ""), (Stage, Shown()));
    }

    [Fact]
    public void MinimisingSwitchesThePanelAndClosingEndsTheTutorialForGood()
    {
        AtHome(22, new[] { 6, 0 });
        TutorialManager t = Home.tutorial;
        Play("click PC1", "click Minimise");
        Assert.Equal((true, "?"), (t.Anim.isOpen, t.animButtonTxt.text));
        Play("click Minimise");
        Assert.Equal((false, "-"), (t.Anim.isOpen, t.animButtonTxt.text));
        Play("click CloseTutorial");
        Insert(6);
        Assert.Equal(-1, Stage);
        Assert.Equal("", Shown());
    }

    [Fact]
    public void AtStage30TheEventShowsItsHelpPages()
    {
        AtHome(-1, FirstPC, 10, true);
        Play("call Menu Dropdown1.Open", "click Benchmark", "click ChoosePC", "click ConfirmPC");
        Save(30);
        Play("click Go");
        Assert.Contains("MoreInfo/TextBackground/Text: This is a benchmark event", Shown());
        for (int i = 0; i < 3; i++) Play("click Canvas/TutorialManager/MoreInfo/TextBackground/Next");
        Assert.Equal("", Shown());
    }
}
