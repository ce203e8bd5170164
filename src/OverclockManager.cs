using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's overclock window for a GPU, RAM or CPU of the open build. The limits (max clock,
/// PSU headroom, max temperature) and the power and heat projections are BotOC's, the same rules
/// the computer opponents overclock by.
/// </summary>
public class OverclockManager : BotOC
{
    public UIManager UIScript;
    public GameObject OCWindow;
    /// <summary>
    /// The clock offset from stock in MHz; its onValueChanged calls SliderChanged.
    /// </summary>
    public Slider OCSlider;
    public Text ClockText, PowerText, TempText, ChanceText;
    public Button ConfirmButton;

    int pc;

    public void Overclock(Item part)
    {
        pc = UIScript.InventoryScript.selectedPC;
        Current_buildPower = AllItems.instance.otherData.buildPower[pc];
        Overclock(part, AllItems.instance.ItemsInSlots[pc].ToArray());
        // A CPU without a ceiling has no headroom, so the slider stays at stock.
        OCSlider.maxValue = Mathf.Max(MaxClock() - infoBeforeOC, 0);
        OCSlider.value = OCSliderValue - infoBeforeOC;
        SliderChanged(OCSlider.value);
        UIScript.OpenWindowWithScaleAnim(OCWindow);
    }

    public void SliderChanged(float value)
    {
        SetOCValue((int)value);
        CountOverclockChance();
        ClockText.text = (infoBeforeOC + (int)value) + " MHz (+" + (int)value + ")";
        PowerText.text = OCTDP + " w";
        TempText.text = temp + " / " + part.maxTemp + " C";
        bool possible = CheckIfOverclockPossible();
        ChanceText.text = possible ? "Stable" : "Unstable";
        ConfirmButton.interactable = possible;
    }

    /// <summary>
    /// Keeps the new clock, power and temperatures in the build, then saves it.
    /// </summary>
    public void Confirm()
    {
        ConfirmOverclock();
        Inventory inv = UIScript.InventoryScript;
        inv.SyncPC(pc);
        AllItems.instance.SaveItemSlots();
        AllItems.instance.SaveOtherData();
        UIScript.PartSpecsScript.PartSpecs(inv.PCSlots[pc][inv.selectedSlot], true, false, true);
        UIScript.CloseWindowWithScaleAnim(OCWindow);
    }

    /// <summary>
    /// The part's clock ceiling in MHz; CPU clocks are held in GHz.
    /// </summary>
    int MaxClock()
    {
        switch (part.type)
        {
            case (int)ItemType.gpu:
                return ((GPU)part).MaxClockSpeed;
            case (int)ItemType.ram:
                return ((RAM)part).MaxFrequency;
            default:
                return (int)(((CPU)part).MaxClockSpeed * 1000);
        }
    }
}
