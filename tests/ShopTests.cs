/*
 * Tests the local shop of scene 1 through its PartButton objects, each holding an ItemFrame whose
 * item is the part it sells, and the menu that moves between scenes behind door animations.
 * OpenShop enters the shop with set money, so purchase tests can place the money just below or at
 * a price.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The menu between places, the local shop, the web start page.</summary>
public class ShopTests : GameTest
{
    static PartButton[] Buttons() => Object.FindObjectsOfType<PartButton>();

    static Item ItemOf(PartButton button) => button.GetComponentInChildren<ItemFrame>().item;

    [Fact]
    public void ShopListsTheStockAndShowsSpecsPerPartType()
    {
        OpenShop(0);
        Assert.Equal(All.ItemsInStock.Sum(l => l.Count), Buttons().Length);
        Buying buying = GameObject.Find("StoreBuyer").GetComponent<Buying>();
        // Each part type fills the specs panel with its own first label and number of rows: GPUs
        // show VRAM in 5 rows, type 1 shows Type in 3, PSUs show Power in 1.
        foreach ((int type, string first, int rows) in new[] { (0, "VRAM: ", 5), (1, "Type: ", 3), (4, "Power: ", 1) })
        {
            Buttons().First(b => ItemOf(b).type == type).GetComponent<Button>().onClick.Invoke();
            Assert.Equal(first, buying.PartSpecstext[0].text);
            // Only rows whose parent object is active count, since unused rows are hidden.
            Assert.Equal(rows, buying.PartSpecstext.Count(t => t.transform.parent.gameObject.activeSelf));
        }
        Assert.True(GameObject.Find("BuyWindow").activeInHierarchy);
    }

    [Fact]
    public void BuyingCratesThePartAndSavesItOnceTheMoneyCoversThePrice()
    {
        OpenShop(0);
        PartButton button = Buttons()[0];
        Item item = ItemOf(button);
        int stock = All.ItemsInStock[item.type].Count, buttons = Buttons().Length;
        button.PartSelected();
        // A cent short of the price, buying must be refused and no crate made.
        All.money = (float)item.currentPrice - 0.01f;
        Play("click BuyButton");
        Assert.Empty(All.ItemsInBoxes);
        All.money = (float)item.currentPrice;
        Play("click BuyButton");
        StandIn.Wait(0.5f);
        // At the exact price the purchase takes it all, removes one part from stock and its
        // button, and closes the buy window.
        Assert.Equal(0, All.money, 2);
        Assert.Equal(stock - 1, All.ItemsInStock[item.type].Count);
        Assert.Equal(buttons - 1, Buttons().Length);
        Assert.Null(GameObject.Find("BuyWindow"));
        Restart(0);
        // After a restart the part is still there as the one saved crate.
        Assert.Equal(item.name, All.ItemsInBoxes.Single().name);
        Assert.Equal("1", GameObject.Find("CrateCount").GetComponent<Text>().text);
    }

    [Fact]
    public void MenuTakesThePlayerBetweenPlacesBehindTheDoors()
    {
        StandIn.LoadSceneNow(0);
        // Tutorial stage −1 is set before the first frame so the tutorial does not take over the
        // menu.
        PlayerPrefs.SetInt(All.currentSaveName + "tutStage", -1);
        StandIn.Frame();
        Play("call Menu Dropdown1.Open", "wait 0.5", "click Store");
        Animator door = GameObject.Find("DoorL").GetComponent<Animator>();
        // Choosing a place closes the doors first; the next scene loads after about a second with
        // its doors opening.
        Assert.True(door.GetBool("Close"));
        Play("wait 1.1");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.True(GameObject.Find("DoorL").GetComponent<Animator>().GetBool("Open"));
        Play("wait 0.1", "call Menu Dropdown1.Open", "wait 0.5", "click Build");
        // PlayerPrefs "Open" is 1 while leaving for Build and back at 0 once scene 0 is active;
        // the doors are gone after they have opened.
        Assert.Equal(1, PlayerPrefs.GetInt("Open"));
        Play("wait 1.1");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(0, PlayerPrefs.GetInt("Open"));
        Assert.True(GameObject.Find("DoorR").GetComponent<Animator>().GetBool("Open"));
        Play("wait 1.5");
        Assert.Null(GameObject.Find("DoorR"));
        Play("call Menu Dropdown1.Open", "wait 0.5", "click Web", "wait 0.1");
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        Play("click Home", "wait 0.1");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Play("call Menu Dropdown1.Open", "wait 0.5", "click Email", "wait 0.1");
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
    }
}
