using UnityEngine;
using UnityEngine.UI;
using B = Build;

/// <summary>
/// The tutorial: in scene 0 the intro, the panel's controls, the pointers (TutWindows 2..20) and the
/// buttons whose press a stage waits for; the windows of the other scenes' tutorials.
/// </summary>
public static partial class Home
{
    static readonly string[] Pointers = { "Web", "Slot", "Slot", "Slot", "Back", "CPU", "Benchmark", "Store", "Slide to select", "Highscore",
        "Type", "Difficulty", "Competitors", "Rewards", "Back", "Requirements", "Pick PC space", "PC bar", "Confirm" };

    static partial void Tutorial()
    {
        TutorialManager t = tutorial;
        t.TutWindows = new GameObject[21];
        for (int i = 0; i < 21; i++) t.TutWindows[i] = B.Obj("TutWindow" + i, t.transform, false);
        t.blur = B.Obj("Blur", t.transform, false);
        Transform intro = t.TutWindows[0].transform;
        B.Text("Text", intro, "Do you want to play the tutorial?");
        B.Button("StartTutorial", intro, t, "StartTutorial");
        B.Button("CloseTutorial", intro, t, "CloseTutorial");
        Panel(t, t.TutWindows[1].transform);
        for (int i = 2; i < 21; i++) B.Text("Pointer", t.TutWindows[i].transform, "^ " + Pointers[i - 2]);
        t.backgroundButton = B.Button("Background", canvas, ui, "BackgroundPressed");
        t.backgroundButton.transform.SetSiblingIndex(0);

        void Done(Component button, int stage) => button.GetComponent<Button>().onClick.AddPersistentListener(t, "TUT_StageCompleted", stage);
        // A build's slot groups: the overview opens each group, each group goes back to it.
        Button Switch(string name, GameObject from, GameObject to)
        {
            Button b = B.Button(name, from.transform, to, "SetActive", true);
            b.onClick.AddPersistentListener(from, "SetActive", false);
            return b;
        }
        for (int pc = 0; pc < 3; pc++)
        {
            Done(represent.transform.Find("PC" + (pc + 1)), 21);
            GameObject[] g = inventory.PCRestr[pc].SlotGroups;
            for (int i = 1; i < 6; i++)
            {
                Done(Switch("Back", g[i], g[0]), 26);
                Button open = Switch("Open" + i, g[0], g[i]);
                if (i == 2) Done(open, 27);
            }
        }
        Done(t.dropdown.transform.GetChild(0).GetChild(1), 30);

        // The chooser's rewards view, opened from the event and left by its back button.
        BenchmarkChooseUI c = chooser;
        GameObject rewards = B.Obj("Rewards", c.transform, false);
        foreach (GameObject r in c.Info_Benchmark_Rewards) r.transform.SetParent(rewards.transform, false);
        Done(B.Button("Rewards", c.BenchmarkChooseGOGroup.transform, rewards, "SetActive", true), 36);
        Done(B.Button("Back", rewards.transform, rewards, "SetActive", false), 37);
        Done(c.BenchmarkChooseGOGroup.transform.Find("ChoosePC"), 40);
        Done(c.PCChooseGOGroup.transform.Find("ConfirmPC"), 43);
        Done(c.Button_GoToBenchmark, 44);
    }

    /// <summary>
    /// Another scene's tutorial: its manager, the blur and its windows ("Panel" is the panel; the
    /// others point at what their name says).
    /// </summary>
    public static TutorialManager TutorialPanel(Transform parent, params string[] windows)
    {
        TutorialManager t = B.Add<TutorialManager>("TutorialManager", parent);
        t.blur = B.Obj("Blur", t.transform, false);
        t.TutWindows = new GameObject[windows.Length];
        for (int i = 0; i < windows.Length; i++)
        {
            Transform w = (t.TutWindows[i] = B.Obj(windows[i], t.transform, false)).transform;
            if (windows[i] == "Panel") Panel(t, w);
            else B.Text("Pointer", w, "^ " + windows[i]);
        }
        return t;
    }

    /// <summary>
    /// The panel: title, text, Next; it slides down when minimised; its minimise button shows "-" or
    /// "?"; close ends the tutorial.
    /// </summary>
    static void Panel(TutorialManager t, Transform panel)
    {
        t.txt_Title = B.Text("Title", panel);
        t.txt_Text = B.Text("Text", panel);
        t.ButtonNext = B.Button("Next", panel, t, "NextStage").gameObject;
        t.Anim = panel.gameObject.AddComponent<MoveScaleAnchored>();
        t.Anim.container = (RectTransform)panel;
        t.Anim.moveScale = t.Anim.movePos = new Vector2(0, -400);
        t.animButtonTxt = B.Text("Text", B.Button("Minimise", panel, t, "SwitchMinimisation").transform, "-");
        B.Button("CloseTutorial", panel, t, "CloseTutorial");
    }
}
