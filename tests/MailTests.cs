/*
 * Seeds PlayerPrefs with letters waiting to be made, loads scene 5, and checks the letter list,
 * the open letter panel and the keys written back. Letters use the PCS1_ prefix of the first save
 * slot. List holds one child per letter, and Panel is the open letter, shown at y scale 1 and
 * hidden at 0.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MailTests : GameTest
{
    static Transform List => GameObject.Find("Letters").transform;
    static Transform Panel => GameObject.Find("LetterContent").transform;

    [Fact]
    public void QueuedMailIsStoredReadAndDeleted()
    {
        PlayerPrefs.SetInt("PCS1_ungeneratedLetters", 2);
        PlayerPrefsX.SetIntArray("PCS1_ungeneratedIDs", new[] { 10, 10 });
        Load(5);
        // Loading turns both queued IDs into letters and zeroes the queue count.
        Assert.Equal(2, List.childCount);
        Assert.Equal(0, PlayerPrefs.GetInt("PCS1_ungeneratedLetters"));
        // The IDs move to PCS1_mailIDs, with unused entries left at 0, and the unread flag is set.
        Assert.Equal(new[] { 10, 10, 0 }, PlayerPrefsX.GetIntArray("PCS1_mailIDs").Take(3));
        Assert.True(PlayerPrefsX.GetBool("PCS1_unredEmail"));

        letter first = List.GetChild(0).GetComponent<letter>();
        List.GetChild(0).GetComponent<Button>().onClick.Invoke();
        // Clicking a letter opens the panel with its message, reward and extra requests, and marks
        // it read, leaving only the second unread.
        Assert.Equal(1, Panel.localScale.y);
        Assert.Equal(first.message, Panel.GetChild(0).GetChild(0).GetComponent<Text>().text);
        Assert.Equal("I will pay: " + first.reward + " $", GameObject.Find("Reward").GetComponent<Text>().text);
        Assert.Equal(first.moreRequests1 != 0, Panel.Find("Request1").gameObject.activeSelf);
        Assert.Equal(new[] { false, true }, PlayerPrefsX.GetBoolArray("PCS1_unredMail", false, 11).Take(2));

        // Deleting the second letter closes the panel and clears the unread flag; after a restart
        // only the first letter remains.
        List.GetChild(1).Find("Delete").GetComponent<Button>().onClick.Invoke();
        StandIn.Frame();
        Assert.Equal(0, Panel.localScale.y);
        Assert.False(PlayerPrefsX.GetBool("PCS1_unredEmail"));
        Restart(5);
        Assert.Equal(1, List.childCount);
        Assert.Equal(first.message, List.GetChild(0).GetComponent<letter>().message);
    }

    [Fact]
    public void AShippingLetterListsTheDeliveredParts()
    {
        PlayerPrefs.SetInt("PCS1_ungeneratedLetters", 1);
        PlayerPrefsX.SetIntArray("PCS1_ungeneratedIDs", new[] { 100 });
        // PCS1_parts1 supplies the part names that the shipping letter lists one per line.
        PlayerPrefsX.SetStringArray("PCS1_parts1", new[] { "GPU A", "CPU B" });
        Load(5);
        List.GetChild(0).GetComponent<Button>().onClick.Invoke();
        Assert.Equal("Hi, your shipping is here. Take a look what we brought\n\nGPU A\nCPU B\n", Panel.GetChild(0).GetChild(0).GetComponent<Text>().text);
    }
}
