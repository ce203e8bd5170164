/*
 * Holds the plain serializable classes that carry game data to and from saving. OtherData keeps
 * the calendar date, a restock countdown and three parallel per-PC arrays. It resets them to start
 * values from AllItems and saves through AllItems.SaveOtherData; Transfer moves values stored
 * earlier under PlayerPrefs keys into it. ItemData and ItemData2 flatten a list of Item objects
 * into parallel arrays where slot i describes item i. ItemData also stores clock or frequency
 * stats for GPU, RAM and CPU parts.
 */
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

/// Handles data saving and loading. Also converts normal class data into serialized class data.

[System.Serializable]
public class OtherData
{
    public int year, month, day;
    /// <summary>
    /// Each build array has three slots, one per PC, and all of them are sized together in Reset,
    /// ResetButNotSave and Transfer.
    /// </summary>
    public int[] buildPower, buildBudget;
    public float[] build_stat_btc, build_stat_highscore; 
    public string[] PCName;
    public int daysUntilRestock;  // For restocking shop but not on weekly basis. Instead after 'x' days

    /// Converts game data into serialized data
    public OtherData()
    {
    }

    private void Awake() {
        // The PlayerPrefs flag makes the transfer happen once: after it runs the flag is 1, and
        // later calls skip it.
        if (PlayerPrefs.GetInt("TransferedFromPlayerPrefsSavingSystem", 0) == 0) {
            Transfer();
            PlayerPrefs.SetInt("TransferedFromPlayerPrefsSavingSystem", 1);
        }
    }

    /// <summary>
    /// Restores the start date from AllItems, sets the restock countdown to 1, clears the three
    /// builds and names them "PC NR. 1" to "PC NR. 3", then saves at once.
    /// </summary>
    public void Reset()
    {
        year = AllItems.instance.start_year();
        month = AllItems.instance.start_month();
        day = AllItems.instance.start_day();

        daysUntilRestock = 1;

        buildPower = new int[3];
        buildBudget = new int[3];
        PCName = new string[3];

        for(int i = 0; i < 3; i++)
            PCName[i] = "PC NR." + (i + 1);

        build_stat_btc = new float[3];
        build_stat_highscore = new float[3];

        AllItems.instance.SaveOtherData();
    }

    /// <summary>
    /// Same start values as Reset, but it does not save, leaves daysUntilRestock unchanged and
    /// leaves the PCName entries null.
    /// </summary>
    public void ResetButNotSave()
    {
        year = AllItems.instance.start_year();
        month = AllItems.instance.start_month();
        day = AllItems.instance.start_day();

        buildPower = new int[3];
        buildBudget = new int[3];
        PCName = new string[3];

        build_stat_btc = new float[3];
        build_stat_highscore = new float[3];
    }

    public void Transfer() {
        // Reset runs first so the three-slot arrays exist before they are filled; it also saves
        // once. Missing keys fall back to the start date, 1 for the restock countdown, or 0, and
        // the final SaveOtherData stores the transferred values.
        Reset();

        year = PlayerPrefs.GetInt("year", AllItems.instance.start_year());
        month = PlayerPrefs.GetInt("month", AllItems.instance.start_month());
        day = PlayerPrefs.GetInt("day", AllItems.instance.start_day());

        daysUntilRestock = PlayerPrefs.GetInt("daysUntilRestock", 1);

        for (int i = 0; i < 3; i++) {
            buildBudget[i] = PlayerPrefs.GetInt("BuildBudget" + i);  // int []
            buildPower[i] = PlayerPrefs.GetInt("BuildPower" + i);    // int []
            PCName[i] = "PC NR." + (i + 1); // string []
            build_stat_btc[i] = PlayerPrefs.GetFloat("PC(" + i + ")BTCMined", 0); // float []
            build_stat_highscore[i] = PlayerPrefs.GetFloat("PC(" + i + ")Highscore", 0); // float []

        }
            
        AllItems.instance.SaveOtherData();
    }

}

[System.Serializable]
public class ItemData
{
    public double[] stats;
    public double[] maxstat;
    public int[] stats2;
    public int[] index;
    public int[] type;

    public int[] buyDate;
    public bool[] enhanced;
    public int[] integrity;

    public double[] boughtPrice;

    public ItemData (List<Item> item)
    {
        stats = new double[item.Count];
        stats2 = new int[item.Count];
        maxstat = new double[item.Count];

        index = new int[item.Count];
        type = new int[item.Count];
        boughtPrice = new double[item.Count];
        buyDate = new int[item.Count];
        enhanced = new bool[item.Count];
        integrity = new int[item.Count];

        for (int i = 0; i < item.Count; i++)
        {
            index[i] = item[i].index;
            type[i] = item[i].type;
            boughtPrice[i] = item[i].boughtPrice;
            buyDate[i] = item[i].buyDate;
            enhanced[i] = item[i].Enhanced;
            integrity[i] = item[i].integrity;

            // The type code picks the cast, so a GPU, RAM or CPU code on an object of another
            // class throws InvalidCastException. Other types store 0 stats and leave maxstat at 0.
            switch (type[i])
            {
                case (int)ItemType.gpu:
                    GPU gpu = (GPU)item[i];
                    stats[i] = gpu.ClockSpeed;
                    stats2[i] = gpu.power;
                    maxstat[i] = gpu.MaxClockSpeed;
                    break;
                case (int)ItemType.ram:
                    RAM ram = (RAM)item[i];
                    stats[i] = ram.Frequency;
                    stats2[i] = ram.power;
                    maxstat[i] = ram.MaxFrequency;
                    break;
                case (int)ItemType.cpu:
                    CPU cpu = (CPU)item[i];
                    stats[i] = cpu.ClockSpeed;
                    stats2[i] = cpu.power;
                    maxstat[i] = cpu.MaxClockSpeed;
                    break;
                default:
                    stats[i] = 0;
                    stats2[i] = 0;
                    break;
            }
        }
    }
}

[System.Serializable]
public class ItemData2
{
    public int[] index;
    public int[] type;

    public int[] buyDate;
    public int[] integrity;

    public double[] boughtPrice;

    /// <summary>
    /// Same per-item layout as ItemData, without stats, maxstat, stats2 or enhanced.
    /// </summary>
    public ItemData2(List<Item> item)
    {
        index = new int[item.Count];
        type = new int[item.Count];
        boughtPrice = new double[item.Count];
        buyDate = new int[item.Count];
        integrity = new int[item.Count];

        for (int i = 0; i < item.Count; i++)
        {
            index[i] = item[i].index;
            type[i] = item[i].type;
            boughtPrice[i] = item[i].boughtPrice;
            buyDate[i] = item[i].buyDate;
            integrity[i] = item[i].integrity;
        }
    }
}
