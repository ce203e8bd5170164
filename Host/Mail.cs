/*
 * Builds the e-mail scene: a Home button on a web bar, a SpawnLetters component with the objects
 * it fills, a collapsed letter panel with a close button, a letter prefab with click and delete
 * handlers, and the phrase and option pools handed to SpawnLetters.
 */
using UnityEngine;
using UnityEngine.UI;
using B = Build;

/// <summary>Scene 5: the e-mail. The letter list, the letter panel and the phrases a customer's request is made of.</summary>
public static class Mail
{
    public static void Build()
    {
        Transform canvas = B.Scene();
        B.Button("Home", canvas, B.Add<UIManager_WebBar>("WebBar", canvas), "LoadScene", 0);
        SpawnLetters s = B.Add<SpawnLetters>("SpawnLetters", canvas);
        s.LetterList = B.Obj("Letters", canvas).transform;

        Transform panel = B.Obj("LetterContent", canvas).transform;
        // With a y scale of 0 the panel shows nothing until something scales it back up.
        panel.localScale = new Vector3(1, 0, 1);
        B.Text("Body", B.Obj("Message", panel).transform);
        s.rewardtxt = B.Text("Reward", panel);
        s.minBenchtxt = B.Text("MinBench", panel);
        s.untiltxt = B.Text("Until", panel);
        // Each request row is its own object, Request1 to Request3, holding a child named Text, so
        // three texts share that name and Shell needs a path such as Request2/Text to tell them
        // apart.
        Text Row(int n) => B.Text("Text", B.Obj("Request" + n, panel, false).transform);
        s.MoreRequests1txt = Row(1);
        s.MoreRequests2txt = Row(2);
        s.MoreRequests3txt = Row(3);
        Button close = B.Button("Close", panel);
        // The close button carries its own letter component, and that component is the target of
        // CloseLetter.
        close.onClick.AddPersistentListener(close.gameObject.AddComponent<letter>(), "CloseLetter");

        s.LetterPrefab = B.Prefab("Letter");
        letter l = s.LetterPrefab.AddComponent<letter>();
        s.LetterPrefab.AddComponent<Image>().sprite = B.Blank;
        s.LetterPrefab.AddComponent<Button>().onClick.AddPersistentListener(l, "Clicked");
        // The delete button is a child of the prefab, so every spawned letter gets one wired to
        // that letter's own component.
        B.Button("Delete", s.LetterPrefab.transform, l, "DeleteLetter");

        s.Welcomes = new[] { "Hi!", "Hello,", "Good day," };
        s.Names = new[] { "I am Tom.", "My name is Ann.", "This is Raj." };
        s.Reputations = new[] { "A friend says you build good PCs.", "I saw your benchmark results." };
        s.Reasons = new[] { "I need a new PC for work.", "My son wants a gaming PC.", "My old PC died." };
        s.Programs = new[] { "It must run video editing.", "It must run new games.", "It must render 3D." };
        s.EndLetters = new[] { "Thanks!", "Best regards.", "Waiting for your answer." };
        s.RewardOptions = new[] { 500, 800, 1200, 2000 };
        s.MinBenchOptions = new[] { 20000, 50000, 100000 };
        s.DaysOptions = new[] { 7, 14, 30 };
        s.VRAMOptions = new[] { 0, 2048, 4096 };
        s.CPUClockOptions = new[] { 0, 3000, 3500 };
        s.DATAOptions = new[] { 0, 500, 1000 };
    }
}
