/*
 * Start loads every per-letter array of the current save, moves queued mail into free places,
 * saves, then spawns one object per letter. Letter i sits at index i in every array of ints and
 * bools, and count marks how many places are used. NewLetter, RemoveAt and Spawn keep all arrays
 * aligned on that index. ReadLetter and DeleteLetter change the arrays by letter index and save at
 * once; only DeleteLetter spawns again, because later indexes shift.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// E-mail scene. Stores the mail CalendarScript queued (at most 11 letters, per-letter arrays in
/// PlayerPrefsX) and spawns one letter object per stored letter. ID 10 is a customer's request.
/// </summary>
public class SpawnLetters : MonoBehaviour
{
    public Text rewardtxt, minBenchtxt, untiltxt;
    public Text MoreRequests1txt, MoreRequests2txt, MoreRequests3txt;

    public GameObject LetterPrefab;
    public Transform LetterList;

    // Phrases a request is put together from, in the order of PhraseKeys.
    public string[] Welcomes, Names, Reputations, Reasons, Programs, EndLetters;
    // Values a request picks from. An empty array or a 0 entry means no demand.
    public int[] RewardOptions, MinBenchOptions, DaysOptions, VRAMOptions, CPUClockOptions, DATAOptions;

    /// <summary>
    /// Index k here also picks phrases[k] in Start, and a request's chosen phrase index is stored
    /// under the same key, so both orders must match.
    /// </summary>
    static readonly string[] PhraseKeys = { "WelcomeID", "NamesID", "ReputationID", "ReasonID", "ProgramsID", "EndLetterID" };
    static readonly string[] IntKeys = PhraseKeys.Concat(new[] { "MinBench", "Rewards", "mailIDs", "untilDay", "untilMonth", "untilYear", "moreRequests1", "moreRequests2", "moreRequests3" }).ToArray();
    static readonly string[] BoolKeys = { "unredMail", "completed" };
    const int maxLetters = 11;

    private Dictionary<string, int[]> ints = new Dictionary<string, int[]>();
    private Dictionary<string, bool[]> bools = new Dictionary<string, bool[]>();
    /// <summary>
    /// The number of stored letters; NewLetter writes at this index and then raises it.
    /// </summary>
    private int count;
    private string save;
    private List<GameObject> letters = new List<GameObject>();
    private string[][] phrases;

    void Start()
    {
        save = AllItems.instance.currentSaveName;
        phrases = new string[][] { Welcomes, Names, Reputations, Reasons, Programs, EndLetters };
        foreach (string key in IntKeys)
        {
            ints[key] = PlayerPrefsX.GetIntArray(save + key, 0, maxLetters);
        }
        foreach (string key in BoolKeys)
        {
            bools[key] = PlayerPrefsX.GetBoolArray(save + key, false, maxLetters);
        }
        count = PlayerPrefs.GetInt(save + "laiskai");

        int[] queued = PlayerPrefsX.GetIntArray(save + "ungeneratedIDs");
        int waiting = Mathf.Min(PlayerPrefs.GetInt(save + "ungeneratedLetters", 0), queued.Length);
        int taken = 0;
        // Mail that does not fit stays queued.
        while (taken < waiting && count < maxLetters)
        {
            NewLetter(queued[taken]);
            taken++;
        }
        // With 4 waiting and count 9, two letters are made, so entries 2 and 3 stay queued and the
        // stored count becomes 2; stored IDs past waiting are dropped.
        queued = queued.Skip(taken).Take(waiting - taken).ToArray();
        PlayerPrefs.SetInt(save + "ungeneratedLetters", queued.Length);
        PlayerPrefsX.SetIntArray(save + "ungeneratedIDs", queued);

        Save();
        Spawn();
    }

    void NewLetter(int id)
    {
        // This writes at index count, so the caller keeps count below maxLetters; IDs other than
        // 10 leave the request fields at this index as they are.
        ints["mailIDs"][count] = id;
        bools["unredMail"][count] = true;
        bools["completed"][count] = false;
        if (id == 10)
        {
            for (int i = 0; i < PhraseKeys.Length; i++)
            {
                ints[PhraseKeys[i]][count] = UnityEngine.Random.Range(0, phrases[i].Length);
            }
            ints["Rewards"][count] = Pick(RewardOptions);
            ints["MinBench"][count] = Pick(MinBenchOptions);
            OtherData date = AllItems.instance.otherData;
            // AddDays rolls over month and year ends, so day 28 of month 12 plus 7 days gives day
            // 4 of month 1 in the next year.
            DateTime until = new DateTime(date.year, date.month, date.day).AddDays(Pick(DaysOptions));
            ints["untilDay"][count] = until.Day;
            ints["untilMonth"][count] = until.Month;
            ints["untilYear"][count] = until.Year;
            ints["moreRequests1"][count] = Pick(VRAMOptions);
            ints["moreRequests2"][count] = Pick(CPUClockOptions);
            ints["moreRequests3"][count] = Pick(DATAOptions);
        }
        count++;
    }

    int Pick(int[] options)
    {
        // Each entry has the same chance, so a value listed twice comes up twice as often.
        return options.Length == 0 ? 0 : options[UnityEngine.Random.Range(0, options.Length)];
    }

    void Spawn()
    {
        foreach (GameObject obj in letters)
        {
            Destroy(obj);
        }
        letters.Clear();

        for (int i = 0; i < count; i++)
        {
            GameObject obj = Instantiate(LetterPrefab, LetterList);
            obj.SetActive(true);
            letter l = obj.GetComponent<letter>();
            l.thisLetterID = ints["mailIDs"][i];
            // The letter gets its storage index, the one ReadLetter and DeleteLetter take.
            l.thisLetterindex = i;
            if (l.thisLetterID == 10)
            {
                // One phrase from each array in PhraseKeys order, joined with single spaces; k
                // indexes both phrases and PhraseKeys.
                l.message = string.Join(" ", phrases.Select((p, k) => p[ints[PhraseKeys[k]][i]]));
            }
            l.reward = ints["Rewards"][i];
            l.minBench = ints["MinBench"][i];
            // Parts are not zero-padded, so month 3 and day 5 end in -3-5.
            l.until = ints["untilYear"][i] + "-" + ints["untilMonth"][i] + "-" + ints["untilDay"][i];
            l.moreRequests1 = ints["moreRequests1"][i];
            l.moreRequests2 = ints["moreRequests2"][i];
            l.moreRequests3 = ints["moreRequests3"][i];
            letters.Add(obj);
        }
    }

    void Save()
    {
        foreach (KeyValuePair<string, int[]> pair in ints)
        {
            PlayerPrefsX.SetIntArray(save + pair.Key, pair.Value);
        }
        foreach (KeyValuePair<string, bool[]> pair in bools)
        {
            PlayerPrefsX.SetBoolArray(save + pair.Key, pair.Value);
        }
        PlayerPrefs.SetInt(save + "laiskai", count);
        // The home mail button shows while this is set.
        PlayerPrefsX.SetBool(save + "unredEmail", Array.IndexOf(bools["unredMail"], true) >= 0);
    }

    public void ReadLetter(int letterIndex)
    {
        bools["unredMail"][letterIndex] = false;
        Save();
    }

    /// <summary>
    /// Later letters move up one place, so the letters are spawned again with their new indexes.
    /// </summary>
    public void DeleteLetter(int letterIndex)
    {
        foreach (int[] values in ints.Values)
        {
            RemoveAt(values, letterIndex);
        }
        foreach (bool[] values in bools.Values)
        {
            RemoveAt(values, letterIndex);
        }
        count--;
        Save();
        Spawn();
    }

    void RemoveAt<T>(T[] values, int index)
    {
        // Array.Copy handles the overlap, so removing index 2 of 11 moves entries 3-10 to 2-9, and
        // the last place is then reset to 0 or false.
        Array.Copy(values, index + 1, values, index, values.Length - index - 1);
        values[values.Length - 1] = default(T);
    }
}
