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
