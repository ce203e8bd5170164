using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene 1: the local shop. The stock as part buttons, the spec window that buys the selected part,
/// the menu with its doors.
/// </summary>
public static class Shop
{
    public static TutorialManager tutorial;

    public static void Build()
    {
        global::Build.AllItems();
        Transform canvas = global::Build.Obj("Canvas").transform;
        Dropdown1 menu = Home.Dropdown(canvas);
        Text cashText = global::Build.Text("Cash", canvas);
        cashText.gameObject.AddComponent<Cash>().cashText = cashText;
        Buying buying = global::Build.Add<Buying>("StoreBuyer", canvas);
        buying.cashScript = cashText.GetComponent<Cash>();

        // The spec window: child 5 holds the buy button and (child 1) the price.
        MoveTowards window = global::Build.Add<MoveTowards>("BuyWindow", canvas, false);
        window.startPosition = window.transform.localPosition = window.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -1000);
        window.speed = 4000;
        window.optimise = true;
        buying.windowAnim = window;
        buying.ItemFrame = Frame("ItemFrame", window.transform).gameObject;
        buying.ItemFrame.AddComponent<InfoTextAnim>();
        buying.specsTextAnim = Column("Specs", window.transform, out buying.PartSpecstext);
        buying.specsTextAnim2 = Column("Values", window.transform, out buying.PartSpecstext2);
        buying.PowerTxt = global::Build.Text("Power", window.transform);
        buying.TempTxt = global::Build.Text("Temp", window.transform);
        Transform buy = global::Build.Obj("Buy", window.transform).transform;
        global::Build.Text("Label", global::Build.Button("BuyButton", buy, buying, "Buy").transform, "Buy");
        global::Build.Text("Price", buy);
        buying.BuyButtonLocked = global::Build.Button("Locked", buy, buying, "OpenAdWithSelectedPart").gameObject;
        buying.StoreScript = global::Build.Add<Store>("Store", canvas);
        buying.StoreScript.BuyWindow = window;
        global::Build.Button("Close", window.transform, buying.StoreScript, "StoreQuit");

        buying.adManager = global::Build.Add<ShopAdManager>("AdManager", canvas);
        buying.adManager.AdWindow = global::Build.Obj("AdWindow", canvas, false);
        buying.adManager.AdItemFrame = Frame("ItemFrame", buying.adManager.AdWindow.transform).gameObject.AddComponent<ItemFrame>();

        GameObject prefab = global::Build.Prefab("PartButton");
        PartButton part = prefab.AddComponent<PartButton>();
        part.SoundSource = prefab.AddComponent<AudioSource>();
        prefab.AddComponent<Button>().onClick.AddPersistentListener(part, "PartSelected");
        Frame("ItemFrame", prefab.transform).gameObject.AddComponent<ItemFrame>().Text_name = global::Build.Add<TMPro.TextMeshProUGUI>("Name", prefab.transform.GetChild(0));
        buying.ShopSpawnScript = global::Build.Add<ShopScrollList>("Shop", canvas);
        buying.ShopSpawnScript.PartButtonPrefab = prefab;
        buying.ShopSpawnScript.Content = global::Build.Obj("Content", buying.ShopSpawnScript.transform).transform;

        tutorial = buying.tutorial = Tutorial(canvas);
        tutorial.dropdown = menu;
    }

    /// <summary>A part picture: an Image with the case front and panel on children 0 and 1.</summary>
    static Image Frame(string name, Transform parent)
    {
        Image frame = global::Build.Image(name, parent);
        global::Build.Image("Front", frame.transform);
        global::Build.Image("Panel", frame.transform);
        return frame;
    }

    /// <summary>Eight spec rows, each a row object holding one text.</summary>
    static InfoTextAnim Column(string name, Transform parent, out Text[] texts)
    {
        InfoTextAnim column = global::Build.Add<InfoTextAnim>(name, parent);
        texts = new Text[8];
        for (int i = 0; i < 8; i++) texts[i] = global::Build.Text("Text", global::Build.Obj("Row" + i, column.transform).transform);
        return column;
    }

    /// <summary>The tutorial panel as far as the scene runs with the tutorial off.</summary>
    public static TutorialManager Tutorial(Transform canvas)
    {
        TutorialManager tutorial = global::Build.Add<TutorialManager>("TutorialManager", canvas);
        tutorial.Anim = global::Build.Add<MoveScaleAnchored>("TutorialPanel", canvas);
        tutorial.Anim.container = tutorial.Anim.GetComponent<RectTransform>();
        tutorial.animButtonTxt = global::Build.Text("Minimise", tutorial.Anim.transform);
        return tutorial;
    }
}
