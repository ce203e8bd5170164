/*
 * Builds the calendar's scene objects in one pass: the mini calendar with its pulsing day text and
 * buttons, the event and day-cell prefabs, the month view that starts scaled to zero with its info
 * groups, and the two shipment crates. Cell turns a prefab root into a tappable Image plus Button.
 * Group builds a named object whose children follow a short kind string, and the chooser file uses
 * it too. Every field filled here sits on the calendar or unbox objects that Build creates before
 * it calls Calendar.
 */
using UnityEngine;
using UnityEngine.UI;
using B = Build;

/// <summary>Scene 0: the calendar (mini and month views, next day) and the shipment crates.</summary>
public static partial class Home
{
    static partial void Calendar()
    {
        CalendarScript c = calendar;
        Transform t = c.transform;
        // Thirteen entries: from index 1 they run January to December, with February at 28, and
        // index 0 also holds 31.
        c.monthDayTemplate = new[] { 31, 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
        c.moreItemsReleased = B.Blank;

        // Mini calendar: the calendar object holds today's benchmark icons; its retract clip calls back.
        c.Mini_EventsAnimator = c.gameObject.AddComponent<Animator>();
        c.Mini_EventsAnimator.AddEvent("GoBack", "EventBackroundRetracted", 0.25f);
        c.Mini_DayTxt = B.Text("Day", t);
        // The assignment runs before the call, so the day text's font size is set to 40 and that
        // same 40 is passed on to Pulse.
        TextSizeAnim pulse = B.Pulse(c.Mini_DayTxt, 10, c.Mini_DayTxt.fontSize = 40);
        // The pulse reports through two events: method refreshes the mini calendar and method2
        // marks the day animation as completed.
        pulse.method.AddPersistentListener(c, "Mini_Refresh");
        pulse.method2.AddPersistentListener(c, "DayAnimCompleted");
        c.Mini_Day_TextAnim = pulse;
        c.Mini_Events2Animator = B.Add<Animator>("Events2", t);
        c.Events2Content = c.Mini_Events2Animator.gameObject;
        c.Mail_Button = B.Button("Mail", t, c, "PressedOnUnredMail").gameObject;
        c.Mail_Button.SetActive(false);
        B.Button("NextDay", t, c, "NextDay");
        B.Button("OpenCalendar", t, c, "Max_OpenCalendar");

        c.EventPrefab = B.Prefab("EventIcon");
        Cell(c.EventPrefab).AddComponent<EventIcon>();
        c.CalendarDayPrefab = B.Prefab("CalendarDay");
        // Cell returns the prefab it was given, so the AsignArray lands on the day prefab's root;
        // its one entry is the Number text made under that root.
        Cell(c.CalendarDayPrefab).AddComponent<AsignArray>().Asigned = new[] { B.Text("Number", c.CalendarDayPrefab.transform).gameObject };

        // Month calendar: scaled shut until opened.
        Transform max = B.Obj("MonthCalendar", t).transform;
        // A zero x and y scale hides the month view. The xyScaleAnim added on the close button's
        // line animates it shut again, and the same click resets the calendar.
        max.localScale = new Vector3(0, 0, 1);
        c.Max_Calendar = max.gameObject;
        B.Button("CloseCalendar", max, max.gameObject.AddComponent<xyScaleAnim>(), "GoBack").onClick.AddPersistentListener(c, "Max_ResetCalendar");
        c.Max_DateText = B.Text("Date", max);
        c.Max_PreviousMonthButton = B.Button("PreviousMonth", max, c, "Max_PreviousMonth");
        c.Max_NextMonthButton = B.Button("NextMonth", max, c, "Max_NextMonth");
        c.Max_CalendarContent = B.Obj("Days", max).transform;
        c.Max_CalendarDayColors = new[] { Color.white, new Color(.5f, .5f, .5f), Color.green, new Color(1, 1, 0), new Color(.3f, .3f, .3f), new Color(.4f, .6f, 1) };
        c.Max_EventContent = B.Obj("Events", max).transform;
        c.Max_ChosenIndicator = B.Obj("Chosen", max, false);
        c.Max_EventTitle = B.Text("EventTitle", max);
        Transform info = B.Obj("EventInfo", max, false).transform;
        c.Max_AllEventInfo = info.gameObject;
        // Child kinds per info group: T text, I image; a leading '+' gives the group its own Image.
        string[] general = { "Highscore+T", "Type+T", "Difficulty IT", "Opponents T", "Cost TT", "Budget T", "TDP IT", "Sponsor T" };
        c.Max_Info_General = new GameObject[8];
        // Group example: "Difficulty IT" makes a Difficulty object with an Icon image, then a
        // Value text. "Highscore+T" adds an Image to the group itself and then one Value text.
        for (int i = 0; i < 8; i++) c.Max_Info_General[i] = Group(general[i], info);
        c.Max_Info_Rewards = new GameObject[9];
        // Names cycle by index: i = 0, 1 and 2 give "Cash1 T", "BTC1 T" and "Item1 I", and i = 8
        // gives "Item3 I". This makes three tiers of cash, BTC and item.
        for (int i = 0; i < 9; i++) c.Max_Info_Rewards[i] = Group(new[] { "Cash", "BTC", "Item" }[i % 3] + (i / 3 + 1) + (i % 3 == 2 ? " I" : " T"), info);

        // Shipments and crates.
        Transform u = unbox.transform;
        unbox.UnboxingSound1a = unbox.gameObject.AddComponent<AudioSource>();
        unbox.UnboxingSound1b = unbox.gameObject.AddComponent<AudioSource>();
        unbox.UnboxingSound2b = unbox.gameObject.AddComponent<AudioSource>();
        unbox.ScreenTint = B.Button("ScreenTint", u, unbox, "PressedOnScreenUnboxing").gameObject;
        unbox.ScreenTint.SetActive(false);
        // Crate 1 gets the crowbar and crate 2 the knife; only crate 1's part picture is also
        // stored as PartFromBox.
        for (int n = 1; n <= 2; n++)
        {
            Transform crate = B.Obj("Crate" + n, u, false).transform;
            GameObject front = Group("Front T", crate);
            Animator part = B.Image("Part", crate).gameObject.AddComponent<Animator>();
            B.Image("CaseFront", part.transform);
            B.Image("CasePanel", part.transform);
            Animator tool = B.Add<Animator>(n == 1 ? "Crowbar" : "Knife", crate);
            Animator panel = B.Add<Animator>("Panel", crate);
            GameObject confirm = B.Obj("OpenConfirm", crate, false);
            if (n == 1)
            {
                unbox.Unboxing1_Front = front;
                unbox.PartFromBox = part.gameObject;
                unbox.Box1PartAnim = part;
                unbox.Anim1_Crowbar = tool;
                unbox.Anim1_Panel = panel;
                unbox.OpenBoxConfirm = confirm;
            }
            else
            {
                unbox.Unboxing2_Front = front;
                unbox.Box2PartAnim = part;
                unbox.Anim2_Knife = tool;
                unbox.Anim2_Panel = panel;
                unbox.OpenBoxConfirm2 = confirm;
            }
        }
    }

    /// <summary>A prefab's root: Button + Image, as a tappable cell.</summary>
    static GameObject Cell(GameObject prefab)
    {
        prefab.AddComponent<Image>().sprite = B.Blank;
        prefab.AddComponent<Button>().targetGraphic = prefab.GetComponent<Image>();
        return prefab;
    }

    /// <summary>An info group from "Name[+] KINDS": '+' an own Image; children T Text "Value"/I Image "Icon".</summary>
    static GameObject Group(string spec, Transform parent)
    {
        string[] s = spec.Split('+', ' ');
        GameObject g = B.Obj(s[0], parent);
        if (spec.Contains("+")) g.AddComponent<Image>().sprite = B.Blank;
        // Any kind letter other than T yields an Icon image, and children are created in the
        // string's order.
        foreach (char k in s[1])
        {
            if (k == 'T') B.Text("Value", g.transform);
            else B.Image("Icon", g.transform);
        }
        return g;
    }
}
