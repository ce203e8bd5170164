using System;
using UnityEngine;

/// <summary>The start: plays Unity's part. Loads scene 0, then runs one typed command a line.</summary>
public static class Program
{
    public static void Main()
    {
        Scenes.RegisterAll();
        StandIn.LoadSceneNow(0);
        StandIn.Frame();
        Shell shell = new Shell(Console.Out);
        string line;
        while ((line = Console.ReadLine()) != null && shell.Run(line)) { }
        PlayerPrefs.Save();
    }
}
