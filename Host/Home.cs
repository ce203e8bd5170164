using UnityEngine;

/// <summary>
/// Scene 0: the home workshop. This file makes the scene's script objects; each area of the scene
/// (builds, calendar, chooser, menu, tutorial) adds its own objects and fields in its own file.
/// </summary>
public static partial class Home
{
    public static Transform canvas;
    public static UIManager ui;
    public static Inventory inventory;
    public static CalendarScript calendar;

    public static void Build()
    {
        global::Build.AllItems();
        canvas = global::Build.Obj("Canvas").transform;
        ui = global::Build.Add<UIManager>("UIManager", canvas);
        inventory = global::Build.Add<Inventory>("InventoryManager", canvas);
        calendar = global::Build.Add<CalendarScript>("Calendar", canvas);
        Builds();
        Calendar();
        Chooser();
        Menu();
        Tutorial();
    }

    static partial void Builds();
    static partial void Calendar();
    static partial void Chooser();
    static partial void Menu();
    static partial void Tutorial();
}
