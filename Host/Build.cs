using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>What the scene builders share: objects made as the editor would make them.</summary>
public static class Build
{
    static Sprite blank;

    /// <summary>Missing art: one blank sprite.</summary>
    public static Sprite Blank => blank ? blank : blank = new Sprite { name = "blank" };

    public static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        if (parent != null) go.transform.SetParent(parent, false);
        if (!active) go.SetActive(false);
        return go;
    }

    public static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component =>
        Obj(name, parent, active).AddComponent<T>();

    public static Text Text(string name, Transform parent, string text = "")
    {
        Text t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    public static Image Image(string name, Transform parent, bool active = true)
    {
        Image image = Add<Image>(name, parent, active);
        image.sprite = Blank;
        return image;
    }

    /// <summary>A button whose onClick calls `method` on `target` (with `argument` if given), as wired in the inspector.</summary>
    public static Button Button(string name, Transform parent, Object target = null, string method = null, object argument = null)
    {
        Button b = Add<Button>(name, parent);
        b.targetGraphic = b.gameObject.AddComponent<Image>();
        b.image.sprite = Blank;
        if (target != null && argument != null) b.onClick.AddPersistentListener(target, method, argument);
        else if (target != null) b.onClick.AddPersistentListener(target, method);
        return b;
    }

    /// <summary>A text the player types into: an InputField showing its text on a child Text.</summary>
    public static InputField Input(string name, Transform parent)
    {
        InputField f = Add<InputField>(name, parent);
        f.textComponent = Text("Text", f.transform);
        return f;
    }

    /// <summary>A money display: a Text that its Cash writes the balance into.</summary>
    public static Cash Cash(string name, Transform parent)
    {
        Text t = Text(name, parent);
        Cash cash = t.gameObject.AddComponent<Cash>();
        cash.cashText = t;
        return cash;
    }

    /// <summary>A TextSizeAnim pulsing a text's font size between two sizes.</summary>
    public static TextSizeAnim Pulse(Text text, int startSize, int targetSize)
    {
        TextSizeAnim anim = text.gameObject.AddComponent<TextSizeAnim>();
        anim.text = text;
        anim.startSize = startSize;
        anim.targetSize = targetSize;
        return anim;
    }

    public static Sprite[] Sprites(int n) => Enumerable.Repeat(Blank, n).ToArray();

    /// <summary>A part picture: an Image whose children 0 and 1 are the case front and panel, each hiding itself when empty.</summary>
    public static Image Frame(string name, Transform parent)
    {
        Image frame = Image(name, parent);
        Image("Front", frame.transform).gameObject.AddComponent<DeactivateSelf>();
        Image("Panel", frame.transform).gameObject.AddComponent<DeactivateSelf>();
        return frame;
    }

    /// <summary>A ScrollViewGrid carousel: its ScrollRect over a Content row, the Center mark, and an EventTrigger sending the drags to its handlers.</summary>
    public static ScrollViewGrid Carousel(string name, Transform parent, int id, float spacing = 0)
    {
        ScrollViewGrid g = Add<ScrollViewGrid>(name, parent);
        g.scrollIdentificationID = id;
        g.scrollObject = g.gameObject.AddComponent<ScrollRect>();
        g.content = Add<HorizontalLayoutGroup>("Content", g.transform).gameObject;
        g.content.GetComponent<HorizontalLayoutGroup>().spacing = spacing;
        g.scrollObject.content = (RectTransform)g.content.transform;
        g.center = Obj("Center", g.transform);
        EventTrigger trigger = g.gameObject.AddComponent<EventTrigger>();
        foreach (var (type, handler) in new[] { (EventTriggerType.BeginDrag, "InvBar_ScrollStarted"), (EventTriggerType.Drag, "InvBar_Scrolling"), (EventTriggerType.EndDrag, "InvBar_ScrollEnded") })
        {
            trigger.triggers.Add(new EventTrigger.Entry { eventID = type });
            trigger.triggers.Last().callback.AddPersistentListener(g, handler);
        }
        return g;
    }

    /// <summary>Fills an ItemInfoSlot: name, picture, overclocked icon, less-info window, the more-info window with nine spec bars (label, value), the more-info button.</summary>
    public static ItemInfoSlot InfoSlot(ItemInfoSlot slot)
    {
        Transform t = slot.transform;
        slot.NameTxt = Text("Name", t);
        slot.ItemImage = Frame("Image", t);
        slot.overclockedIcon = Image("Overclocked", t, false).gameObject;
        slot.lessInfoWindow = Obj("LessInfo", t);
        slot.MoreInfoAnim = Add<xyScaleAnim>("MoreInfo", t);
        slot.SpecsContentBars = new GameObject[9];
        for (int i = 0; i < 9; i++)
        {
            slot.SpecsContentBars[i] = Obj("Bar" + i, slot.MoreInfoAnim.transform);
            Text("Label", slot.SpecsContentBars[i].transform, i == 0 ? "Score" : i == 1 ? "Price" : i == 8 ? "Power" : "");
            Text("Value", slot.SpecsContentBars[i].transform);
        }
        slot.MoreInfoButton = Button("MoreInfoButton", t, slot, "MoreInfo");
        return slot;
    }

    /// <summary>A RepresentOnePC view on a PC drawing.</summary>
    public static RepresentOnePC PCView(string name, Transform parent, bool active = true)
    {
        RepresentOnePC pc = Add<RepresentOnePC>(name, parent, active);
        pc.EmptyCase = pc.Sprites_EkBlock = Blank;
        (pc.PCParts, pc.InsertedCPUs1, pc.CaseDataSlots1, pc.InsertedSocket, pc.PCIESlotGroup, pc.DIMMSlotGroup, pc.CPUSlotGroup, pc.GPUCoolerExtGroup) = PCDrawing(pc.transform);
        return pc;
    }

    /// <summary>
    /// What RepresentOnePC and RepresentPC draw a PC on: an Image per drawn slot (the case with its
    /// AsignGameObjects front and panel, the cooler with air and water), two CPU pictures, a drive bay
    /// per case, the socket, PCIe, DIMM, CPU socket and GPU-cooler groups.
    /// </summary>
    public static (GameObject[] parts, GameObject[] cpus, GameObject[] bays, GameObject socket, GameObject pcie, GameObject dimms, GameObject sockets, GameObject gpuCoolerExt) PCDrawing(Transform t)
    {
        GameObject Group(string n, int count)
        {
            GameObject g = Obj(n, t);
            for (int i = 0; i < count; i++) Image(n + i, g.transform, false);
            return g;
        }
        GameObject[] parts = new GameObject[28];
        for (int i = 0; i < 28; i++)
            if (i != 3 && i != 5 && (i < 13 || i > 17) && i != 24) parts[i] = i == 19 ? Group("Cooler", 2) : i == 6 ? Frame("Part6", t).gameObject : Image("Part" + i, t, false).gameObject;
        AsignGameObjects c = parts[6].AddComponent<AsignGameObjects>();
        c.Obj_1 = parts[6].transform.GetChild(0).gameObject;
        c.Obj_2 = parts[6].transform.GetChild(1).gameObject;
        GameObject[] cpus = { Image("CPU0", t, false).gameObject, Image("CPU1", t, false).gameObject };
        GameObject[] bays = new GameObject[Resources.LoadAll("Items/Cases", typeof(Item)).Length];
        for (int i = 0; i < bays.Length; i++) (bays[i] = Group("Bays" + (i + 1), 6)).SetActive(false);
        return (parts, cpus, bays, Image("Socket", t, false).gameObject, Group("PCIe", 3), Group("DIMMs", 2), Group("CPUSockets", 2), Group("GPUCoolerExt", 3));
    }

    /// <summary>A UI prefab asset: a template outside the scene, with its RectTransform.</summary>
    public static GameObject Prefab(string name) => StandIn.Prefab(name);

    /// <summary>A scene's start: its AllItems object, then its Canvas.</summary>
    public static Transform Scene()
    {
        AllItems();
        return Obj("Canvas").transform;
    }

    /// <summary>The AllItems object every scene holds; the first one kept stays across scenes.</summary>
    public static AllItems AllItems()
    {
        AllItems all = Add<AllItems>("AllItems");
        all.RepXPTemplate = new[] { 0, 100, 300, 600, 1000, 1500, 2200, 3000, 4000, 5500, 7500 };
        return all;
    }
}
