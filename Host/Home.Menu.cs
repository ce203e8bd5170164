using UnityEngine;
using B = Build;

/// <summary>Scene 0's menu between places (Dropdown1) with its doors; scene 1 builds the same menu.</summary>
public static partial class Home
{
    static partial void Menu()
    {
        tutorial.dropdown = Dropdown(canvas);
        tutorial.dropdown.BenchmarkChooseScript = chooser;
        calendar.Mail_Button.GetComponent<UnityEngine.UI.Button>().onClick.AddPersistentListener(tutorial.dropdown, "Email");
    }

    /// <summary>The menu button; its child 0 holds the place buttons (child 1: Benchmark); the two doors.</summary>
    public static Dropdown1 Dropdown(Transform canvas)
    {
        Dropdown1 menu = B.Add<Dropdown1>("Menu", canvas);
        menu.SwooshSound = menu.gameObject.AddComponent<AudioSource>();
        Transform container = B.Obj("Places", menu.transform, false).transform;
        container.localScale = new Vector3(1, 0, 1);
        foreach (string place in new[] { "Build", "Benchmark", "Store", "Web", "Email" })
            B.Text("Label", B.Button(place, container, menu, place).transform, place);
        menu.doorAnimL = B.Add<Animator>("DoorL", canvas);
        menu.doorAnimR = B.Add<Animator>("DoorR", canvas);
        return menu;
    }
}
