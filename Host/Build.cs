using UnityEngine;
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

    /// <summary>
    /// A RepresentOnePC view: an Image per drawn slot (case with front and panel, cooler with air and
    /// water), two CPU pictures, a drive bay per case, the socket, PCIe, DIMM, CPU socket and GPU-cooler groups.
    /// </summary>
    public static RepresentOnePC PCView(string name, Transform parent, bool active = true)
    {
        RepresentOnePC pc = Add<RepresentOnePC>(name, parent, active);
        Transform t = pc.transform;
        GameObject Group(string n, int count)
        {
            GameObject g = Obj(n, t);
            for (int i = 0; i < count; i++) Image(n + i, g.transform, false);
            return g;
        }
        pc.EmptyCase = pc.Sprites_EkBlock = Blank;
        pc.PCParts = new GameObject[28];
        for (int i = 0; i < 28; i++)
            if (i != 3 && i != 5 && (i < 13 || i > 17) && i != 24) pc.PCParts[i] = i == 19 ? Group("Cooler", 2) : Image("Part" + i, t, i == 6).gameObject;
        AsignGameObjects c = pc.PCParts[6].AddComponent<AsignGameObjects>();
        c.Obj_1 = Image("Front", pc.PCParts[6].transform).gameObject;
        c.Obj_2 = Image("Panel", pc.PCParts[6].transform).gameObject;
        c.Obj_1.AddComponent<DeactivateSelf>();
        c.Obj_2.AddComponent<DeactivateSelf>();
        pc.InsertedCPUs1 = new[] { Image("CPU0", t, false).gameObject, Image("CPU1", t, false).gameObject };
        pc.CaseDataSlots1 = new GameObject[Resources.LoadAll("Items/Cases", typeof(Item)).Length];
        for (int i = 0; i < pc.CaseDataSlots1.Length; i++) (pc.CaseDataSlots1[i] = Group("Bays" + (i + 1), 6)).SetActive(false);
        pc.InsertedSocket = Image("Socket", t, false).gameObject;
        pc.PCIESlotGroup = Group("PCIe", 3);
        pc.DIMMSlotGroup = Group("DIMMs", 2);
        pc.CPUSlotGroup = Group("CPUSockets", 2);
        pc.GPUCoolerExtGroup = Group("GPUCoolerExt", 3);
        return pc;
    }

    /// <summary>A prefab asset: a template outside the scene.</summary>
    public static GameObject Prefab(string name) => StandIn.Prefab(name);

    /// <summary>The AllItems object every scene holds; the first one kept stays across scenes.</summary>
    public static AllItems AllItems()
    {
        AllItems all = Add<AllItems>("AllItems");
        all.RepXPTemplate = new[] { 0, 100, 300, 600, 1000, 1500, 2200, 3000, 4000, 5500, 7500 };
        return all;
    }
}
