/*
 * Builds the benchmark chooser's window in two states. The first holds the events carousel with
 * the chosen event's description, rewards and parameters. The second is a hidden PCs carousel with
 * three PC views, the selected PC's stats and a prefab for missing-part warnings. Info groups
 * reuse Group's kind strings from the calendar file, and the whole window ends inactive.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using B = Build;

/// <summary>
/// Scene 0, the benchmark chooser: today's events in a carousel with their info and rewards, then
/// the three PCs in a second carousel with the chosen one's stats and missing parts.
/// </summary>
public static partial class Home
{
    static partial void Chooser()
    {
        BenchmarkChooseUI c = chooser;
        Transform w = c.transform;
        // Local helper: it makes one Group per spec in the order given, so array indices follow
        // the spec list.
        GameObject[] Groups(Transform parent, params string[] specs) => specs.Select(s => Group(s, parent)).ToArray();

        c.Green = Color.green;
        c.Red = Color.red;
        c.Images_Score = B.Sprites(4);
        c.Images_Type = B.Sprites(12);
        c.PCWarningSprites = B.Sprites(9);
        c.Title = B.Text("Title", w);
        c.PCFitsText = B.Text("Status", w);
        c.ChoosePCText = B.Text("ChoosePCText", w, "Choose a PC for the event").gameObject;
        B.Button("Close", w, c, "CloseWindow");

        // State 1: the events carousel, the event's info and rewards.
        c.ScrollScript = B.Carousel("Events", w, 0, 20);
        c.ScrollScript.benchUI = c;
        c.BenchmarksContent = c.ScrollScript.content.transform;
        GameObject slot = c.BenchmarkSlotPref = B.Prefab("EventSlot");
        slot.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 130);
        slot.AddComponent<Image>();
        slot.AddComponent<EventIcon>();
        Transform ev = (c.BenchmarkChooseGOGroup = B.Obj("Event", w)).transform;
        c.Description = B.Text("Description", ev);
        c.PCTitle = B.Text("SelectedPC", ev);
        // Nine reward groups in tier order; the tutorial file later moves these same objects under
        // its own Rewards view.
        c.Info_Benchmark_Rewards = Groups(ev, "Cash1 T", "BTC1 T", "Item1 I", "Cash2 T", "BTC2 T", "Item2 I", "Cash3 T", "BTC3 T", "Item3 I");
        // The Locked marker is a hidden child of the ChoosePC button. The tutorial looks this
        // button up by the name ChoosePC, so renaming it breaks that lookup.
        c.Button_ChoosePCLocked = B.Obj("Locked", B.Button("ChoosePC", ev, c, "ChoosePCPressed").transform, false);
        c.Button_GoToBenchmark = B.Button("Go", ev, c, "ConfirmButtonPressed");
        c.Button_GoToBenchmarkLocked = B.Obj("Locked", c.Button_GoToBenchmark.transform, false);
        c.Info_Benchmark_GameObjects = Groups(B.Obj("Parameters", w).transform, "Highscore+T", "Type+T", "Difficulty IT", "Participants T", "Cost TTI", "Budget TTI", "TDP TTTI", "Sponsor TTI");

        // State 2: the PCs carousel, the chosen PC's stats, picture and missing parts.
        c.Parameters_PC = B.Obj("PCParameters", w, false);
        c.Info_PC_GameObjects = Groups(c.Parameters_PC.transform, "Highscore T", "Budget TTTI", "Power TTTI");
        c.ChoosePCWindow = B.Obj("PCs", w, false);
        c.PCChooseView = B.Carousel("PCCarousel", c.ChoosePCWindow.transform, 1, 20);
        c.PCChooseView.benchUI = c;
        c.RepresentablePCs = new RepresentOnePC[3];
        for (int i = 0; i < 3; i++)
        {
            Image entry = B.Image("PC" + (i + 1), c.PCChooseView.content.transform);
            ((RectTransform)entry.transform).sizeDelta = new Vector2(200, 130);
            c.PCChooseView.DisplayedItems.Add(entry.gameObject);
            // Each of the three entries is both a carousel item and the parent of that PC's drawn
            // view.
            c.RepresentablePCs[i] = B.PCView("View", entry.transform);
        }
        Transform pc = (c.PCChooseGOGroup = B.Obj("PC", w, false)).transform;
        c.Title2 = B.Text("Title", pc);
        c.RepresentSelectedPC = B.PCView("SelectedPC", pc, false);
        c.PCWarningWindow = B.Obj("Missing", pc);
        c.PCWarningPrefab = B.Prefab("Warning");
        B.Image("Icon", c.PCWarningPrefab.transform);
        B.Text("Part", c.PCWarningPrefab.transform);
        // The tutorial also finds this button by its name, ConfirmPC, just as it finds ChoosePC
        // above.
        B.Button("ConfirmPC", pc, c, "ConfirmButtonPressed");
        c.gameObject.SetActive(false);
    }
}
