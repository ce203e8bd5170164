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
        Sprite[] Sprites(int n)
        {
            Sprite[] s = new Sprite[n];
            for (int i = 0; i < n; i++) s[i] = B.Blank;
            return s;
        }
        ScrollViewGrid Carousel(string name, Transform parent, int mode)
        {
            ScrollViewGrid g = B.Add<ScrollViewGrid>(name, parent);
            g.benchUI = c;
            g.scrollIdentificationID = mode;
            g.scrollObject = g.gameObject.AddComponent<ScrollRect>();
            g.content = B.Obj("Content", g.transform);
            g.content.AddComponent<HorizontalLayoutGroup>().spacing = 20;
            g.scrollObject.content = (RectTransform)g.content.transform;
            g.center = B.Obj("Center", g.transform);
            return g;
        }
        // An info group per spec "Name[+] KINDS": '+' gives the group an Image; children T Text "Value", I Image "Icon".
        GameObject[] Groups(Transform parent, params string[] specs)
        {
            GameObject[] g = new GameObject[specs.Length];
            for (int i = 0; i < specs.Length; i++)
            {
                string[] s = specs[i].Split('+', ' ');
                g[i] = B.Obj(s[0], parent);
                if (specs[i].Contains("+")) g[i].AddComponent<Image>().sprite = B.Blank;
                foreach (char k in s[1])
                    if (k == 'T') B.Text("Value", g[i].transform);
                    else B.Image("Icon", g[i].transform);
            }
            return g;
        }

        c.Green = Color.green;
        c.Red = Color.red;
        c.Images_Score = Sprites(4);
        c.Images_Type = Sprites(12);
        c.PCWarningSprites = Sprites(9);
        c.Title = B.Text("Title", w);
        c.PCFitsText = B.Text("Status", w);
        c.ChoosePCText = B.Text("ChoosePCText", w, "Choose a PC for the event").gameObject;
        B.Button("Close", w, c, "CloseWindow");

        // State 1: the events carousel, the event's info and rewards.
        c.ScrollScript = Carousel("Events", w, 0);
        c.BenchmarksContent = c.ScrollScript.content.transform;
        GameObject slot = c.BenchmarkSlotPref = B.Prefab("EventSlot");
        slot.AddComponent<RectTransform>().sizeDelta = new Vector2(200, 130);
        slot.AddComponent<Image>();
        slot.AddComponent<EventIcon>();
        Transform ev = (c.BenchmarkChooseGOGroup = B.Obj("Event", w)).transform;
        c.Description = B.Text("Description", ev);
        c.PCTitle = B.Text("SelectedPC", ev);
        c.Info_Benchmark_Rewards = Groups(ev, "Cash1 T", "BTC1 T", "Item1 I", "Cash2 T", "BTC2 T", "Item2 I", "Cash3 T", "BTC3 T", "Item3 I");
        c.ChoosePCButton = B.Button("ChoosePC", ev, c, "ChoosePCPressed").gameObject;
        c.Button_ChoosePCLocked = B.Obj("Locked", c.ChoosePCButton.transform, false);
        c.Button_GoToBenchmark = B.Button("Go", ev, c, "ConfirmButtonPressed");
        c.Button_GoToBenchmarkLocked = B.Obj("Locked", c.Button_GoToBenchmark.transform, false);
        c.Parameters_Benchmark = B.Obj("Parameters", w);
        c.Info_Benchmark_GameObjects = Groups(c.Parameters_Benchmark.transform, "Highscore+T", "Type+T", "Difficulty IT", "Participants T", "Cost TTI", "Budget TTI", "TDP TTTI", "Sponsor TTI");

        // State 2: the PCs carousel, the chosen PC's stats, picture and missing parts.
        c.Parameters_PC = B.Obj("PCParameters", w, false);
        c.Info_PC_GameObjects = Groups(c.Parameters_PC.transform, "Highscore T", "Budget TTTI", "Power TTTI");
        c.ChoosePCWindow = B.Obj("PCs", w, false);
        c.PCChooseView = Carousel("PCCarousel", c.ChoosePCWindow.transform, 1);
        c.RepresentablePCs = new RepresentOnePC[3];
        for (int i = 0; i < 3; i++)
        {
            Image entry = B.Image("PC" + (i + 1), c.PCChooseView.content.transform);
            ((RectTransform)entry.transform).sizeDelta = new Vector2(200, 130);
            c.PCChooseView.DisplayedItems.Add(entry.gameObject);
            c.RepresentablePCs[i] = B.PCView("View", entry.transform);
        }
        Transform pc = (c.PCChooseGOGroup = B.Obj("PC", w, false)).transform;
        c.Title2 = B.Text("Title", pc);
        c.RepresentSelectedPC = B.PCView("SelectedPC", pc, false);
        c.PCWarningWindow = B.Obj("Missing", pc);
        c.PCWarningPrefab = B.Prefab("Warning");
        B.Image("Icon", c.PCWarningPrefab.transform);
        B.Text("Part", c.PCWarningPrefab.transform);
        B.Button("ConfirmPC", pc, c, "ConfirmButtonPressed");
        c.gameObject.SetActive(false);
    }
}
