/*
 * Builds the shop scene and wires Buying as the hub holding the cash, the spec window, the store,
 * the ad manager, the part list and the tutorial. The part-button prefab calls PartSelected when
 * clicked, and ShopScrollList spawns it under its Content object. The order of children under the
 * window and the Buy object matters, because other code reaches them by child index.
 */
using UnityEngine;
using UnityEngine.UI;
using B = Build;

/// <summary>
/// Scene 1: the local shop. The stock as part buttons, the spec window that buys the selected part,
/// the menu with its doors.
/// </summary>
public static class Shop
{
    public static void Build()
    {
        Transform canvas = B.Scene();
        // The same menu is handed to the tutorial at the end.
        Dropdown1 menu = Home.Dropdown(canvas);
        Cash cash = B.Cash("Cash", canvas);
        Buying buying = B.Add<Buying>("StoreBuyer", canvas);
        buying.cashScript = cash;

        // The spec window: child 5 holds the buy button and (child 1) the price.
        MoveTowards window = B.Add<MoveTowards>("BuyWindow", canvas, false);
        // The chained assignment puts the window 1000 units down in all three position fields, and
        // startPosition records that same point.
        window.startPosition = window.transform.localPosition = window.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -1000);
        window.speed = 4000;
        window.optimise = true;
        buying.windowAnim = window;
        buying.ItemFrame = B.Frame("ItemFrame", window.transform).gameObject;
        buying.ItemFrame.AddComponent<InfoTextAnim>();
        buying.specsTextAnim = Column("Specs", window.transform, out buying.PartSpecstext);
        buying.specsTextAnim2 = Column("Values", window.transform, out buying.PartSpecstext2);
        buying.PowerTxt = B.Text("Power", window.transform);
        buying.TempTxt = B.Text("Temp", window.transform);
        Transform buy = B.Obj("Buy", window.transform).transform;
        // The window's children so far are ItemFrame, Specs, Values, Power and Temp, so Buy is
        // child 5; under it BuyButton is child 0 and Price child 1, which the final listener
        // relies on.
        B.Text("Label", B.Button("BuyButton", buy, buying, "Buy").transform, "Buy");
        B.Text("Price", buy);
        // The locked variant sits beside the buy button as child 2 of Buy and opens the ad for the
        // selected part.
        buying.BuyButtonLocked = B.Button("Locked", buy, buying, "OpenAdWithSelectedPart").gameObject;
        buying.StoreScript = B.Add<Store>("Store", canvas);
        buying.StoreScript.BuyWindow = window;
        // Close is added after Buy, so it does not shift Buy from index 5.
        B.Button("Close", window.transform, buying.StoreScript, "StoreQuit");

        buying.adManager = B.Add<ShopAdManager>("AdManager", canvas);
        buying.adManager.AdWindow = B.Obj("AdWindow", canvas, false);
        buying.adManager.AdItemFrame = B.Frame("ItemFrame", buying.adManager.AdWindow.transform).gameObject.AddComponent<ItemFrame>();

        GameObject prefab = B.Prefab("PartButton");
        PartButton part = prefab.AddComponent<PartButton>();
        part.SoundSource = prefab.AddComponent<AudioSource>();
        prefab.AddComponent<Button>().onClick.AddPersistentListener(part, "PartSelected");
        // The Name text goes under the prefab's first child and becomes that frame's Text_name.
        B.Frame("ItemFrame", prefab.transform).gameObject.AddComponent<ItemFrame>().Text_name = B.Add<TMPro.TextMeshProUGUI>("Name", prefab.transform.GetChild(0));
        buying.ShopSpawnScript = B.Add<ShopScrollList>("Shop", canvas);
        buying.ShopSpawnScript.PartButtonPrefab = prefab;
        buying.ShopSpawnScript.Content = B.Obj("Content", buying.ShopSpawnScript.transform).transform;

        TutorialManager tutorial = buying.tutorial = Home.TutorialPanel(canvas, "Panel");
        tutorial.dropdown = menu;
        // A purchase redraws the tutorial's checklist (stage 19).
        buy.GetChild(0).GetComponent<Button>().onClick.AddPersistentListener(tutorial, "RefreshStage");
    }

    /// <summary>Eight spec rows, each a row object holding one text.</summary>
    static InfoTextAnim Column(string name, Transform parent, out Text[] texts)
    {
        // The rows are named Row0 to Row7, each holding a child named Text, so texts[i] is the
        // text under Row i.
        InfoTextAnim column = B.Add<InfoTextAnim>(name, parent);
        texts = new Text[8];
        for (int i = 0; i < 8; i++) texts[i] = B.Text("Text", B.Obj("Row" + i, column.transform).transform);
        return column;
    }
}
