/*
 * Checks the calendar: day advance with its restocks, event icons, mining and mail, plus the month
 * view, shipments and unboxing, and how dates roll over. StartOn saves a chosen date and restarts
 * so a test begins on it. Today packs the current date through All.FormatDate. The repeating-event
 * test reads such a packed value back as a month (/ 100 % 100) and a day (% 100).
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CalendarTests : GameTest
{
    static CalendarScript Cal => Home.calendar;
    static UnboxManager Unbox => Home.unbox;
    static int Today => All.FormatDate(All.otherData.year, All.otherData.month, All.otherData.day);

    /// <summary>A saved game on the given date, started afresh.</summary>
    void StartOn(int year, int month, int day)
    {
        Load(0);
        All.otherData.year = year;
        All.otherData.month = month;
        All.otherData.day = day;
        All.SaveOtherData();
        Restart(0);
    }

    static string[] Icons() => Cal.EventGameObjects.Where(g => g.activeSelf).Select(g => g.GetComponent<EventIcon>().Event.name).ToArray();

    [Fact]
    public void NextDayMovesTheDateRestocksShowsTodayMinesQueuesMailAndSaves()
    {
        Load(0);
        Home.ui.HACK_GENERATEPC();
        Restart(0);
        // Mining for build 0 is switched on through the saved preference, so the skipped days mine
        // coins.
        PlayerPrefs.SetFloat("PCS1_BitcoinMine0", 1);
        Cal.HACK_SkipDays(3);
        Assert.True(All.Bitcoins > 0);
        Assert.Equal(All.Bitcoins, All.otherData.build_stat_btc[0]);
        StandIn.Wait(2);
        // Skipping 3 days from the start shows day 4, with no stock yet. The next day shows day 5
        // and brings the restock event and stock.
        Assert.Equal("4", Cal.Mini_DayTxt.text);
        Assert.Equal(new[] { "Kintel Inside Cup" }, Icons());
        Assert.Empty(All.ItemsInStock.SelectMany(l => l));

        Cal.NextDay();
        StandIn.Wait(2);
        Assert.Equal("5", Cal.Mini_DayTxt.text);
        Assert.Equal(new[] { "Green Machine" }, Icons());
        Assert.Contains(Cal.Events2, e => e.type == EventInfo.EVENT_TYPE.E_SHOP_RESTOCK);
        Assert.NotEmpty(All.ItemsInStock.SelectMany(l => l));

        Cal.HACK_SkipDays(30);
        Assert.True(Cal.Mail_Button.activeSelf);
        Assert.Equal(10, PlayerPrefsX.GetIntArray("PCS1_ungeneratedIDs").Last());

        Restart(0);
        // 3 + 1 + 30 days from day 1 is day 35, which past a 31-day month is day 4 of the next
        // month. The mini text keeps showing the day of the month.
        Assert.Equal(20090204, Today);
        Assert.Equal("4", Cal.Mini_DayTxt.text);
    }

    [Fact]
    public void MonthCalendarShowsTheMonthTodayAndABenchmarksDetails()
    {
        StartOn(2009, 2, 10);
        Cal.Max_OpenCalendar();
        Assert.Equal("2009-2-10", Cal.Max_DateText.text);
        // February 2009 starts on a Sunday: six January days lead.
        Assert.Equal(6 + 28, Cal.Max_CalendarContent.childCount);
        // Child 6 + 9 is the 10th, which is today, coloured with day colour 2. The previous-month
        // button is off while the current month is shown.
        Assert.Equal(Cal.Max_CalendarDayColors[2], Cal.Max_CalendarContent.GetChild(6 + 9).GetComponent<Image>().color);
        Assert.False(Cal.Max_PreviousMonthButton.interactable);

        Cal.Max_NextMonth();
        StandIn.Frame();
        Assert.Equal("2009-3-10", Cal.Max_DateText.text);
        // The lead stays six because the month before has 28 days, four whole weeks.
        Assert.Equal(6 + 31, Cal.Max_CalendarContent.childCount);
        Assert.True(Cal.Max_PreviousMonthButton.interactable);

        Transform day8 = Cal.Max_CalendarContent.GetChild(6 + 7);
        day8.GetComponent<Button>().onClick.Invoke();
        // Clicking a day colours it with day colour 3 and lists its events.
        Assert.Equal(Cal.Max_CalendarDayColors[3], day8.GetComponent<Image>().color);
        GameObject icon = Cal.Max_EventContent.GetChild(0).gameObject;
        icon.GetComponent<Button>().onClick.Invoke();
        BenchmarkInfo bench = (BenchmarkInfo)icon.GetComponent<EventIcon>().Event;
        Assert.Equal("RMD Red Cup", Cal.Max_EventTitle.text);
        string Info(GameObject[] group, int i, int child) => group[i].transform.GetChild(child).GetComponent<Text>().text;
        Assert.Equal(bench.difficulty.ToString(), Info(Cal.Max_Info_General, 2, 1));
        Assert.Equal("RMD", Info(Cal.Max_Info_General, 7, 0));
        Assert.Equal(bench.cashRewards[0] + " $", Info(Cal.Max_Info_Rewards, 0, 0));

        Play("click CloseCalendar", "click OpenCalendar");
        // Closing and reopening returns to the current month.
        Assert.Equal(("2009-2-10", 6 + 28), (Cal.Max_DateText.text, Cal.Max_CalendarContent.childCount));
    }

    [Theory]
    [InlineData(500, "CrowbarUnboxingA")]
    [InlineData(100, "KnifeUnboxingIdle")]
    public void AShipmentArrivesAfterItsDaysAndUnboxesIntoTheInventory(int price, string toolState)
    {
        Load(0);
        Item part = Part(0, 5);
        part.shipmentTime = 2;
        part.boughtPrice = price;
        All.ItemsInShippment.Add(part);
        Cal.NextDay();
        // The shipment time of 2 counts down one per day. The crate icon appears only on the day
        // it arrives.
        Assert.Equal("Shipment will come in: 1 day", Unbox.ShipmentText.text);
        Assert.False(Unbox.UnboxIcon.activeSelf);
        Cal.NextDay();
        Assert.True(Unbox.UnboxIcon.activeSelf);
        Assert.Equal("1", Unbox.CrateCountTxt.text);

        Unbox.UnboxIcon.GetComponent<Button>().onClick.Invoke();
        // A price below 150 opens with the knife, any other price with the crowbar.
        Assert.Equal(toolState, (price < 150 ? Unbox.Anim2_Knife : Unbox.Anim1_Crowbar).state);
        Unbox.ScreenTint.GetComponent<Button>().onClick.Invoke();
        // Two taps on the tint finish unboxing and hide both the tint and the crate icon.
        Unbox.ScreenTint.GetComponent<Button>().onClick.Invoke();
        Assert.False(Unbox.ScreenTint.activeSelf);
        Assert.False(Unbox.UnboxIcon.activeSelf);
        Assert.Single(Home.inventory.ItemButtons[0]);

        Restart(0);
        Assert.Equal(part.name, Assert.Single(All.ItemsInInventory[0]).name);
        Assert.Empty(All.ItemsInBoxes);
    }

    [Fact]
    public void TheChristmasPresentComesInACrate()
    {
        Load(0);
        Home.ui.GetChistmasPresent();
        Assert.Equal("1", Unbox.CrateCountTxt.text);
        Unbox.PressedOnShippmentButton();
        // The present is catalogue GPU at position 123, whose index is 124.
        Assert.Equal(All.allItems[0][123].name, Assert.Single(All.ItemsInInventory[0]).name);
    }

    [Theory]
    [InlineData(2011, 12, 31, 60, 20120229)]
    [InlineData(2010, 12, 31, 60, 20110301)]
    [InlineData(2012, 2, 28, 1, 20120229)]
    public void DaysRollOverMonthsYearsAndLeapFebruaries(int year, int month, int day, int days, int expected)
    {
        StartOn(year, month, day);
        Cal.HACK_SkipDays(days);
        // From the last day of a year, 31 days reach the 31st of the first month. The other 29
        // land on the 29th of the following month in a leap year, and on the 1st of the month
        // after in other years.
        Assert.Equal(expected, Today);
    }

    [Theory]
    [InlineData(2009, 2, 26, 20090302)]
    [InlineData(2009, 12, 30, 20100104)]
    [InlineData(2012, 3, 1, 20120305)]
    public void RepeatingEventsSpawnOnTheirNextPackedDate(int year, int month, int day, int next)
    {
        StartOn(year, month, day);
        Assert.Equal(next, All.allEvents["shoprestock"].spawn_date);
        // The calendar is indexed by month and then by day, and the restock must be listed on the
        // spawn date.
        Assert.Contains(All.Calendar[next / 100 % 100][next % 100], e => e.type == EventInfo.EVENT_TYPE.E_SHOP_RESTOCK);
    }
}
