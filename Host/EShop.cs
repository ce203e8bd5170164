/*
 * Builds scene 4, the e-shop, from code. It creates the managers under one object, cross-links
 * them and the four UIScreens, then fills each screen's widgets and the cart-load prompt. Finally
 * it builds the tutorial on its own inactive root canvas. The static fields hold the scene's
 * shared objects so the helpers and the partial Tutorial can reach them. For that reason canvas
 * must be set before Screen and screens before Btn, and tutorial is filled last. Buttons bind by
 * method name, so each string must match a method on its target.
 */
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using B = Build;

/// <summary>
/// Scene 4: the e-shop. Screens (UIManagmentSystem): ItemSelection (categories, new items, cash),
/// ShopInventory (the cards, pages, filters button), Filters and Cart. The tutorial area adds its
/// objects in its own file.
/// </summary>
public static partial class EShop
{
    /// <summary>
    /// These are static, so they keep the last built scene. Screen, Btn and Tutorial read them
    /// without parameters.
    /// </summary>
    public static Transform canvas;
    public static Manager_Eshop shop;
    public static Manager_PartSpawner spawner;
    public static UIManagmentSystem screens;
    public static TutorialManager tutorial;

    /// <summary>
    /// The list is split on commas for the filter toggles. The MOBO socket and CPU socket filters
    /// both use it, so they offer the same 21 choices.
    /// </summary>
    static readonly string Sockets = "A,754,939,LGA775,AM2,AM2+,LGA1366,AM3,LGA1156,LGA1567,LGA1155,AM3+,LGA2011-v1,LGA1356,LGA1150,LGA2011-v3,LGA1151,AM4,LGA2066,TR4,LGA1151v2";
    /// <summary>
    /// This holds seven DIMM types, shared by the RAM and MOBO DIMM filters.
    /// </summary>
    static readonly string Dimms = "EDO,FPM,SDRAM,DDR,DDR2,DDR3,DDR4";

