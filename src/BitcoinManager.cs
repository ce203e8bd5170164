using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Bitcoin mining by the builds. PlayerPrefs "save + BitcoinMine + pc" (a float, as AllItems
/// resets and copies it) is 1 while that PC mines; each day adds its yield to AllItems.Bitcoins.
/// </summary>
public class BitcoinManager : MonoBehaviour
{
    public UIManager UIScript;
    /// <summary>
    /// In the open build's specs; both call SetMining (true from Start, false from Stop).
    /// </summary>
    public Button StartMiningButton;
    public GameObject StopMiningButton;

    /// <summary>
    /// Shows Start or Stop for the open build. Start works only for a fully working PC that
    /// yields something.
    /// </summary>
    public void RecheckBitcoinMiningButton()
    {
        int pc = UIScript.InventoryScript.selectedPC;
        StopMiningButton.SetActive(Mining(pc));
        StartMiningButton.gameObject.SetActive(!Mining(pc));
        StartMiningButton.interactable = CanMine(pc);
    }

    public void CloseMiningButtons()
    {
        StartMiningButton.gameObject.SetActive(false);
        StopMiningButton.SetActive(false);
    }

    public void SetMining(bool on)
    {
        PlayerPrefs.SetFloat(Key(UIScript.InventoryScript.selectedPC), on ? 1 : 0);
        RecheckBitcoinMiningButton();
    }

    /// <summary>
    /// After a part left the open build pc: it stops mining once it cannot mine any more.
    /// </summary>
    public void RecheckPC(int pc)
    {
        if (Mining(pc) && !CanMine(pc))
        {
            PlayerPrefs.SetFloat(Key(pc), 0);
        }
    }

    /// <summary>
    /// CalendarScript.NextDay saves everything afterwards.
    /// </summary>
    public void MineBitcoinDay()
    {
        for (int pc = 0; pc < 3; pc++)
        {
            if (Mining(pc))
            {
                int mined = (int)Yield(pc);
                AllItems.instance.Bitcoins += mined;
                AllItems.instance.otherData.build_stat_btc[pc] += mined;
            }
        }
    }

    string Key(int pc)
    {
        return AllItems.instance.currentSaveName + "BitcoinMine" + pc;
    }

    bool Mining(int pc)
    {
        return PlayerPrefs.GetFloat(Key(pc)) > 0;
    }

    /// <summary>
    /// CheckIfPCWorks looks at the open build, which pc is.
    /// </summary>
    bool CanMine(int pc)
    {
        return UIScript.CheckIfPCWorks() == 1 && Yield(pc) > 0;
    }

    /// <summary>
    /// The day's yield; the formula needs the PSU in slot 4.
    /// </summary>
    float Yield(int pc)
    {
        if (!AllItems.instance.PartInSlotNotNull(pc, 4))
        {
            return 0;
        }
        return AllItems.instance.MineBitcoinAmmount(AllItems.instance.ItemsInSlots[pc].ToArray(), AllItems.instance.otherData.buildPower[pc]);
    }
}
