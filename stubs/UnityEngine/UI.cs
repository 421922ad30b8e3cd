// Stand-in for the game engine's UI (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems): state only,
// nothing is drawn. Button.OnPointerClick is a tap; pointer handlers are called with a PointerEventData.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> m_Calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => m_Calls.Add(call);
        public void RemoveListener(UnityAction call) => m_Calls.Remove(call);
        public void RemoveAllListeners() => m_Calls.Clear();
        public void Invoke() { foreach (UnityAction a in m_Calls.ToArray()) a(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> m_Calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => m_Calls.Add(call);
        public void RemoveListener(UnityAction<T0> call) => m_Calls.Remove(call);
        public void RemoveAllListeners() => m_Calls.Clear();
        public void Invoke(T0 arg) { foreach (UnityAction<T0> a in m_Calls.ToArray()) a(arg); }
    }
}

namespace UnityEngine.EventSystems
{
    public struct RaycastResult
    {
        public GameObject gameObject;
    }

    public enum PointerButton { Left, Right, Middle }

    public class PointerEventData
    {
        public Vector2 position;
        public RaycastResult pointerPressRaycast, pointerCurrentRaycast;
        public GameObject pointerEnter;
        public PointerButton button;
        /// <summary>
        /// The eventSystem argument is dropped; Unity's PointerEventData keeps it.
        /// </summary>
        public PointerEventData(object eventSystem) { }
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
}

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    /// <summary>Nothing is drawn, so best fit keeps the font size that the text asks for.</summary>
    public class TextGenerator
    {
        internal UI.Text m_Text;
        public int fontSizeUsedForBestFit => m_Text.fontSize;
    }
}

namespace UnityEngine.UI
{

    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public Material material;
        public bool raycastTarget = true;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }

    public class Text : Graphic
    {
        [SerializeField] string m_Text = "";
        public int fontSize = 14;
        public Font font;
        public TextAnchor alignment;
        public bool resizeTextForBestFit;
        public TextGenerator cachedTextGenerator => new TextGenerator { m_Text = this };
        public virtual string text { get => m_Text; set => m_Text = value ?? ""; }
        /// <summary>Width the text needs: its length times a glyph of 0.55 of the font size.</summary>
        public float preferredWidth => m_Text.Length * fontSize * 0.55f;
        /// <summary>
        /// One line at 1.2 times the font size, whatever the text's length or the width; Unity
        /// measures the laid-out text.
        /// </summary>
        public float preferredHeight => fontSize * 1.2f;
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }
        [NonSerialized] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
        public ButtonClickedEvent onClick { get => m_OnClick; set => m_OnClick = value; }

        /// <summary>A tap: the listeners run if the button is active and interactable, as in the engine.</summary>
        public void OnPointerClick(PointerEventData eventData)
        {
            // Unity returns unless eventData.button is the left button; this ignores eventData, so
            // callers may pass null.
            if (isActiveAndEnabled && interactable) m_OnClick.Invoke();
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        [SerializeField] float m_Value, m_MinValue, m_MaxValue = 1f;
        [NonSerialized] SliderEvent m_OnValueChanged = new SliderEvent();
        public SliderEvent onValueChanged => m_OnValueChanged;
        public float minValue { get => m_MinValue; set { m_MinValue = value; this.value = m_Value; } }
        public float maxValue { get => m_MaxValue; set { m_MaxValue = value; this.value = m_Value; } }
        /// <summary>Clamped to the slider's range when set, as in the engine.</summary>
        public float value
        {
            get => m_Value;
            set { float v = Mathf.Clamp(value, m_MinValue, m_MaxValue); if (v == m_Value) return; m_Value = v; m_OnValueChanged.Invoke(v); }
        }
    }

    public class ScrollRect : MonoBehaviour
    {
        public RectTransform content;
        public bool horizontal = true, vertical = true;
        public Vector2 velocity;
        public void StopMovement() => velocity = Vector2.zero;
    }

    public class InputField : Selectable
    {
        [SerializeField] string m_Text = "";
        /// <summary>
        /// Setting text here raises no event, unlike Unity's InputField, which raises
        /// onValueChanged.
        /// </summary>
        public string text { get => m_Text; set => m_Text = value ?? ""; }
    }
}
