// Stand-in for UnityEngine.Events, UnityEngine.EventSystems and UnityEngine.UI: the controls the
// game's scripts use and the event triggers its scenes wire. Setting a control's value to a new one
// fires onValueChanged, as in Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>A listener set in the inspector: a method by name on a target, with an optional
    /// argument; without one, a dynamic listener gets the event's value.</summary>
    [Serializable]
    public class PersistentCall { public Object target; public string method; public object argument; public bool hasArgument; }

    [Serializable]
    public abstract class UnityEventBase
    {
        public List<PersistentCall> persistentCalls = new List<PersistentCall>();
        [NonSerialized] List<Delegate> runtime;
        protected List<Delegate> Runtime => runtime ?? (runtime = new List<Delegate>());

        public void AddPersistentListener(Object target, string method) =>
            persistentCalls.Add(new PersistentCall { target = target, method = method });
        public void AddPersistentListener(Object target, string method, object argument) =>
            persistentCalls.Add(new PersistentCall { target = target, method = method, argument = argument, hasArgument = true });
        public void RemoveAllListeners() => Runtime.Clear();

        protected void InvokeAll(object[] value)
        {
            foreach (PersistentCall c in persistentCalls.ToList())
            {
                if (c.target == null) continue;
                MethodInfo m = UnityEngine.Runtime.Method(c.target, c.method, c.hasArgument ? c.argument : null) ?? throw new MissingMethodException(c.target.GetType().Name, c.method);
                object[] args = m.GetParameters().Length == 0 ? null : c.hasArgument ? new[] { c.argument } : value;
                UnityEngine.Runtime.Call(c.target, m, args);
            }
            foreach (Delegate d in Runtime.ToList()) d.DynamicInvoke(value);
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => Runtime.Add(call);
        public void Invoke() => InvokeAll(new object[0]);
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => Runtime.Add(call);
        public void Invoke(T0 arg0) => InvokeAll(new object[] { arg0 });
    }
}

namespace UnityEngine.EventSystems
{
    using UnityEngine.Events;

    public class BaseEventData { }
    public class PointerEventData : BaseEventData { }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public enum EventTriggerType { Drag, BeginDrag, EndDrag }

    /// <summary>The listeners an object's events call, set in the inspector per event.</summary>
    public class EventTrigger : MonoBehaviour
    {
        [Serializable] public class TriggerEvent : UnityEvent<BaseEventData> { }
        [Serializable] public class Entry { public EventTriggerType eventID; public TriggerEvent callback = new TriggerEvent(); }
        public List<Entry> triggers = new List<Entry>();
        public void OnBeginDrag(PointerEventData eventData) => Execute(EventTriggerType.BeginDrag, eventData);
        public void OnDrag(PointerEventData eventData) => Execute(EventTriggerType.Drag, eventData);
        public void OnEndDrag(PointerEventData eventData) => Execute(EventTriggerType.EndDrag, eventData);
        /// <summary>
        /// Only the three drag events reach listeners here, where Unity's EventTrigger also
        /// dispatches pointer, scroll, select and submit events.
        /// </summary>
        void Execute(EventTriggerType id, BaseEventData eventData) { foreach (Entry e in triggers.Where(e => e.eventID == id)) e.callback.Invoke(eventData); }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        [SerializeField] string m_Text = "";
        public int fontSize = 14;
        public bool resizeTextForBestFit;
        public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
    }

    public class Image : Graphic
    {
        public enum Type { Simple, Filled }
        public Sprite sprite;
        public Type type;
        public float fillAmount = 1f;
    }

    public struct ColorBlock { public Color normalColor, highlightedColor; }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
        public ColorBlock colors;
        public Graphic targetGraphic;
        public Image image => targetGraphic as Image;
    }

    public class Button : Selectable
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        [SerializeField] bool m_IsOn;
        public ToggleEvent onValueChanged = new ToggleEvent();
        public bool isOn { get { return m_IsOn; } set { if (m_IsOn == value) return; m_IsOn = value; onValueChanged.Invoke(value); } }
    }

    public class InputField : Selectable
    {
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        [SerializeField] string m_Text = "";
        public Text textComponent;
        public SubmitEvent onEndEdit = new SubmitEvent();
        public string text
        {
            get { return m_Text; }
            // Changes the text without raising any event, where Unity's InputField raises
            // onValueChanged when its text changes.
            set
            {
                value = value ?? "";
                if (m_Text == value) return;
                m_Text = value;
                if (textComponent != null) textComponent.text = value;
            }
        }
    }

    public class Dropdown : Selectable
    {
        [Serializable] public class DropdownEvent : UnityEvent<int> { }
        [SerializeField] int m_Value;
        [SerializeField] List<string> m_Options = new List<string>();
        public Text captionText;
        public DropdownEvent onValueChanged = new DropdownEvent();
        public int value
        {
            get { return m_Value; }
            set
            {
                value = m_Options.Count == 0 ? 0 : Math.Clamp(value, 0, m_Options.Count - 1);
                if (m_Value == value) return;
                m_Value = value;
                if (captionText != null) captionText.text = m_Options[value];
                onValueChanged.Invoke(value);
            }
        }
        public void AddOptions(List<string> list) => m_Options.AddRange(list);
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        [SerializeField] float m_Value, m_Min, m_Max = 1f;
        public bool wholeNumbers;
        public SliderEvent onValueChanged = new SliderEvent();
        public float minValue { get { return m_Min; } set { m_Min = value; this.value = m_Value; } }
        public float maxValue { get { return m_Max; } set { m_Max = value; this.value = m_Value; } }
        public float value
        {
            get { return m_Value; }
            set
            {
                value = Mathf.Clamp(value, m_Min, m_Max);
                if (wholeNumbers) value = Mathf.Round(value);
                if (m_Value == value) return;
                m_Value = value;
                onValueChanged.Invoke(value);
            }
        }
    }

    public class ScrollRect : Behaviour
    {
        public RectTransform content;
        public Vector2 velocity;
        public float horizontalNormalizedPosition;
    }

    public class GridLayoutGroup : Behaviour
    {
        public Vector2 cellSize = new Vector2(100, 100);
    }

    public class HorizontalLayoutGroup : Behaviour { public float spacing; }
}

namespace UnityEngine
{
    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
    }

    public class Canvas : Behaviour { }
}

namespace TMPro
{
    // Stand-in for TextMesh Pro's text and input field.
    using UnityEngine.UI;

    public class TextMeshProUGUI : Text { }
    public class TMP_InputField : InputField { }
}

// Stand-ins for the ad and purchasing plug-ins: the game only names their namespaces.
namespace UnityEngine.Advertisements { public static class Advertisement { } }
namespace UnityEngine.Purchasing { public interface IStoreListener { } }
