using UnityEngine;

/// <summary>The build's scenes: one builder each, registered under its build index and name.</summary>
public static class Scenes
{
    public static void RegisterAll()
    {
        StandIn.RegisterScene(0, "Home", Home.Build);
        StandIn.RegisterScene(4, "EShop", EShop.Build);
        StandIn.RegisterScene(5, "EMail", Mail.Build);
    }
}
