/*
 * Each test loads scene 0 and drives it with Play, then reads state back through AllItems,
 * PlayerPrefs and the save folder; Restart starts the game again over the same folder to prove
 * that state was saved. Keys are prefixed with the current save name, PCS1_ for the first slot and
 * PCS2_ for the second, so a slot's data can be checked directly.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Scene 0: start, game setup, save slots, backup, settings and the debug buttons.</summary>
public class HomeTests : GameTest
{
    /// <summary>
    /// The save date as one tuple, so a single assertion covers year, month and day.
    /// </summary>
    static (int, int, int) Date => (All.otherData.year, All.otherData.month, All.otherData.day);

    [Fact]
    public void NewSaveOpensOnTheSetupWindowWithSaveBarVersionAndWelcome()
    {
        Load(0);
        Assert.True(Home.ui.GameStartWindow.activeSelf);
        Assert.True(Home.ui.Window_AdvancedWelcome.activeSelf);
        // Skip(1) leaves out the first slot's label; the others must read empty in a fresh save
        // folder.
        Assert.Equal(new[] { "Empty Save File", "Empty Save File" }, Home.ui.SaveFilesTxt.Skip(1).Select(t => t.text));
        Assert.Equal(Home.ui.SaveSelectedColor, Home.ui.SaveFilesImg[0].color);
        Assert.EndsWith(" Advanced version: " + Application.version, Home.ui.versionTxt.text);
        // A new game starts with 400 cash and on day 1.
        Assert.Equal("400$", Home.cash.cashText.text);
        Assert.Equal("1", Home.calendar.Mini_DayTxt.text);
    }

    [Fact]
    public void SandboxSetupSavesModeDateAndStockThenOpensHome()
    {
        Load(0);
        // Mode 1 is sandbox: it shows the sandbox fields, with 2020 as the default year, and the
        // cash label later reads "sandbox".
        Play("set Mode 1");
        Assert.True(Home.ui.SandboxStuff.activeSelf);
        Assert.Equal("2020", Home.ui.yearField.text);
        Play("set StartMonth 3", "set StartDay 15", "set Tutorial false", "click Continue");

        Assert.False(Home.ui.GameStartWindow.activeSelf);
        Assert.Equal((2020, 3, 15), Date);
        // Continue stores the setup flag, the mode and tutorial stage −1, meaning off, under PCS1_
        // keys, and writes the stock file PCS1_IST0.dat.
        Assert.Equal(new[] { 1, 1, -1 }, new[] { "setupCompleted", "gameMode", "tutStage" }.Select(k => PlayerPrefs.GetInt("PCS1_" + k)));
        Assert.NotEmpty(All.ItemsInStock.SelectMany(s => s));
        Assert.True(File.Exists(Path.Combine(SaveFolder, "PCS1_IST0.dat")));
        Assert.Equal("15", Home.calendar.Mini_DayTxt.text);
        Assert.Equal("sandbox", Home.cash.cashText.text);

        // After a restart the setup window stays closed and the date comes from the save.
        Restart(0);
        Assert.False(Home.ui.GameStartWindow.activeSelf);
        Assert.Equal((2020, 3, 15), Date);
    }

    [Theory]
    [InlineData("2020", "2", "31", "2020 2 29")]
    [InlineData("2021", "2", "29", "2021 2 28")]
    [InlineData("3000", "4", "31", "2050 4 30")]
    [InlineData("1990", "0", "0", "2009 1 1")]
    [InlineData("", "13", "", "2009 12 1")]
    public void StartDateIsClampedToTheCalendar(string year, string month, string day, string shown)
    {
        Load(0);
        // Year clamps to 2009–2050, month to 1–12, day to the month's length with leap years, so
        // 2020-2-31 shows 29 and 2021-2-29 shows 28; an empty year becomes 2009 and an empty day
        // 1.
        Play($"set StartYear \"{year}\"", $"set StartMonth \"{month}\"", $"set StartDay \"{day}\"");
        Assert.Equal(shown, $"{Home.ui.yearField.text} {Home.ui.monthField.text} {Home.ui.dayField.text}");
        Play("click Continue");
        // Continue must carry the clamped field values into otherData unchanged.
        Assert.Equal(shown, $"{All.otherData.year} {All.otherData.month} {All.otherData.day}");
    }

    [Fact]
    public void SaveSlotsKeepTheirOwnStateAndCanBeOverriddenAndReset()
    {
        Load(0);
        // HACK_GIVEMONEY adds 1000, so 400 becomes the 1400 checked below.
        Play("click Continue", "click HACK_GIVEMONEY");
        All.ItemsInInventory[0].Add(Part(0, 5));
        All.otherData.day = 9;
        // Saving into slot 2 makes PCS2_ the current save and highlights its entry.
        Play("click Canvas/SaveBar/Slot2/Save");
        Assert.Equal("PCS2_", All.currentSaveName);
        Assert.Equal(Home.ui.SaveSelectedColor, Home.ui.SaveFilesImg[1].color);

        Play("click Canvas/SaveBar/Slot1/Load");
        // Loading replaces memory with the slot's state: slot 1 has the money but not the day or
        // part set in memory afterwards.
        Assert.Equal((1400f, 1, 0), (All.money, All.otherData.day, All.ItemsInInventory[0].Count));
        Play("click HACK_GIVEMONEY", "click Canvas/SaveBar/Slot2/Load");
        // Slot 2 has day 9 and the part; the money given in between is dropped.
        Assert.Equal((1400f, 9, 1), (All.money, All.otherData.day, All.ItemsInInventory[0].Count));

        Play("click Canvas/SaveBar/Slot1/Save");
        // Saving over a slot that is in use asks first.
        Assert.Equal("Are you sure that you want to override this save?", Home.ui.MoreInfo_ConfirmText.text);
        Play("click Yes");
        // After Yes, slot 1 holds slot 2's day and part and becomes current.
        Assert.Equal(("PCS1_", 9, 1), (All.currentSaveName, All.otherData.day, All.ItemsInInventory[0].Count));

        Play("click Canvas/SaveBar/Slot2/Reset", "click Yes");
        // Resetting slot 2 clears its setup flag and label but leaves the current slot and memory
        // alone.
        Assert.Equal(("PCS1_", "Empty Save File", 0), (All.currentSaveName, Home.ui.SaveFilesTxt[1].text, PlayerPrefs.GetInt("PCS2_setupCompleted")));
        Assert.Equal(9, All.otherData.day);

        Play("click ResetProgress");
        // ResetProgress returns memory to a new game: 400 money, an empty inventory and 2009-1-1.
        Assert.Equal((400f, 0, (2009, 1, 1)), (All.money, All.ItemsInInventory[0].Count, Date));
        Play("click SaveOtherData");
        // SaveOtherData writes slot 1, so its label is no longer empty.
        Assert.NotEqual("Empty Save File", Home.ui.SaveFilesTxt[0].text);
    }

    [Fact]
    public void MailIsQueuedInASlotSavedInto()
    {
        Load(0);
        // Skipping 40 days while slot 2 is current queues a letter under that slot's keys, not
        // PCS1_.
        Play("click Continue", "click Canvas/SaveBar/Slot2/Save", "call Calendar CalendarScript.HACK_SkipDays 40");
        Assert.Equal(10, PlayerPrefsX.GetIntArray("PCS2_ungeneratedIDs").Last());
    }

    [Fact]
    public void BackupMadeOnTheFirstIsOfferedWithItsDateAndLoadsBack()
    {
        Load(0);
        // Starting on January 25 gives no backup yet.
        Play("set StartDay 25", "click Continue", "click Backup");
        Assert.StartsWith("You don't have a backup yet", Home.ui.LoadBackupTxt.text);
        All.ItemsInInventory[0].Add(Part(0, 5));
        // Seven days reach February 1, where the backup is made with one part and 400 money; the
        // later money and ten days are not in it.
        Play("call Calendar CalendarScript.HACK_SkipDays 7", "click HACK_GIVEMONEY", "call Calendar CalendarScript.HACK_SkipDays 10");
        All.ItemsInInventory[0].Clear();

        Play("click Backup");
        Assert.True(Home.ui.LoadBackupConfirm.activeSelf);
        Assert.StartsWith("Do you want to load a backup of: 2009-2-1 ", Home.ui.LoadBackupTxt.text);
        Play("click LoadBackup");
        // Loading the backup restores its money, date and part, even though the inventory was
        // cleared in memory.
        Assert.Equal((400f, (2009, 2, 1), 1), (All.money, Date, All.ItemsInInventory[0].Count));
        Restart(0);
        Assert.Equal((2009, 2, 1), Date);
    }

    [Fact]
    public void ABackupLoadsBackTheItemsOfItsOwnSaveSlot()
    {
        Load(0);
        Play("set StartDay 25", "click Continue");
        All.ItemsInInventory[0].Add(Part(0, 5));
        // The part is added before the backup date, and slot 2 is saved after it.
        Play("call Calendar CalendarScript.HACK_SkipDays 7", "click Canvas/SaveBar/Slot2/Save");
        All.ItemsInInventory[0].Add(Part(0, 6));
        Play("call Calendar CalendarScript.HACK_SkipDays 28", "click Canvas/SaveBar/Slot1/Load", "click Backup");
        Assert.StartsWith("Do you want to load a backup of: 2009-2-1 ", Home.ui.LoadBackupTxt.text);
        Play("click LoadBackup");
        // Slot 1's backup holds one part and February 1, not the second part added while slot 2
        // was current.
        Assert.Equal(("PCS1_", 1, (2009, 2, 1)), (All.currentSaveName, All.ItemsInInventory[0].Count, Date));
    }

    [Fact]
    public void MuteWelcomeVersionImagesAndLinks()
    {
        Load(0);
        // Mute pauses the AudioListener and swaps the button sprite; both, and the closed welcome
        // window, must survive the restart.
        Play("click Mute", "click Close");
        Assert.True(AudioListener.pause);
        Assert.Equal("muted", Home.ui.MuteScript.buttonImage.sprite.name);

        Restart(0);
        Assert.True(AudioListener.pause);
        Assert.Equal("muted", Home.ui.MuteScript.buttonImage.sprite.name);
        Assert.False(Home.ui.Window_AdvancedWelcome.activeSelf);
        VersionController images = UnityEngine.Object.FindObjectOfType<VersionController>();
        Assert.Equal(new[] { "android badge", "advanced logo" }, images.check_image.Select(i => i.sprite.name));

        // Console output is captured because opening a link writes an [OpenURL] line there;
        // finally puts the console back so later output still shows.
        TextWriter console = Console.Out;
        StringWriter opened = new StringWriter();
        Console.SetOut(opened);
        try { Play("click Rate", "click GoToDiscord"); }
        finally { Console.SetOut(console); }
        Assert.Equal("[OpenURL] https://store.example/apps/details?id=com.example.gameadvanced\n[OpenURL] https://chat.example/invite/studio\n", opened.ToString().Replace("\r", ""));
        // A second Mute unpauses the audio.
        Play("click Mute");
        Assert.False(AudioListener.pause);
    }

    [Fact]
    public void DebugButtonsGiveMoneyBuildTwoPCsAndResetBitcoins()
    {
        Load(0);
        All.Bitcoins = 7;
        // Bitcoins set before Continue are cleared by ResetBitcoins; the reset and the extra money
        // must both be saved.
        Play("click Continue", "click HACK_GIVEMONEY", "click ResetBitcoins");
        Restart(0);
        Assert.Equal((0, 1400f), (All.Bitcoins, All.money));

        // HACK_GENERATEPC fills two builds and saves them: 27 parts in build 0 with the type-5
        // item at index 342 in slot 5, and 10 parts in build 1.
        Play("click HACK_GENERATEPC");
        Restart(0);
        Assert.Equal(All.allItems[5][342].name, All.ItemsInSlots[0][5].name);
        Assert.Equal(27, All.ItemsInSlots[0].Count(i => i != null));
        Assert.Equal(10, All.ItemsInSlots[1].Count(i => i != null));
    }

    [Fact]
    public void XPPastTheLevelsEndLevelsUpAndEmptiesTheBar()
    {
        Load(0);
        RepUI rep = UnityEngine.Object.FindObjectOfType<RepUI>();
        // 150 XP passes the end of level 1; after a second the level reads 2 and the bar starts
        // empty again.
        rep.GiveXP(150);
        StandIn.Wait(1);
        Assert.Equal("2", rep.Rep_LevelTxt.text);
        Assert.Equal(0, rep.Rep_Value.fillAmount);
    }

    /// <summary>MoveScale, which no scene holds, on a panel of the home canvas.</summary>
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void AMoveScalePanelOpensAtItsPositionAndClosesToItsOwnSize(bool biggen)
    {
        Load(0);
        // The panel is made at run time and wired up by hand: its own RectTransform is the
        // container that moves and resizes.
        MoveScale panel = Build.Add<MoveScale>("Panel", GameObject.Find("Canvas").transform);
        panel.container = (RectTransform)panel.transform;
        panel.movePos = new Vector2(0, -300);
        panel.moveScale = biggen ? new Vector2(100, 400) : panel.container.sizeDelta;
        panel.biggen = biggen;
        // GoForward slides the container to movePos, checked on y after a second.
        panel.GoForward();
        StandIn.Wait(1);
        Assert.Equal(-300, panel.container.anchoredPosition.y);
        panel.GoBack();
        StandIn.Wait(1);
        // Either way the height must end near 100: with biggen it is moveScale's height, and
        // without it the panel's own starting height is expected to be 100 too.
        Assert.InRange(panel.container.sizeDelta.y, 99.9f, 100.1f);
    }
}
