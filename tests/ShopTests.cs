using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Issue 10: the menu between places, the local shop, the web start page.</summary>
public class ShopTests : GameTest
{
    /// <summary>A new game with the tutorial off (its stock made at setup), then scene 1.</summary>
    void OpenShop(float money)
    {
        Load(0);
        Type("set Tutorial false", "click Continue");
        AllItems.instance.money = money;
        Load(1);
        StandIn.Frame();
    }

    /// <summary>Runs typed commands as the player types them in the host; none may fail.</summary>
    static void Type(params string[] lines)
    {
        StringWriter output = new StringWriter();
        Shell shell = new Shell(output);
        foreach (string line in lines) shell.Run(line);
        Assert.DoesNotContain("error", output.ToString());
    }

    static PartButton[] Buttons() => Object.FindObjectsOfType<PartButton>();

    static Item ItemOf(PartButton button) => button.GetComponentInChildren<ItemFrame>().item;

    [Fact]
    public void ShopListsTheStockAndShowsSpecsPerPartType()
    {
        OpenShop(0);
        Assert.Equal(AllItems.instance.ItemsInStock.Sum(l => l.Count), Buttons().Length);
        Buying buying = GameObject.Find("StoreBuyer").GetComponent<Buying>();
        foreach ((int type, string first, int rows) in new[] { (0, "VRAM: ", 5), (1, "Type: ", 3), (4, "Power: ", 1) })
        {
            Buttons().First(b => ItemOf(b).type == type).GetComponent<Button>().onClick.Invoke();
            Assert.Equal(first, buying.PartSpecstext[0].text);
            Assert.Equal(rows, buying.PartSpecstext.Count(t => t.transform.parent.gameObject.activeSelf));
        }
        Assert.True(GameObject.Find("BuyWindow").activeInHierarchy);
    }

    [Fact]
    public void BuyingCratesThePartAndSavesIt()
    {
        OpenShop(10000);
        PartButton button = Buttons()[0];
        Item item = ItemOf(button);
        int stock = AllItems.instance.ItemsInStock[item.type].Count, buttons = Buttons().Length;
        button.PartSelected();
        Type("click BuyButton");
        StandIn.Wait(0.5f);
        Assert.Equal(10000 - item.currentPrice, AllItems.instance.money, 2);
        Assert.Equal(stock - 1, AllItems.instance.ItemsInStock[item.type].Count);
        Assert.Equal(buttons - 1, Buttons().Length);
        Assert.Null(GameObject.Find("BuyWindow"));
        Restart(0);
        Assert.Equal(item.name, AllItems.instance.ItemsInBoxes.Single().name);
        Assert.Equal("1", GameObject.Find("CrateCount").GetComponent<Text>().text);
    }

    [Fact]
    public void MenuTakesThePlayerBetweenPlacesBehindTheDoors()
    {
        StandIn.LoadSceneNow(0);
        PlayerPrefs.SetInt(AllItems.instance.currentSaveName + "tutStage", -1);
        StandIn.Frame();
        Type("call Menu Dropdown1.Open", "wait 0.5", "click Store");
        Animator door = GameObject.Find("DoorL").GetComponent<Animator>();
        Assert.True(door.GetBool("Close"));
        Type("wait 1.1");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.True(GameObject.Find("DoorL").GetComponent<Animator>().GetBool("Open"));
        Type("wait 0.1", "call Menu Dropdown1.Open", "wait 0.5", "click Build");
        Assert.Equal(1, PlayerPrefs.GetInt("Open"));
        Type("wait 1.1");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(0, PlayerPrefs.GetInt("Open"));
        Assert.True(GameObject.Find("DoorR").GetComponent<Animator>().GetBool("Open"));
        Type("wait 1.5");
        Assert.Null(GameObject.Find("DoorR"));
        Type("call Menu Dropdown1.Open", "wait 0.5", "click Web", "wait 0.1");
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        Type("click Home", "wait 0.1");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Type("call Menu Dropdown1.Open", "wait 0.5", "click Email", "wait 0.1");
        Assert.Equal(5, SceneManager.GetActiveScene().buildIndex);
    }

    [Theory]
    [InlineData(0f, 1)]
    [InlineData(-0.01f, 0)]
    public void BuysOnlyWhenTheBalanceCoversThePrice(float margin, int crates)
    {
        OpenShop(0);
        Buttons()[0].PartSelected();
        AllItems.instance.money = (float)ItemOf(Buttons()[0]).currentPrice + margin;
        GameObject.Find("StoreBuyer").GetComponent<Buying>().Buy();
        Assert.Equal(crates, AllItems.instance.ItemsInBoxes.Count);
    }
}
