using UnityEngine;
using UnityEngine.UI;
using B = Build;

/// <summary>
/// Scene 1: the local shop. The stock as part buttons, the spec window that buys the selected part,
/// the menu with its doors.
/// </summary>
public static class Shop
{
    public static TutorialManager tutorial;

    public static void Build()
    {
        B.AllItems();
        Transform canvas = B.Obj("Canvas").transform;
        Dropdown1 menu = Home.Dropdown(canvas);
        Text cashText = B.Text("Cash", canvas);
        cashText.gameObject.AddComponent<Cash>().cashText = cashText;
        Buying buying = B.Add<Buying>("StoreBuyer", canvas);
        buying.cashScript = cashText.GetComponent<Cash>();

        // The spec window: child 5 holds the buy button and (child 1) the price.
        MoveTowards window = B.Add<MoveTowards>("BuyWindow", canvas, false);
        window.startPosition = window.transform.localPosition = window.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -1000);
        window.speed = 4000;
        window.optimise = true;
        buying.windowAnim = window;
        buying.ItemFrame = Frame("ItemFrame", window.transform).gameObject;
        buying.ItemFrame.AddComponent<InfoTextAnim>();
        buying.specsTextAnim = Column("Specs", window.transform, out buying.PartSpecstext);
        buying.specsTextAnim2 = Column("Values", window.transform, out buying.PartSpecstext2);
        buying.PowerTxt = B.Text("Power", window.transform);
        buying.TempTxt = B.Text("Temp", window.transform);
        Transform buy = B.Obj("Buy", window.transform).transform;
        B.Text("Label", B.Button("BuyButton", buy, buying, "Buy").transform, "Buy");
        B.Text("Price", buy);
        buying.BuyButtonLocked = B.Button("Locked", buy, buying, "OpenAdWithSelectedPart").gameObject;
        buying.StoreScript = B.Add<Store>("Store", canvas);
        buying.StoreScript.BuyWindow = window;
        B.Button("Close", window.transform, buying.StoreScript, "StoreQuit");

        buying.adManager = B.Add<ShopAdManager>("AdManager", canvas);
        buying.adManager.AdWindow = B.Obj("AdWindow", canvas, false);
        buying.adManager.AdItemFrame = Frame("ItemFrame", buying.adManager.AdWindow.transform).gameObject.AddComponent<ItemFrame>();

        GameObject prefab = B.Prefab("PartButton");
        PartButton part = prefab.AddComponent<PartButton>();
        part.SoundSource = prefab.AddComponent<AudioSource>();
        prefab.AddComponent<Button>().onClick.AddPersistentListener(part, "PartSelected");
        Frame("ItemFrame", prefab.transform).gameObject.AddComponent<ItemFrame>().Text_name = B.Add<TMPro.TextMeshProUGUI>("Name", prefab.transform.GetChild(0));
        buying.ShopSpawnScript = B.Add<ShopScrollList>("Shop", canvas);
        buying.ShopSpawnScript.PartButtonPrefab = prefab;
        buying.ShopSpawnScript.Content = B.Obj("Content", buying.ShopSpawnScript.transform).transform;

        tutorial = buying.tutorial = Tutorial(canvas);
        tutorial.dropdown = menu;
    }

    /// <summary>A part picture: an Image with the case front and panel on children 0 and 1.</summary>
    static Image Frame(string name, Transform parent)
    {
        Image frame = B.Image(name, parent);
        B.Image("Front", frame.transform);
        B.Image("Panel", frame.transform);
        return frame;
    }

    /// <summary>Eight spec rows, each a row object holding one text.</summary>
    static InfoTextAnim Column(string name, Transform parent, out Text[] texts)
    {
        InfoTextAnim column = B.Add<InfoTextAnim>(name, parent);
        texts = new Text[8];
        for (int i = 0; i < 8; i++) texts[i] = B.Text("Text", B.Obj("Row" + i, column.transform).transform);
        return column;
    }

    /// <summary>The tutorial panel as far as the scene runs with the tutorial off.</summary>
    public static TutorialManager Tutorial(Transform canvas)
    {
        TutorialManager tutorial = B.Add<TutorialManager>("TutorialManager", canvas);
        tutorial.Anim = B.Add<MoveScaleAnchored>("TutorialPanel", canvas);
        tutorial.Anim.container = tutorial.Anim.GetComponent<RectTransform>();
        tutorial.animButtonTxt = B.Text("Minimise", tutorial.Anim.transform);
        return tutorial;
    }
}
