using System.Linq;
using UnityEngine;
using Xunit;

public class DataTests : GameTest
{
    [Fact]
    public void CatalogueLoadsWithEveryIndexInItsPlace()
    {
        Load(0);
        AllItems all = AllItems.instance;
        Assert.Equal(13, all.allItems.Count);
        for (int type = 0; type < 13; type++)
            for (int i = 0; i < all.allItems[type].Length; i++)
            {
                Assert.Equal(i + 1, all.allItems[type][i].index);
                Assert.Equal(type, all.allItems[type][i].type);
            }
        Assert.Contains("itemrelease", all.allEvents.Keys);
        Assert.Contains(all.allEvents.Values, e => e.type == EventInfo.EVENT_TYPE.E_SHOP_RESTOCK && e.spawn_Constant);
        Assert.NotEmpty(all.allOpponents);
    }

    [Fact]
    public void NewSaveStartsWith400AndTheStartDateThenSavedStateComesBack()
    {
        Load(0);
        AllItems all = AllItems.instance;
        Assert.Equal(400, all.money);
        Assert.Equal((2009, 1, 1), (all.otherData.year, all.otherData.month, all.otherData.day));

        all.money = 123.5f;
        all.otherData.year = 2011; all.otherData.month = 7; all.otherData.day = 9;
        Item gpu = Object.Instantiate(all.allItems[0][5]);
        all.ItemsInInventory[0].Add(gpu);
        all.SaveAll();

        Restart(0);
        all = AllItems.instance;
        Assert.Equal(123.5f, all.money);
        Assert.Equal((2011, 7, 9), (all.otherData.year, all.otherData.month, all.otherData.day));
        Assert.Equal(gpu.name, Assert.Single(all.ItemsInInventory[0]).name);
    }
}
