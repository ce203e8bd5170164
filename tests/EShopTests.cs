/*
 * Drives the e-shop scene through typed Shell commands and checks what it shows against the
 * catalogue in AllItems. Open loads scene 4, writes the save date into otherData and only then
 * runs a frame, so items released after that date can be left out. Cards reads the active cards of
 * the current page in order, while Shop.DisplayedItems_Indexes holds the whole filtered and sorted
 * list, so tests compare a page with a slice of that list. Filter tests open the filter panel,
 * tick toggles or fill fields, click Back, and recompute the expected set from Available with
 * LINQ.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EShopTests : GameTest
{
    Manager_Eshop Shop => EShop.shop;
    /// <summary>
    /// Inactive spawned slots are skipped, so this is the cards on screen in their on-screen order.
    /// </summary>
    List<Item> Cards => EShop.spawner.SpawnedSlots.Where(s => s.gameObject.activeSelf).Select(s => s.item).ToList();
    /// <summary>
    /// AvailableItems is indexed by part type; these tests use 0 with the GPU button, 2 with MOBO
    /// (cast to MOBO) and 5 with CPU.
    /// </summary>
    static List<Item> Available(int type) => All.AvailableItems[type];

    /// <summary>Opens the e-shop of a save whose date is the one given.</summary>
    void Open(int year = 2009, int month = 1, int day = 1)
    {
        // The date is written after the scene loads but before its first frame runs, so that frame
        // already sees the chosen date.
        StandIn.LoadSceneNow(4);
        OtherData d = All.otherData;
        (d.year, d.month, d.day) = (year, month, day);
        StandIn.Frame();
    }

    /// <summary>
    /// Sets isOn directly rather than clicking; First throws when no toggle has that value, which
    /// fails the test.
    /// </summary>
    void Toggle(string value) => Shop.UIManager_Filter.allToggles.First(t => t.value == value).toggle.isOn = true;

    [Fact]
    public void BrowsePagesChangesThePageSizeAndShowsNewItems()
    {
        // Mid-2012 must give more CPUs than one 50-card page but no more than the 200 cap, as the
        // InRange check guards.
        Open(2012, 6, 10);
        Play("click CPU");
        int n = Available(5).Count;
        Assert.InRange(n, 51, 200);
        Assert.Equal(Shop.DisplayedItems_Indexes.Take(50), Cards.Select(i => i.index));
        // PageButton(Clone)[1] is the second page button, so the grid moves on to displayed items
        // 50 to 99.
        Play("click Canvas/ShopInventory/Pages/PageButton(Clone)[1]");
        Assert.Equal(Shop.DisplayedItems_Indexes.Skip(50).Take(50), Cards.Select(i => i.index));
        // 500 is clamped to 200 in the field; since n is at most 200, every CPU then fits on the
        // one page.
        Play("set Canvas/ShopInventory/PerPage 500");
        Assert.Equal("200", EShop.spawner.Input_MaxItemsInPage.text);
        Assert.Equal(n, Cards.Count);
        // Escape leaves the inventory and goes back to the part-type selection screen.
        Play("key Escape");
        Assert.True(Shell.Find("ItemSelection", false).activeSelf);
        Assert.False(Shell.Find("ShopInventory", false).activeSelf);

        // Dates become rough day counts with 365-day years and 30-day months: 2012 × 365 + 180 +
        // 10 = 734,570.
        int today = 2012 * 365 + 6 * 30 + 10;
        // releaseDate is read as yyyymmdd, so 20120601 splits into 2012, 6 and 1 and gives
        // 734,561, nine days before today, which counts as fresh since it is within 15.
        var fresh = All.AvailableItems.SelectMany(l => l).Where(i => today - (i.releaseDate / 10000 * 365 + i.releaseDate / 100 % 100 * 30 + i.releaseDate % 100) <= 15);
        Assert.NotEmpty(fresh);
        // Assert.Equal compares the sequences item by item, so the advertisement must hold the
        // fresh items in the same order, type by type.
        Assert.Equal(fresh, Shop.AdvertisementContent.GetComponentsInChildren<ItemFrame>().Select(f => f.item));
    }

    [Fact]
    public void PartsComeCheapestFirstAt20PercentAboveTheMarketPrice()
    {
        Open(2013, 3, 1);
        Play("click GPU");
        List<Item> cards = Cards;
        // Card count equal to the GPU count means the whole type fits on one page at this date.
        Assert.Equal(Available(0).Count, cards.Count);
        for (int i = 0; i < cards.Count; i++)
        {
            Assert.True(cards[i].releaseDate <= 20130301);
            if (i > 0) Assert.True(cards[i - 1].currentPrice <= cards[i].currentPrice);
            // The market price is worked out on a clone, so GetNewerPrice leaves the shown card's
            // item unchanged.
            Item market = Object.Instantiate(cards[i]);
            market.GetNewerPrice();
            // The third argument is a tolerance of 0.011, about a cent either way for rounding.
            Assert.Equal(market.currentPrice * 1.2, cards[i].currentPrice, 0.011);
        }
    }

    [Fact]
    public void FilterBoardsBySocketAndPrice()
    {
        Open();
        Play("click MOBO", "click FilterButton", "click Page1");
        Toggle("LGA775");
        // The price field keeps boards strictly cheaper than 150, as the expected query shows;
        // Back returns to the grid with the filters applied.
        Play("set Canvas/Filters/Price/Field 150", "click Back");
        var expected = Available(2).Where(b => ((MOBO)b).CPUSocket == "LGA775" && b.currentPrice < 150);
        Assert.NotEmpty(expected);
        // Both sides are sorted by index, so only which boards show is checked, not the shop's own
        // order.
        Assert.Equal(expected.OrderBy(b => b.index), Cards.OrderBy(b => b.index));
    }

    [Theory]
    [InlineData("LGA775,AM2", "")]
    [InlineData("LGA775", "DDR2")]
    [InlineData("LGA775", "DDR4")]
    public void TogglesPassAnyValueOfAGroupAndEveryGroup(string sockets, string dimms)
    {
        // Within a group any ticked value passes (LGA775 or AM2), while separate groups must all
        // pass (socket and DIMM type); there is no NotEmpty check, so an empty match must show an
        // empty grid.
        Open(2011, 1, 1);
        Play("click MOBO", "click FilterButton", "click Page1");
        foreach (string s in sockets.Split(',')) Toggle(s);
        Play("click Page2");
        // RemoveEmptyEntries makes an empty dimms string tick nothing instead of looking up a
        // toggle with an empty value.
        foreach (string d in dimms.Split(',', System.StringSplitOptions.RemoveEmptyEntries)) Toggle(d);
        Play("click Back");
        // An empty dimms string means no DIMM filter, so every board with a ticked socket matches.
        var expected = Available(2).Cast<MOBO>().Where(b => sockets.Split(',').Contains(b.CPUSocket) && (dimms == "" || dimms.Split(',').Contains(b.DIMMType)));
        Assert.Equal(expected.OrderBy(b => b.index), Cards.OrderBy(b => b.index));
    }

    [Fact]
    public void ResettingTheFiltersDropsTheTogglesOfAnotherPage()
    {
        Open(2011, 1, 1);
        Play("click MOBO", "click FilterButton", "click Page1");
        Toggle("LGA775");
        // Resetting while on page 2 must also drop the socket toggle ticked on page 1, so every
        // board is displayed again.
        Play("click Page2", "call Filter Eshop_FilterUIManager.ResetFilters");
        Assert.Equal(Available(2).Count, Shop.DisplayedItems_Indexes.Count);
    }

    [Fact]
    public void LeavingTheFiltersByTheBackKeyThenPickingAnotherTypeShowsIt()
    {
        Open();
        Play("click MOBO", "click FilterButton", "click Page1");
        Toggle("LGA775");
        // The two Escapes leave the filter panel and then the board list; the CPU list is expected
        // to show all CPUs, unnarrowed by the board socket filter.
        Play("key Escape", "key Escape", "click CPU");
        Assert.Equal(Available(5).Count, Cards.Count);
    }

    [Theory]
    [InlineData(0, -1)]
    [InlineData(1, 0)]
    [InlineData(2, 1)]
    public void RangeFieldsCompareLessEqualOrMore(int presses, int sign)
    {
        Open(2012, 1, 1);
        Play("click MOBO", "click FilterButton");
        // Each press moves the comparison of the first extra field on: 0 presses keeps boards with
        // fewer than 4 DIMM slots, 1 exactly 4, 2 more than 4.
        for (int i = 0; i < presses; i++) Play("click Canvas/Filters/Additional1/Compare");
        Play("set Canvas/Filters/Additional1/Field 4", "click Back");
        // Math.Sign maps DIMMs − 4 to −1, 0 or 1; a board with 2 DIMMs gives Sign(−2) = −1 and is
        // kept only with no presses.
        var expected = Available(2).Where(b => System.Math.Sign(((MOBO)b).DIMMs - 4) == sign);
        Assert.NotEmpty(expected);
        Assert.Equal(expected.OrderBy(b => b.index), Cards.OrderBy(b => b.index));
    }

    [Fact]
    public void CartTotalsRemindsBuysOnlyWithEnoughMoneyAndSaves()
    {
        Open();
        // Path to the Buy button of the card at the given position in the grid.
        string buy = "click Canvas/ShopInventory/Grid/Content/Card(Clone)[{0}]/Buy";
        // Adds the first board, the first two CPUs and the first RAM stick, going back to the type
        // screen between types.
        Play("click MOBO", string.Format(buy, 0), "key Escape", "click CPU", string.Format(buy, 0), string.Format(buy, 1), "key Escape", "click RAM", string.Format(buy, 0));
        MOBO board = (MOBO)All.ReturnItem(2, Shop.ItemsInCart_Gen[0].index);
        // The reminder bar's first slot shows the socket and DIMM type of the cart's board, looked
        // up by type 2 and the cart entry's index.
        Assert.Equal(board.CPUSocket + "; " + board.DIMMType, Shop.UIManager_ItemReminderBar.SlotList[0].text.text);
        // In the cart a card's Buy button takes that item out: the third card is the second CPU,
        // leaving types 2, 5 and 1.
        Play("click CartButton", "click Canvas/Cart/Content/CartCard(Clone)[2]/Buy");
        List<Item> cart = Shop.ItemsInCart_Gen.Select(c => All.ReturnItem(c.type, c.index)).ToList();
        Assert.Equal(new[] { 2, 5, 1 }, cart.Select(i => i.type));
        Assert.Equal("3", Shop.Text_cartItemCount.text);
        // The total is the prices summed and rounded to cents, and the label shows it followed by
        // " $".
        double total = System.Math.Round(cart.Sum(i => i.currentPrice), 2);
        Assert.Equal(total, Shop.UIManager_Cart.priceOfCartItems, 0.001);
        Assert.Equal(total + " $", Shop.UIManager_Cart.Text_CartPrice.text);
        // Each cart card shows its own item's shipment time, in cart order.
        Assert.Equal(cart.Select(i => i.shipmentTime.ToString()), Shell.Find("Canvas/Cart", true).GetComponentsInChildren<ShopItemFrame>().Select(f => f.Shippment.text));

        Play("click BuyAll");
        // Money starts at 400 in a new game, so BuyAll must charge exactly the total, move the
        // parts to shipment and empty the cart.
        Assert.Equal(400 - total, All.money, 0.01);
        Assert.Equal(cart.Select(i => i.name).OrderBy(s => s), All.ItemsInShippment.Select(i => i.name).OrderBy(s => s));
        Assert.Empty(Shop.ItemsInCart_Gen);

        Play("key Escape", "click GPU");
        // Invokes each active card's Buy directly to put every GPU on the page into the cart at
        // once.
        foreach (ShopItemFrame card in EShop.spawner.SpawnedSlots.Where(s => s.gameObject.activeSelf)) card.Buy_Button.onClick.Invoke();
        Play("click CartButton", "click BuyAll");
        // The GPU cart is expected to cost more than the money left, so BuyAll must change
        // nothing: shipment stays at 3 and the cart keeps its items.
        Assert.True(Shop.UIManager_Cart.priceOfCartItems > All.money);
        Assert.Equal(3, All.ItemsInShippment.Count);
        Assert.NotEmpty(Shop.ItemsInCart_Gen);

        // After a restart the money and shipment come back from the save, so the first BuyAll must
        // have saved them.
        Restart(4);
        Assert.Equal(400 - total, All.money, 0.01);
        Assert.Equal(3, All.ItemsInShippment.Count);
    }

    [Fact]
    public void LeavingKeepsTheCartAndComingBackOffersIt()
    {
        Open();
        // Two power supplies go into the cart, then Home leaves for scene 0.
        Play("click PSU", "click Canvas/ShopInventory/Grid/Content/Card(Clone)[0]/Buy", "click Canvas/ShopInventory/Grid/Content/Card(Clone)[1]/Buy", "key Escape", "click Home");
        Assert.Equal(0, UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex);
        Load(4);
        // Coming back, a confirm window offers the saved two-item cart and keeps the type
        // selection from taking input until it is answered.
        Assert.Equal("2", Shop.Text_LoadableCartItemCount.text);
        Assert.False(Shop.CanvasGroup_ItemSelection.interactable);
        // Confirm restores both items into the cart and counter, closes the window and unblocks
        // the selection.
        Play("click Confirm");
        Assert.Equal(2, Shop.ItemsInCart_Gen.Count);
        Assert.Equal("2", Shop.Text_cartItemCount.text);
        Assert.False(Shop.Window_CartLoadConfirm.activeSelf);
        Assert.True(Shop.CanvasGroup_ItemSelection.interactable);
    }
}
