// Stands in for the Unity engine's UI (UnityEngine.UI, UnityEngine.EventSystems, UnityEngine.Events): widgets hold their values and fire their events.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> _calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => _calls.Add(call);
        public void Invoke() { foreach (var call in _calls.ToArray()) call(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> _calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => _calls.Add(call);
        public void Invoke(T0 arg0) { foreach (var call in _calls.ToArray()) call(arg0); }
    }
}

namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
    }

    public class EventSystem : UIBehaviour
    {
        public static EventSystem current =>
            (EventSystem)Engine.Objects.FirstOrDefault(o => o is EventSystem e && !e._destroyed && e.enabled && Engine.ActiveInScene(e));

        // Nothing is drawn, so a pointer hits no graphic.
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults) => raycastResults.Clear();
    }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
        public Vector2 position { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject { get; set; }
    }
}

namespace UnityEngine.UI
{
    public class VertexHelper
    {
        /// <summary>
        /// This helper holds no vertices, so Clear does nothing here, where Unity empties its
        /// vertex lists.
        /// </summary>
        public void Clear() { }
    }

    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        Color m_Color = Color.white;

        public RectTransform rectTransform => transform as RectTransform;
        /// <summary>
        /// Setting a colour only stores it here; Unity also marks the vertices dirty when the
        /// colour changes.
        /// </summary>
        public virtual Color color { get { return m_Color; } set { m_Color = value; } }
        /// <summary>
        /// Both dirty calls are empty here, where Unity queues the graphic for a rebuild.
        /// </summary>
        public virtual void SetMaterialDirty() { }
        public virtual void SetVerticesDirty() { }
        protected virtual void OnPopulateMesh(VertexHelper vh) => vh.Clear();
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        Sprite m_Sprite;
        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
    }

    public class Text : MaskableGraphic
    {
        string m_Text = "";
        public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
        public virtual float preferredWidth => m_Text.Length * 7f;     // Unity's default 14px font: about half its size per character
    }

    [RequireComponent(typeof(RectTransform))]
    public class Selectable : UIBehaviour
    {
        bool m_Interactable = true;
        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; } = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }
        public ToggleEvent onValueChanged { get; } = new ToggleEvent();
        bool m_IsOn;
        ToggleGroup m_Group;

        public bool isOn
        {
            get { return m_IsOn; }
            // The group rule applies here even when the toggle or group is inactive or disabled,
            // and switching every toggle off is never allowed, unlike Unity, which checks both
            // activity and allowSwitchOff.
            set
            {
                if (m_IsOn == value) return;
                m_IsOn = value;
                // in a group one toggle stays on; turning one on turns the others off
                if (m_Group != null && (m_IsOn || !m_Group.AnyTogglesOn()))
                {
                    m_IsOn = true;
                    m_Group.NotifyToggleOn(this);
                }
                onValueChanged.Invoke(m_IsOn);
            }
        }

        public ToggleGroup group
        {
            get { return m_Group; }
            set
            {
                if (m_Group != null) m_Group.UnregisterToggle(this);
                m_Group = value;
                if (value == null) return;
                // Registration happens here whatever the toggle's active state; Unity registers
                // only active toggles.
                value.RegisterToggle(this);
                if (m_IsOn) value.NotifyToggleOn(this);
            }
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        readonly List<Toggle> m_Toggles = new List<Toggle>();

        public void RegisterToggle(Toggle toggle) { if (!m_Toggles.Contains(toggle)) m_Toggles.Add(toggle); }
        internal void UnregisterToggle(Toggle toggle) => m_Toggles.Remove(toggle);
        internal bool AnyTogglesOn() => m_Toggles.Any(t => t.isOn);
        /// <summary>
        /// A toggle outside the group is accepted here, where Unity throws an ArgumentException.
        /// </summary>
        internal void NotifyToggleOn(Toggle toggle) { foreach (var t in m_Toggles.ToArray()) if (t != toggle) t.isOn = false; }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        public SliderEvent onValueChanged { get; } = new SliderEvent();
        [SerializeField] Image m_Fill;     // the fill graphic a slider is built with; the engine gives it one like any serialized reference
        float m_Value;

        public RectTransform fillRect => m_Fill != null ? m_Fill.rectTransform : null;

        public float value
        {
            get { return m_Value; }
            set
            {
                // The range is fixed at 0 to 1 here, where Unity clamps to minValue and maxValue
                // and rounds when wholeNumbers is set.
                float v = Mathf.Clamp(value, 0f, 1f);
                if (v == m_Value) return;
                m_Value = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class Dropdown : Selectable
    {
        public class OptionData { internal string text; }
        public class DropdownEvent : UnityEvent<int> { }
        public DropdownEvent onValueChanged { get; } = new DropdownEvent();
        List<OptionData> m_Options = new List<OptionData>();
        int m_Value;

        public List<OptionData> options => m_Options;

        public int value
        {
            get { return m_Value; }
            set
            {
                if (value == m_Value || m_Options.Count == 0) return;
                m_Value = Mathf.Clamp(value, 0, m_Options.Count - 1);
                onValueChanged.Invoke(m_Value);
            }
        }

        public void AddOptions(List<string> options) => m_Options.AddRange(options.Select(o => new OptionData { text = o }));
        public void ClearOptions() { m_Options.Clear(); m_Value = 0; }
    }

    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }
        public OnChangeEvent onValueChanged { get; } = new OnChangeEvent();
        string m_Text = "";

        public string text
        {
            get { return m_Text; }
            set
            {
                // No character limit or content validation is applied here, unlike Unity.
                string v = value ?? "";
                if (v == m_Text) return;
                m_Text = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour
    {
        public class ScrollRectEvent : UnityEvent<Vector2> { }
        public ScrollRectEvent onValueChanged { get; } = new ScrollRectEvent();
        [SerializeField] RectTransform m_Content;
        [SerializeField] RectTransform m_Viewport;
        bool m_Horizontal = true, m_Vertical = true;
        Vector2 m_PrevPosition;

        public RectTransform content { get { return m_Content; } set { m_Content = value; } }
        public RectTransform viewport => m_Viewport;
        public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
        public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }

        // The content moved (dragged, or moved by a listener): the listeners hear of it, once a frame.
        protected virtual void LateUpdate()
        {
            if (m_Content == null || m_Content.anchoredPosition.Equals(m_PrevPosition)) return;
            m_PrevPosition = m_Content.anchoredPosition;
            // Listeners get the anchored position here, where Unity passes the normalized scroll
            // position.
            onValueChanged.Invoke(m_PrevPosition);
        }

        /// <summary>
        /// Both drag handlers are empty here, where Unity starts and ends drag tracking.
        /// </summary>
        public virtual void OnBeginDrag(PointerEventData eventData) { }
        public virtual void OnEndDrag(PointerEventData eventData) { }
    }

    [RequireComponent(typeof(RectTransform))]
    public class Mask : UIBehaviour { }

    [RequireComponent(typeof(RectTransform))]
    public abstract class LayoutGroup : UIBehaviour
    {
        RectOffset m_Padding = new RectOffset();
        public RectOffset padding => m_Padding;
    }

    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
    {
        float m_Spacing;
        public float spacing => m_Spacing;
    }

    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class GridLayoutGroup : LayoutGroup { }
}
