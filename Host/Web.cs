using UnityEngine;
using B = Build;

/// <summary>Scene 3: the web start page, a bar of links to the other places.</summary>
public static class Web
{
    public static void Build()
    {
        Transform canvas = B.Scene();
        UIManager_WebBar bar = B.Add<UIManager_WebBar>("WebBar", canvas);
        foreach ((string link, int scene) in new[] { ("Home", 0), ("Eshop", 4), ("Email", 5) })
            B.Text("Label", B.Button(link, bar.transform, bar, "LoadScene", scene).transform, link);
        Home.TutorialPanel(canvas, "Eshop");
    }
}
