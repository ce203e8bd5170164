// Stand-in for the PlayerPrefsX helper script: arrays and bools kept in PlayerPrefs as strings.
using System;
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
    const char Sep = '\u001f';

    static void SetArray<T>(string key, T[] values) => PlayerPrefs.SetString(key, string.Join(Sep, values ?? new T[0]));

    static T[] GetArray<T>(string key, Func<string, T> parse)
    {
        string s = PlayerPrefs.GetString(key, "");
        return s == "" ? new T[0] : s.Split(Sep).Select(parse).ToArray();
    }

    static T[] GetArray<T>(string key, T defaultValue, int defaultSize, Func<string, T> parse) =>
        PlayerPrefs.HasKey(key) ? GetArray(key, parse) : Enumerable.Repeat(defaultValue, defaultSize).ToArray();

    public static void SetIntArray(string key, int[] intArray) => SetArray(key, intArray);
    public static int[] GetIntArray(string key) => GetArray(key, int.Parse);
    public static int[] GetIntArray(string key, int defaultValue, int defaultSize) => GetArray(key, defaultValue, defaultSize, int.Parse);
    public static void SetStringArray(string key, string[] stringArray) => PlayerPrefs.SetString(key, string.Join(Sep, (stringArray ?? new string[0]).Select(s => "\u001e" + s)));
    public static string[] GetStringArray(string key) => GetArray(key, s => s.Substring(1));
    public static void SetBoolArray(string key, bool[] boolArray) => SetArray(key, (boolArray ?? new bool[0]).Select(b => b ? 1 : 0).ToArray());
    public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize) => GetArray(key, defaultValue, defaultSize, s => s == "1");
    public static void SetBool(string name, bool value) => PlayerPrefs.SetInt(name, value ? 1 : 0);
    public static bool GetBool(string name) => PlayerPrefs.GetInt(name) == 1;
    public static bool GetBool(string name, bool defaultValue) => PlayerPrefs.HasKey(name) ? GetBool(name) : defaultValue;
}
