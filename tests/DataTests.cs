/*
 * Checks that the item catalogue, the events and the opponents load, and that a new save's
 * starting money and date, once changed, come back after a restart. The catalogue test pins that
 * each of the 13 type rows is in order, with each item's index one above its position and its type
 * equal to its row.
 */
using Xunit;

public class DataTests : GameTest
{
    [Fact]
    public void CatalogueLoadsWithEveryIndexInItsPlace()
    {
        Load(0);
        Assert.Equal(13, All.allItems.Count);
        for (int type = 0; type < 13; type++)
            for (int i = 0; i < All.allItems[type].Length; i++)
            {
                // Indexes start at 1, which is why other tests use index - 1 to find an item's
                // catalogue entry.
                Assert.Equal(i + 1, All.allItems[type][i].index);
                Assert.Equal(type, All.allItems[type][i].type);
            }
        Assert.Contains("itemrelease", All.allEvents.Keys);
        Assert.Contains(All.allEvents.Values, e => e.type == EventInfo.EVENT_TYPE.E_SHOP_RESTOCK && e.spawn_Constant);
        Assert.NotEmpty(All.allOpponents);
    }

    [Fact]
    public void NewSaveStartsWith400AndTheStartDateThenSavedStateComesBack()
    {
        Load(0);
        Assert.Equal(400, All.money);
        Assert.Equal((2009, 1, 1), (All.otherData.year, All.otherData.month, All.otherData.day));

        All.money = 123.5f;
        All.otherData.year = 2011; All.otherData.month = 7; All.otherData.day = 9;
        Item gpu = Part(0, 5);
        All.ItemsInInventory[0].Add(gpu);
        // Money, date and the inventory all come back from one SaveAll.
        All.SaveAll();

        Restart(0);
        Assert.Equal(123.5f, All.money);
        Assert.Equal((2011, 7, 9), (All.otherData.year, All.otherData.month, All.otherData.day));
        Assert.Equal(gpu.name, Assert.Single(All.ItemsInInventory[0]).name);
    }
}
