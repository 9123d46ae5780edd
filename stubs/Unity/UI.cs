// Stand-in for UnityEngine.UI (uGUI) widgets: state and events only (no drawing, no layout). Widget state
// sits in [SerializeField] fields so that Object.Instantiate copies it, as Unity's serialization does.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public abstract class Graphic : MonoBehaviour
    {
        [SerializeField] Color m_Color = Color.white;
        public virtual Color color { get { return m_Color; } set { m_Color = value; } }
    }

    public class Text : Graphic
    {
        [SerializeField] string m_Text = "";
        public virtual string text { get { return m_Text; } set { m_Text = value ?? ""; } }
    }

    public class Image : Graphic
    {
        [SerializeField] Sprite m_Sprite;
        [SerializeField] float m_FillAmount = 1f;
        public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }
        public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }
        /// <summary>
        /// This has an empty body, whereas Unity resizes the RectTransform to the sprite's size.
        /// </summary>
        public void SetNativeSize() { }
    }

    public class Selectable : MonoBehaviour
    {
        [SerializeField] bool m_Interactable = true;
        public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }
        public virtual bool IsInteractable() { return m_Interactable && isActiveAndEnabled; }
    }

    public class Button : Selectable
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        [SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }
    }

    public class ToggleGroup : MonoBehaviour
    {
        [SerializeField] bool m_AllowSwitchOff;
        internal readonly List<Toggle> m_Toggles = new List<Toggle>();
        public bool allowSwitchOff { get { return m_AllowSwitchOff; } set { m_AllowSwitchOff = value; } }

        /// <summary>Registered toggles plus ungrouped toggles on direct children (the stand-in's default wiring).</summary>
        internal List<Toggle> Members()
        {
            var l = new List<Toggle>(m_Toggles);
            foreach (Transform c in transform)
                foreach (var t in c.GetComponents<Toggle>())
                    if (t.EffectiveGroup == this && !l.Contains(t)) l.Add(t);
            return l;
        }
        public bool AnyTogglesOn() { return Members().Exists(t => t.isOn); }
        /// <summary>As Unity's EnsureValidState on Start: with none on and no switch-off, the first toggle turns on.</summary>
        void Start()
        {
            var l = Members();
            if (!allowSwitchOff && l.Count > 0 && !AnyTogglesOn()) l[0].isOn = true;
        }
        internal void NotifyToggleOn(Toggle on, bool send)
        {
            foreach (var t in Members())
                if (t != on) { if (send) t.isOn = false; else t.SetIsOnWithoutNotify(false); }
        }
    }

    public class Toggle : Selectable
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        /// <summary>A field, as in Unity.</summary>
        public ToggleEvent onValueChanged = new ToggleEvent();
        [SerializeField] bool m_IsOn;
        [SerializeField] ToggleGroup m_Group;

        public ToggleGroup group
        {
            get { return m_Group; }
            set
            {
                if (m_Group != null) m_Group.m_Toggles.Remove(this);
                m_Group = value;
                if (value != null && !value.m_Toggles.Contains(this)) value.m_Toggles.Add(this);
                if (value != null && m_IsOn && IsActive()) value.NotifyToggleOn(this, true);
            }
        }
        /// <summary>The explicit group, else a ToggleGroup on the parent object.</summary>
        internal ToggleGroup EffectiveGroup
        {
            get { return m_Group ?? (transform.parent != null ? transform.parent.GetComponent<ToggleGroup>() : null); }
        }
        bool IsActive() { return gameObject != null && gameObject.activeInHierarchy; }
        /// <summary>As in Unity, an enabled toggle is a member of its group (a cloned row's toggle too).</summary>
        void OnEnable() { if (m_Group != null && !m_Group.m_Toggles.Contains(this)) m_Group.m_Toggles.Add(this); }
        void OnDisable() { if (m_Group != null) m_Group.m_Toggles.Remove(this); }

        public bool isOn { get { return m_IsOn; } set { Set(value, true); } }
        public void SetIsOnWithoutNotify(bool value) { Set(value, false); }

        void Set(bool value, bool sendCallback)
        {
            if (m_IsOn == value) return;
            bool prev = m_IsOn;
            m_IsOn = value;
            var g = EffectiveGroup;
            if (g != null && g.isActiveAndEnabled && IsActive())
            {
                if (m_IsOn || (!g.AnyTogglesOn() && !g.allowSwitchOff))
                {
                    m_IsOn = true;
                    g.NotifyToggleOn(this, sendCallback);
                }
            }
            if (prev != m_IsOn && sendCallback) onValueChanged.Invoke(m_IsOn);
        }
    }

    public class InputField : Selectable
    {
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [SerializeField] string m_Text = "";
        [SerializeField] SubmitEvent m_OnEndEdit = new SubmitEvent();
        [SerializeField] OnChangeEvent m_OnValueChanged = new OnChangeEvent();

        public SubmitEvent onEndEdit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }
        public OnChangeEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        /// <summary>Setting the text fires onValueChanged when it changes (not onEndEdit), as in Unity.</summary>
        public string text
        {
            get { return m_Text; }
            set { var v = value ?? ""; if (v == m_Text) return; m_Text = v; m_OnValueChanged.Invoke(v); }
        }
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        [SerializeField] float m_MinValue = 0f;
        [SerializeField] float m_MaxValue = 1f;
        [SerializeField] float m_Value;
        [SerializeField] SliderEvent m_OnValueChanged = new SliderEvent();

        public float minValue { get { return m_MinValue; } set { m_MinValue = value; this.value = m_Value; } }
        public float maxValue { get { return m_MaxValue; } set { m_MaxValue = value; this.value = m_Value; } }
        public SliderEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        public float value
        {
            get { return m_Value; }
            set { var v = Mathf.Clamp(value, m_MinValue, m_MaxValue); if (v == m_Value) return; m_Value = v; m_OnValueChanged.Invoke(v); }
        }
    }

    public class ScrollRect : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler
    {
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }
        /// <summary>A public field here (a property in Unity) so that the prefab builder gives it a child "content".</summary>
        public RectTransform content;
        [SerializeField] Vector2 m_Normalized = new Vector2(0f, 1f);
        [SerializeField] ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();

        public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }
        public Vector2 velocity { get; set; }
        public Vector2 normalizedPosition
        {
            get { return m_Normalized; }
            // onValueChanged fires as soon as this is set, whereas Unity's ScrollRect reports
            // changes from its LateUpdate after the content has moved.
            set { if (value == m_Normalized) return; m_Normalized = value; m_OnValueChanged.Invoke(value); }
        }
        /// <summary>1 = top, 0 = bottom.</summary>
        public float verticalNormalizedPosition
        {
            get { return m_Normalized.y; }
            set { normalizedPosition = new Vector2(m_Normalized.x, Mathf.Clamp01(value)); }
        }
        /// <summary>0 = left, 1 = right.</summary>
        public float horizontalNormalizedPosition
        {
            get { return m_Normalized.x; }
            set { normalizedPosition = new Vector2(Mathf.Clamp01(value), m_Normalized.y); }
        }
        public void StopMovement() { velocity = Vector2.zero; }
        /// <summary>
        /// These drag handlers are empty here, so a drag never moves content, whereas in Unity they
        /// follow the pointer and scroll.
        /// </summary>
        public virtual void OnBeginDrag(PointerEventData eventData) { }
        public virtual void OnDrag(PointerEventData eventData) { }
        public virtual void OnEndDrag(PointerEventData eventData) { }
    }

    public abstract class LayoutGroup : MonoBehaviour
    {
        [SerializeField] RectOffset m_Padding = new RectOffset();
        public RectOffset padding { get { return m_Padding; } set { m_Padding = value; } }
    }

    public class GridLayoutGroup : LayoutGroup
    {
        [SerializeField] Vector2 m_CellSize = new Vector2(100f, 100f);
        [SerializeField] Vector2 m_Spacing = Vector2.zero;
        public Vector2 cellSize { get { return m_CellSize; } set { m_CellSize = value; } }
        public Vector2 spacing { get { return m_Spacing; } set { m_Spacing = value; } }
    }

    public static class LayoutRebuilder
    {
        /// <summary>No layout exists in the stand-in; nothing to rebuild.</summary>
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
    }
}
