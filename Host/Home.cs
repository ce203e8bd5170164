using UnityEngine;

/// <summary>Scene 0: the home workshop.</summary>
public static class Home
{
    public static void Build()
    {
        global::Build.AllItems();
    }
}
