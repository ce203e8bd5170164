/*
 * Puts the tutorial at a chosen stage by writing PCS1_tutStage before a scene loads, then plays
 * its steps and reads back the stage and the texts on screen. Shown runs the shell's show command
 * on TutorialManager and returns what it printed, so an empty string means no tutorial window is
 * up. AtHome prepares scene 0 with parts either in the inventory or fitted into build 0, saves
 * everything and restarts, so stage and parts come from the save.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The tutorial across the scenes.</summary>
public class TutorialTests : GameTest
{
    static int Stage => PlayerPrefs.GetInt("PCS1_tutStage");
    static void Save(int stage) => PlayerPrefs.SetInt("PCS1_tutStage", stage);

    /// <summary>The tutorial's texts on screen.</summary>
    static string Shown()
    {
        StringWriter screen = new StringWriter();
        new Shell(screen).Run("show TutorialManager");
        return screen.ToString();
    }

    /// <summary>Scene 0 at `stage` on January `day`, with these parts (slot, type, index) unboxed or built into PC 1.</summary>
    void AtHome(int stage, int[] parts, int day = 1, bool built = false)
    {
        Save(stage);
        Load(0);
        All.otherData.day = day;
        if (built) Fit(parts);
        else for (int i = 0; i < parts.Length; i += 3) All.ItemsInInventory[parts[i + 1]].Add(Part(parts[i + 1], parts[i + 2]));
        // SaveAll then Restart makes the scene start from the saved date and parts rather than
        // from memory.
        All.SaveAll();
        Restart(0);
    }

    [Fact]
    public void TheEShopListsItsOwnBoardsCPUsAndRAMAndMovesOnWithEachInTheCart()
    {
        Save(3);
        Load(4);
        StandIn.Frame();
        Assert.Contains("Panel/Title: Eshop", Shown());
        string[] Cards() => EShop.spawner.SpawnedSlots.Where(s => s.gameObject.activeSelf).Select(s => s.item.name).ToArray();
        // Clicks Buy on the card with that name, found by its position among active cards; a
        // missing name gives −1 and a path that fails.
        void Add(string name) => Play("click Canvas/ShopInventory/Grid/Content/Card(Clone)[" + System.Array.IndexOf(Cards(), name) + "]/Buy");
        // Stage 3 opens the e-shop tour; the grid shows only the tutorial's two boards.
        Play("click Next", "click Next", "click Next");
        Assert.Equal(new[] { "Kestrel KP31 Basic", "Baxter RA60 Basic" }, Cards());
        Play("click Next", "click Next", "click Next");
        Assert.Contains("Add motherboard to your cart now", Shown());
        // Next is hidden while the tour waits for a board in the cart.
        Assert.False(EShop.tutorial.ButtonNext.activeSelf);
        Add("Kestrel KP31 Basic");
        // Each needed part moves the stage on, board to 10 and CPU to 12, and the grid then shows
        // the next type's two choices.
        Assert.Equal(10, Stage);
        Assert.Equal(new[] { "RMD Atlas 4200", "Kintel Pentix-4100" }, Cards());
        Add("Kintel Pentix-4100");
        Assert.Equal(12, Stage);
        Assert.Equal(new[] { "Hyperion DDR2 1GB 667", "Mortar DDR3 2GB 1333" }, Cards());
        Add("Hyperion DDR2 1GB 667");
        Assert.Contains("Open your cart and buy the items", Shown());
        Play("click CartButton", "click BuyAll");
        // Buying the cart ships all three parts and moves to stage 15.
        Assert.Equal(15, Stage);
        Assert.Equal(new[] { "Hyperion DDR2 1GB 667", "Kestrel KP31 Basic", "Kintel Pentix-4100" }, All.ItemsInShippment.Select(i => i.name).OrderBy(n => n));
    }

    [Theory]
    [InlineData(3, 0, "TutWindow2/Pointer: ^ Web")]
    [InlineData(3, 3, "Eshop/Pointer: ^ Eshop")]
    [InlineData(15, 0, "TutWindow1/Title: Unboxing")]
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
        All.ItemsInBoxes.Add(Part(2, 0));
        // The shipment button is pressed so stage 16 can move on to the local shop.
        Home.unbox.PressedOnShippmentButton();
        Play("click Store", "wait 1.5");
        Assert.Contains("Panel/Text: Here prices are cheaper than in eshop", Shown());
        Play("click Next", "click Next");
        Assert.Contains("- PC Case", Shown());
        // Each purchase ticks its line, so five bought types show + and the cooler still shows −.
        foreach (int type in new[] { 6, 0, 3, 4, 12 })
        {
            Object.FindObjectsOfType<PartButton>().First(b => b.GetComponentInChildren<ItemFrame>().item.type == type).PartSelected();
            Play("click BuyButton");
        }
        Assert.Contains("+ PC Case\n+ GPU\n+ Data storage\n+ Power supply\n+ Thermal paste\n- CPU cooler", Shown().Replace(" | ", "\n"));
        Object.FindObjectsOfType<PartButton>().First(b => b.GetComponentInChildren<ItemFrame>().item.type == 9).PartSelected();
        Play("click BuyButton", "click Build", "wait 1.5");
        // Buying the cooler and going home sets stage 20 with six crates to unbox.
        Assert.Equal((0, 20, 6), (SceneManager.GetActiveScene().buildIndex, Stage, All.ItemsInBoxes.Count));
        Assert.Contains("TutWindow1/Text: First of all unbox all your parts", Shown());
    }

    [Fact]
    public void TheFirstBuildGoesStepByStepAndClosesWhenComplete()
    {
        AtHome(21, FirstPC);
        Play("click PC1");
        // The case and the board come first, then Next and the PSU reach stage 26.
        foreach (int type in new[] { 6, 2 }) Insert(type);
        Play("click Next");
        Insert(4);
        Assert.Equal(26, Stage);
        // Open2 shows the second slot group for the remaining parts.
        Play("click Back", "click Open2");
        Assert.True(Home.inventory.PCRestr[0].SlotGroups[2].activeSelf);
        foreach (int type in new[] { 5, 12, 9, 0, 1 }) Insert(type);
        Assert.Equal(29, Stage);
        Tap(Home.inventory.ItemButtons[3][0]);
        Play("click Insert");
        // Storage, the last part, ends the build at stage 30 and deselects the PC.
        Assert.Equal((30, -1), (Stage, Home.inventory.selectedPC));
        Assert.Contains("TutWindow8/Pointer: ^ Benchmark", Shown());
    }

    [Fact]
    public void TheChooserTourWaitsForItsButtonsAndTheTutorialEndsAfterTheEvent()
    {
        AtHome(30, FirstPC, 10, true);
        // Stage 30 walks through the benchmark chooser; the tour waits at Check Rewards until
        // Rewards is clicked.
        Play("call Menu Dropdown1.Open", "click Benchmark", "click Next", "click Next", "click Next", "click Next", "click Next");
        Assert.Contains("Check Rewards", Shown());
        Play("click Rewards", "click Back", "click Next", "click Next", "click ChoosePC");
        Assert.Contains("Pick your PC by scrolling on this bar", Shown());
        Play("click Next", "click ConfirmPC", "click Go");
        // Go leaves for scene 2 at stage 45 with no tutorial text; back home the completion
        // window's Next sets −1.
        Assert.Equal((2, 45, ""), (SceneManager.GetActiveScene().buildIndex, Stage, Shown()));
        Load(0);
        Assert.Contains("TutWindow1/Title: Tutorial completed", Shown());
        Play("click Next");
        Assert.Equal((-1, ""), (Stage, Shown()));
    }

    [Fact]
    public void MinimisingSwitchesThePanelAndClosingEndsTheTutorialForGood()
    {
        AtHome(22, new[] { 6, 6, 0 });
        TutorialManager t = Home.tutorial;
        // Minimise toggles the panel open and closed and its button label between ? and -.
        Play("click PC1", "click Minimise");
        Assert.Equal((true, "?"), (t.Anim.isOpen, t.animButtonTxt.text));
        Play("click Minimise");
        Assert.Equal((false, "-"), (t.Anim.isOpen, t.animButtonTxt.text));
        // CloseTutorial ends it for good, so inserting a part afterwards leaves the stage at −1
        // and no text.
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
        // The stage is set to 30 only just before Go, so the event scene opens its help pages;
        // three Nexts close them.
        Save(30);
        Play("click Go");
        Assert.Contains("MoreInfo/TextBackground/Text: This is a benchmark event", Shown());
        for (int i = 0; i < 3; i++) Play("click Canvas/TutorialManager/MoreInfo/TextBackground/Next");
        Assert.Equal("", Shown());
    }
}