    public static void Build()
    {
        // canvas must be set here, because Screen parents every screen on it.
        canvas = B.Scene();
        Transform managers = B.Obj("Managers", canvas).transform;
        spawner = B.Add<Manager_PartSpawner>("PartSpawner", managers);
        shop = B.Add<Manager_Eshop>("Eshop", managers);
        Eshop_FilterUIManager filter = B.Add<Eshop_FilterUIManager>("Filter", managers);
        Eshop_CartUIManager cart = B.Add<Eshop_CartUIManager>("Cart", managers);
        Manager_PartSorting sorting = B.Add<Manager_PartSorting>("Sorting", managers);
        // screens must be set before the first Btn call, which adds a SwitchWindows listener on
        // it.
        screens = B.Add<UIManagmentSystem>("Screens", managers);
        // Only a screen without a back screen starts active, so ItemSelection is the one visible
        // at start. ShopInventory and Cart go back to ItemSelection, and Filters goes back to
        // ShopInventory.
        UIScreen select = Screen("ItemSelection", null), list = Screen("ShopInventory", select);
        UIScreen filters = Screen("Filters", list), cartScreen = Screen("Cart", select);
        screens.assignOnly_UIScreens = new[] { select, list, filters, cartScreen };
        screens.current_UIScreen = select;

        shop.UIManager_Cart = cart;
        shop.UIManager_Filter = filter;
        shop.partSpawnerManager = spawner;
        shop.itemSortingManager = sorting;
        // The chained assignment gives all three managers the same shop.
        spawner.EshopManagerScript = filter.EshopManagerScript = cart.eshopManagerScript = shop;

        // Top bar: web navigation (leaving keeps the cart) and the cart button with its count.
        Transform bar = B.Obj("TopBar", canvas).transform;
        UIManager_WebBar web = B.Add<UIManager_WebBar>("WebBar", bar);
        ((UnityEvent)typeof(UIManager_WebBar).GetField("Events_onLoadOtherScene", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(web))
            .AddPersistentListener(shop, "TransferCartInfo");
        // The boxed int arguments 0 and 3 are non-null, so LoadScene gets them through the
        // argument overload.
        B.Button("Home", web.transform, web, "LoadScene", 0);
        B.Button("Web", web.transform, web, "LoadScene", 3);
        // The cart button runs PressedToOpenCart and then opens the Cart screen. Its count text
        // starts at "0".
        shop.Text_cartItemCount = Tmp("Count", Btn("CartButton", bar, "Cart", shop, "PressedToOpenCart").transform, "0");

        // ItemSelection: one button per category (skins are not sold), the new-items strip, cash.
        shop.CanvasGroup_ItemSelection = select.gameObject.AddComponent<CanvasGroup>();
        // Each index is the category id sent to SelectItemType. Index 7 is null and gets no
        // button, but keeps its place, so "Bridge" still sends 8.
        string[] types = { "GPU", "RAM", "MOBO", "DATA", "PSU", "CPU", "Case", null, "Bridge", "CPUCooler", "GPUCooler", "CaseCooler", "Paste" };
        for (int i = 0; i < types.Length; i++)
            if (types[i] != null) Btn(types[i], select.transform, "ShopInventory", shop, "SelectItemType", i);
        shop.AdvertisementContent = B.Obj("NewItems", select.transform).GetComponent<RectTransform>();
        GameObject ad = shop.Prefab_AdSlot = B.Prefab("AdSlot");
        // The ad slot's ItemFrame draws on a Frame, whose Front and Panel children hide themselves
        // when empty.
        B.Frame("ItemFrame", ad.transform).gameObject.AddComponent<ItemFrame>().Text_name = Tmp("Name", ad.transform);
        shop.cashIcon1 = CashIcon(select.transform);

        // ShopInventory: the card grid, pages, items per page, filters button, cash, reminder bar.
        spawner.ItemGrid_content = B.Obj("Grid", list.transform).GetComponent<RectTransform>();
        // The grid content is 1000 by 1600, and the cards are laid out by the GridLayoutGroup
        // under it.
        spawner.ItemGrid_content.sizeDelta = new Vector2(1000, 1600);
        spawner.Content_ItemSlots = B.Add<GridLayoutGroup>("Content", spawner.ItemGrid_content).transform;
        spawner.Prefab_itemSlot = Card("Card");
        spawner.PageTransform = B.Obj("Pages", list.transform).GetComponent<RectTransform>();
        spawner.Prefab_PageButton = B.Prefab("PageButton");
        spawner.Prefab_PageButton.AddComponent<Button>();
        Tmp("Text", spawner.Prefab_PageButton.transform);
        TMP_InputField perPage = spawner.Input_MaxItemsInPage = B.Add<TMP_InputField>("PerPage", list.transform);
        // onEndEdit passes the input field itself as the argument.
        perPage.onEndEdit.AddPersistentListener(spawner, "OnMaxItemSlotInputFieldValueChanged", perPage);
        Btn("FilterButton", list.transform, "Filters", shop, "PressedToOpenFilters");
        shop.cashIcon2 = CashIcon(list.transform);
        UI_Eshop_ItemReminderBar reminder = shop.UIManager_ItemReminderBar = B.Add<UI_Eshop_ItemReminderBar>("ReminderBar", list.transform);
        // The number of bars comes from the reminder bar's own maxCountOfBars. Each bar is
        // appended to SlotList with its icon and text hidden.
        for (int i = 0; i < reminder.maxCountOfBars; i++)
        {
            ItemReminderSlot slot = B.Add<ItemReminderSlot>("Bar", reminder.transform);
            slot.image = B.Image("Icon", slot.transform, false);
            slot.text = Tmp("Text", slot.transform);
            slot.text.gameObject.SetActive(false);
            reminder.SlotList.Add(slot);
        }
        // There is one entry per types element, including the null at 7, so list index equals
        // category id. RAM (1) shows DIMM, MOBO (2) shows socket and DIMM type, CPU (5) shows
        // socket, and every other type shows nothing.
        reminder.ItemTypeInfoList = types.Select((t, i) => new UI_Eshop_ItemReminderBar.ItemTypeInfo
        {
            name = t,
            icon = B.Blank,
            showItemInfo = i == 1 ? new[] { FilterType.ram_dimm } : i == 2 ? new[] { FilterType.mobo_cpuSocket, FilterType.mobo_dimmType }
                : i == 5 ? new[] { FilterType.cpu_socket } : new FilterType[0],
            showItemInfoAddition = new[] { "", "" },
        }).ToArray();

        // Filters: name, price and two per-type fields; three toggle page buttons; the toggle bar.
        filter.InputField_F_ByName = Field("Name", filters.transform);
        filter.InputField_F_ByPrice = Field("Price", filters.transform);
        filter.InputField_Additional_1 = Field("Additional1", filters.transform);
        filter.InputField_Additional_2 = Field("Additional2", filters.transform);
        // Range(1, 3) creates Page1 to Page3, and ToArray forces all three to be built here.
        filter.TogglePageButtons = Enumerable.Range(1, 3).Select(i =>
        {
            Button b = B.Button("Page" + i, filters.transform);
            Tmp("Text", b.transform);
            return b;
        }).ToArray();
        filter.Bar_Toggles = B.Obj("Toggles", filters.transform, false);
        filter.Text_TogglesBarTitle = Tmp("Title", filter.Bar_Toggles.transform);
        filter.Content_Toggles = B.Obj("Content", filter.Bar_Toggles.transform).GetComponent<RectTransform>();
        filter.Prefab_toggle = B.Prefab("Toggle");
        UI_ToggleContainer toggle = filter.Prefab_toggle.AddComponent<UI_ToggleContainer>();
        toggle.toggle = filter.Prefab_toggle.AddComponent<Toggle>();
        toggle.label = Tmp("Label", filter.Prefab_toggle.transform);
        // There are nine templates, each named by its FilterType's ToString. Split turns
        // "True,False" into the two values True and False.
        filter.asignOnly_toggleSpecTemplates = new (FilterType, string)[] {
            (FilterType.gpu_memoryType, "DDR2,DDR3,GDDR2,GDDR3,GDDR5,GDDR5X,HBM,HBM2,GDDR6"), (FilterType.ram_dimm, Dimms),
            (FilterType.mobo_cpuSocket, Sockets), (FilterType.mobo_dimmType, Dimms), (FilterType.mobo_sataType, "SATA 1,SATA 2,SATA 3"),
            (FilterType.data_type, "HDD,SSD,NVMe"), (FilterType.cpu_socket, Sockets), (FilterType.cpu_hyperthreading, "True,False"),
            (FilterType.cpu_igpu, "True,False") }
            .Select(t => new Eshop_FilterUIManager.ToggleSpecTemplate { name = t.Item1.ToString(), filterType = t.Item1, value = t.Item2.Split(',').ToList() }).ToArray();
        // The Back button runs PressedBackFromFilters and then returns to ShopInventory.
        Btn("Back", filters.transform, "ShopInventory", shop, "PressedBackFromFilters");

        // Cart: the cards (their button removes), the total, buy all.
        cart.Content_CartItems = B.Add<GridLayoutGroup>("Content", cartScreen.transform).GetComponent<RectTransform>();
        cart.Content_CartItems.sizeDelta = new Vector2(1000, 1600);
        // This is the same GridLayoutGroup created on the cart content.
        cart.GridLayout = cart.Content_CartItems.GetComponent<GridLayoutGroup>();
        // Cart cards reuse the shop card layout from Card.
        cart.Prefab_CartItemSlot = Card("CartCard");
        cart.Text_CartPrice = Tmp("Total", cartScreen.transform);
        B.Button("BuyAll", cartScreen.transform, shop, "PressedToBuyAllCartItems");

        // The prompt that offers the cart left on the last visit.
        shop.Window_CartLoadConfirm = B.Obj("CartLoad", canvas, false);
        shop.Text_LoadableCartItemCount = Tmp("Count", shop.Window_CartLoadConfirm.transform);
        B.Button("Confirm", shop.Window_CartLoadConfirm.transform, shop, "ConfirmCartLoad");
        B.Button("Decline", shop.Window_CartLoadConfirm.transform, shop, "CloseCartLoadWindow");

        // The tutorial starts after the shop: its canvas is shown by Manager_Eshop.Start.
        shop.Canvas_Tutorial = B.Obj("Canvas_Tutorial", null, false);
        // The returned manager is stored both in the static tutorial and on the shop.
        tutorial = shop.Manager_Tutorial = Home.TutorialPanel(shop.Canvas_Tutorial.transform, "Panel", "Socket and DIMM type");
        tutorial.manager_eshop = shop;
        tutorial.partSpawner = spawner;
        tutorial.Manager_UI = screens;
        // This must run after tutorial is assigned, because the tutorial part writes its item list
        // there.
        Tutorial();
    }

    static partial void Tutorial();

    static TextMeshProUGUI Tmp(string name, Transform parent, string text = "")
    {
        TextMeshProUGUI t = B.Add<TextMeshProUGUI>(name, parent);
        t.text = text;
        return t;
    }

    static UIScreen Screen(string type, UIScreen back)
    {
        // The screen is parented on canvas. It starts active only when back is null, and its type
        // string is also its object name.
        UIScreen s = B.Add<UIScreen>(type, canvas, back == null);
        s.type = type;
        s.backFromThisScreen = back;
        return s;
    }

    /// <summary>A button that calls `method` and then opens the screen `screen`.</summary>
    static Button Btn(string name, Transform parent, string screen, Object target, string method, object arg = null)
    {
        // The method listener is added before SwitchWindows, so on a click the method runs first
        // and the screen switch follows.
        Button b = B.Button(name, parent, target, method, arg);
        b.onClick.AddPersistentListener(screens, "SwitchWindows", screen);
        return b;
    }

    static Cash CashIcon(Transform parent)
    {
        // Unlike Build.Cash, the Cash component sits on its own object and writes to a child Text.
        Cash cash = B.Add<Cash>("Cash", parent);
        cash.cashText = B.Text("Text", cash.transform);
        return cash;
    }

    static UI_InputFieldContainer Field(string name, Transform parent)
    {
        UI_InputFieldContainer c = B.Add<UI_InputFieldContainer>(name, parent);
        // The label shows the field's name. The Compare button starts at "<" and calls
        // ChangeComparisonType on the container.
        c.Text_InputFieldName = Tmp("Label", c.transform, name);
        c.Text_InputFieldPlaceholder = Tmp("Placeholder", c.transform);
        c.InputField = B.Add<TMP_InputField>("Field", c.transform);
        c.Text_ComparisonButton = Tmp("Text", B.Button("Compare", c.transform, c, "ChangeComparisonType").transform, "<");
        return c;
    }

    /// <summary>The shop card: the part's images, texts, price, shipping days and buy button.</summary>
    static GameObject Card(string name)
    {
        GameObject p = B.Prefab(name);
        ShopItemFrame f = p.AddComponent<ShopItemFrame>();
        f.image = B.Image("Image", p.transform);
        f.image2 = B.Image("Front", p.transform);
        f.image3 = B.Image("Panel", p.transform);
        f.Name = Tmp("Name", p.transform);
        f.Specs = Tmp("Specs", p.transform);
        f.Specs2 = Tmp("Values", p.transform);
        f.Shippment = Tmp("Shipping", p.transform);
        f.Cost = Tmp("Cost", p.transform);
        // The locked background starts hidden, and the Unlock button with its lock image is hidden
        // further down.
        f.LockedBackground = B.Obj("Locked", p.transform, false);
        f.Buy_Button = B.Button("Buy", p.transform);
        f.LockedButton = B.Button("Unlock", p.transform);
        B.Image("Lock", f.LockedButton.transform);
        Tmp("Text", f.LockedButton.transform);
        f.LockedButton.gameObject.SetActive(false);
        // The NEW label is active on every card made from this prefab.
        f.label_new = Tmp("New", p.transform, "NEW").gameObject;
        return p;
    }
}
