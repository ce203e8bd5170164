/*
 * Builds scene 2's help window under the canvas and attaches it to a TutorialManager. The window
 * is a MoreInfo with a tint, a text panel holding the page text and a Next button, plus an Info
 * button on the canvas that opens it. Its three pages are set as parallel arrays.
 */
using UnityEngine;
using B = Build;

/// <summary>Scene 2's tutorial: the help pages (MoreInfo), shown at stage 30 and by the "i" button.</summary>
public static partial class Bench
{
    static partial void Tutorial(Transform canvas)
    {
        TutorialManager t = B.Add<TutorialManager>("TutorialManager", canvas);
        // The MoreInfo starts inactive and is parented to the manager, so it stays hidden until
        // one of its buttons calls it.
        MoreInfo info = t.moreInfo = B.Add<MoreInfo>("MoreInfo", t.transform, false);
        info.Tint = B.Image("Tint", info.transform, false).gameObject;
        info.TextBackground = (RectTransform)B.Image("TextBackground", info.transform, false).transform;
        B.Text("Text", info.TextBackground);
        B.Button("Next", info.TextBackground, info, "NextInfoPage");
        // The Info button sits on the canvas, not inside the hidden window, so it stays clickable.
        // Its argument 0 is non-null, so Build.Button takes the overload that passes the argument.
        B.Button("Info", canvas, info, "ActivateInfo", 0);
        info.Texts = new[] {
            "This is a benchmark event: every competitor's PC is built and tested here.",
            "Before the test you can boost one part of your PC by playing a mini-game, or skip it.",
            "The best score wins. Check the leaderboard and collect your rewards at the end." };
        // The three zero vectors give each page a position, one per entry of Texts.
        info.TextBackgroundPos = new Vector2[3];
        info.TextBackgroundSize = new[] { new Vector2(600, 200), new Vector2(600, 200), new Vector2(600, 200) };
        // This holds three null entries, so no page has extra objects.
        info.AdditionalInfo = new GameObject[3];
        t.TutWindows = new[] { info.gameObject };
        // The blur is the same Tint object, not a second image.
        t.blur = info.Tint;
    }
}
