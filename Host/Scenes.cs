using UnityEngine;

/// <summary>The build's scenes: one builder each, registered under its build index and name.</summary>
public static class Scenes
{
    public static void RegisterAll()
    {
        StandIn.RegisterScene(0, "Home", Home.Build);
        StandIn.RegisterScene(1, "Shop", Shop.Build);
        StandIn.RegisterScene(3, "Web", Web.Build);
        StandIn.RegisterScene(2, "Benchmark", Bench.Build);
        StandIn.RegisterScene(-1, "BotTest", BotTestScene.Build);
        StandIn.RegisterScene(4, "EShop", EShop.Build);
        StandIn.RegisterScene(5, "EMail", Mail.Build);
    }
}
