using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using B = Build;

/// <summary>
/// The `BotTest` screen (no build index): six input fields (benchmark, opponent and overclock
/// difficulty, day, month, year), a Generate button, the bot's price, power and score, and the
/// list of its parts as ItemInfoSlot rows.
/// </summary>
public static class BotTestScene
{
    public static void Build()
    {
        Transform canvas = B.Scene();
        BotTest bt = B.Add<BotTest>("BotTest", canvas);
        Transform t = bt.transform;
        InputField[] fields = new[] { "BenchDifficulty", "OppDifficulty", "OCDifficulty", "Day", "Month", "Year" }.Select(n => B.Input(n, t)).ToArray();
        bt.I_benchDifficulty = fields[0];
        bt.I_oppDifficulty = fields[1];
        bt.I_OCDifficulty = fields[2];
        bt.I_day = fields[3];
        bt.I_month = fields[4];
        bt.I_year = fields[5];
        bt.bench = Resources.LoadAll("Events", typeof(EventInfo)).OfType<BenchmarkInfo>().FirstOrDefault();
        bt.Steps = Bench.BotSteps;
        bt.infoSteps = Bench.BuildSteps;
        bt.bestTempMOBO = Bench.BestBoard();
        bt.OCManager = bt.gameObject.AddComponent<BotOC>();
        B.Button("Generate", t, bt, "GenerateBot");
        bt.botPriceTxt = B.Text("Price", t);
        bt.botPowerTxt = B.Text("Power", t);
        bt.botScoreTxt = B.Text("Score", t);
        bt.botContent = B.Obj("Content", B.Obj("Viewport", B.Add<ScrollRect>("ScrollView", t).transform).transform).transform;
        bt.ItemInfoWindow = B.InfoSlot(B.Prefab("ItemSlot").AddComponent<ItemInfoSlot>()).gameObject;
    }
}
