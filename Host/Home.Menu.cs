using UnityEngine;

/// <summary>Scene 0's menu between places (Dropdown1) with its doors; scene 1 builds the same menu.</summary>
public static partial class Home
{
    public static Dropdown1 dropdown;

    static partial void Menu()
    {
        dropdown = Dropdown(canvas);
        dropdown.BenchmarkChooseScript = canvas.GetComponentInChildren<BenchmarkChooseUI>(true);
    }

    /// <summary>The menu button; its child 0 holds the place buttons (child 1: Benchmark); the two doors.</summary>
    public static Dropdown1 Dropdown(Transform canvas)
    {
        Dropdown1 menu = global::Build.Add<Dropdown1>("Menu", canvas);
        menu.SwooshSound = menu.gameObject.AddComponent<AudioSource>();
        Transform container = global::Build.Obj("Places", menu.transform, false).transform;
        container.localScale = new Vector3(1, 0, 1);
        foreach (string place in new[] { "Build", "Benchmark", "Store", "Web", "Email" })
            global::Build.Text("Label", global::Build.Button(place, container, menu, place).transform, place);
        menu.doorAnimL = global::Build.Add<Animator>("DoorL", canvas);
        menu.doorAnimR = global::Build.Add<Animator>("DoorR", canvas);
        return menu;
    }
}
