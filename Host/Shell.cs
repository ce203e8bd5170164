/*
 * Turns typed lines into player actions. Run splits a line with Split and dispatches on its first
 * word. Most commands resolve their object with Find, by a name anywhere or a slash path from a
 * root, and then advance one frame through StandIn.Frame. Any exception is caught and printed as
 * an error line, so a bad command never ends the input loop. Run returns false only for quit or
 * once Application.isQuitting is set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>The typed commands of the host: each line does what a player would, then one frame runs.</summary>
public class Shell
{
    /// <summary>
    /// Receives both the show listings and the error lines.
    /// </summary>
    readonly TextWriter output;

    public Shell(TextWriter output) { this.output = output; }

    /// <summary>Runs one command line; false when the line asks to quit.</summary>
    public bool Run(string line)
    {
        string[] words = Split(line);
        // A blank or all-space line does nothing and keeps the loop going.
        if (words.Length == 0) return true;
        try
        {
            switch (words[0])
            {
                case "quit": return false;
                case "scene":
                    // A number loads by build index and anything else by name, so "scene 5" and
                    // "scene EMail" reach the same scene; a missing second word throws and is
                    // printed like any other error.
                    if (int.TryParse(words[1], out int index)) SceneManager.LoadScene(index);
                    else SceneManager.LoadScene(words[1]);
                    break;
                // call is the only lookup that passes false, so it can reach inactive objects;
                // click, drag, set and show need an object active in the hierarchy.
                case "call": Call(Find(words[1], false), words[2], words.Skip(3).ToArray()); break;
                case "click":
                    Button button = Find(words[1], true).GetComponent<Button>() ?? throw new ArgumentException(words[1] + " has no Button");
                    // A greyed-out button refuses the click, as it would for a player.
                    if (!button.interactable) throw new ArgumentException(words[1] + " is not interactable");
                    button.onClick.Invoke();
                    break;
                case "drag": Drag(Find(words[1], true), float.Parse(words[2], CultureInfo.InvariantCulture)); break;
                case "set": Set(Find(words[1], true), string.Join(" ", words.Skip(2))); break;
                case "key": Input.Press((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true)); break;
                // wait returns here and skips the frame at the end of the try block.
                case "wait": StandIn.Wait(float.Parse(words[1], CultureInfo.InvariantCulture)); return !Application.isQuitting;
                // show only reads the screen, so it runs no frame.
                case "show": Show(words.Length > 1 ? Find(words[1], true) : null); return true;
                default: throw new ArgumentException("unknown command " + words[0]);
            }
            StandIn.Frame();
        }
        catch (Exception e)
        {
            // A method reached through call that throws arrives wrapped in
            // TargetInvocationException, so the inner message is the one printed.
            output.WriteLine("error: " + (e is TargetInvocationException t ? t.InnerException : e).Message);
        }
        return !Application.isQuitting;
    }

    /// <summary>
    /// Spaces split words except inside double quotes, and the quotes themselves are dropped: set
    /// Name "Big PC" gives the three words set, Name and Big PC. An unclosed quote keeps the rest
    /// of the line as one word.
    /// </summary>
    static string[] Split(string line)
    {
        List<string> words = new List<string>();
        string current = null;
        bool quoted = false;
        foreach (char c in line.Trim())
        {
            // Setting current to "" here makes a bare pair of quotes yield an empty word instead
            // of nothing.
            if (c == '"') { quoted = !quoted; current = current ?? ""; }
            else if (c == ' ' && !quoted) { if (current != null) words.Add(current); current = null; }
            else current = (current ?? "") + c;
        }
        if (current != null) words.Add(current);
        return words.ToArray();
    }

    /// <summary>An object by name, or by a path of names from a root; name[i] picks the i-th of several.</summary>
    public static GameObject Find(string path, bool activeOnly)
    {
        IEnumerable<Transform> candidates = StandIn.Roots.Select(r => r.transform);
        string[] parts = path.Split('/');
        for (int p = 0; p < parts.Length; p++)
        {
            string name = parts[p];
            int pick = 0;
            int bracket = name.IndexOf('[');
            // bracket > 0 requires a name before the bracket: Row[2] becomes name Row with pick 2,
            // and a non-number inside throws FormatException, which Run prints.
            if (bracket > 0 && name.EndsWith("]"))
            {
                pick = int.Parse(name.Substring(bracket + 1, name.Length - bracket - 2));
                name = name.Substring(0, bracket);
            }
            // A one-part path searches every depth in Walk order; with several parts the first
            // must name a root and each later part a direct child of the object picked before it.
            IEnumerable<Transform> pool = p == 0 && parts.Length == 1 ? candidates.SelectMany(Walk)
                : p == 0 ? candidates : candidates.SelectMany(c => c.Cast<Transform>());
            List<Transform> found = pool.Where(t => t.gameObject.name == name && (!activeOnly || t.gameObject.activeInHierarchy)).ToList();
            // OrderBy is stable, so active matches come first and keep their tree order; index 0
            // then prefers an active object.
            if (!activeOnly) found = found.OrderBy(t => t.gameObject.activeInHierarchy ? 0 : 1).ToList();
            // The message names the whole path, not just the part that failed.
            if (pick >= found.Count) throw new ArgumentException("no object " + path);
            candidates = new[] { found[pick] };
        }
        return candidates.First().gameObject;
    }

    /// <summary>
    /// Depth-first, each object before its children and siblings in child order, which fixes what
    /// name[i] counts.
    /// </summary>
    static IEnumerable<Transform> Walk(Transform t) => new[] { t }.Concat(t.Cast<Transform>().SelectMany(Walk));

    /// <summary>
    /// target is Type.Method. The component is matched by the plain type name, and the method is
    /// the first public or non-public instance method with that name and exactly as many parameters
    /// as arguments.
    /// </summary>
    static void Call(GameObject go, string target, string[] args)
    {
        string[] parts = target.Split('.');
        Component component = go.GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == parts[0])
            ?? throw new ArgumentException(go.name + " has no " + parts[0]);
        MethodInfo method = component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .FirstOrDefault(m => m.Name == parts[1] && m.GetParameters().Length == args.Length)
            ?? throw new ArgumentException(parts[0] + " has no " + parts[1] + " with " + args.Length + " arguments");
        object[] values = method.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
        method.Invoke(component, values);
    }

    static object Convert(string arg, Type type)
    {
        // #path passes an object instead of text, found even when inactive: the GameObject itself
        // or its component of the parameter's type.
        if (arg.StartsWith("#"))
        {
            GameObject go = Find(arg.Substring(1), false);
            return type == typeof(GameObject) ? go : go.GetComponent(type) ?? throw new ArgumentException(arg + " has no " + type.Name);
        }
        if (type == typeof(string)) return arg;
        // Enum names are matched case-sensitively here, unlike the key command, which ignores
        // case.
        if (type.IsEnum) return Enum.Parse(type, arg);
        // The invariant culture makes 1.5 parse with a dot whatever the machine's locale.
        return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Only the first of these components found on the object, in this order, receives the value.
    /// </summary>
    static void Set(GameObject go, string value)
    {
        InputField input = go.GetComponent<InputField>();
        Dropdown dropdown = go.GetComponent<Dropdown>();
        Toggle toggle = go.GetComponent<Toggle>();
        Slider slider = go.GetComponent<Slider>();
        // onEndEdit is invoked by hand so listeners see the edit as finished, as after a player's
        // typing.
        if (input != null) { input.text = value; input.onEndEdit.Invoke(input.text); }
        else if (dropdown != null) dropdown.value = int.Parse(value);
        else if (toggle != null) toggle.isOn = bool.Parse(value);
        else if (slider != null) slider.value = float.Parse(value, CultureInfo.InvariantCulture);
        else throw new ArgumentException(go.name + " has no input field, dropdown, toggle or slider");
    }

    /// <summary>A swipe on a ScrollRect: begin-drag, its content moved by dx, drag, end-drag, each to the object's event trigger.</summary>
    static void Drag(GameObject go, float dx)
    {
        ScrollRect scroll = go.GetComponent<ScrollRect>() ?? throw new ArgumentException(go.name + " has no ScrollRect");
        EventTrigger trigger = go.GetComponent<EventTrigger>();
        PointerEventData data = new PointerEventData();
        trigger?.OnBeginDrag(data);
        // The content moves between begin and drag, so the drag and end handlers already see the
        // new position; a positive dx moves it right.
        scroll.content.anchoredPosition += new Vector2(dx, 0);
        trigger?.OnDrag(data);
        trigger?.OnEndDrag(data);
    }

    /// <summary>Prints the active, non-empty texts under an object, or of the whole scene: the screen.</summary>
    void Show(GameObject under)
    {
        // With no object given the listing covers every root, the whole screen.
        IEnumerable<Transform> tops = under != null ? new[] { under.transform } : StandIn.Roots.Select(r => r.transform);
        // Each text prints on one line, as the path from its root, a colon and its text with line
        // breaks shown as " | ".
        foreach (Transform t in tops.SelectMany(Walk).Where(t => t.gameObject.activeInHierarchy))
            foreach (Text text in t.GetComponents<Text>().Where(x => x.enabled && x.text != ""))
                output.WriteLine(PathOf(t) + ": " + text.text.Replace("\n", " | "));
    }

    /// <summary>
    /// Gives the same slash form Find accepts, but without [i], so a name shared by siblings
    /// resolves to the first match.
    /// </summary>
    static string PathOf(Transform t) => t.parent == null ? t.gameObject.name : PathOf(t.parent) + "/" + t.gameObject.name;
}
