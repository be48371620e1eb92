// Plain stand-in for the Unity engine (UnityEngine.UI, UnityEngine.EventSystems, UnityEngine.Events).
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    [Serializable]
    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        /// <summary>
        /// No listener can be added to this stub's list, so Invoke calls nothing; Unity's
        /// UnityEvent has AddListener and also runs calls wired in the inspector.
        /// </summary>
        public void Invoke() { foreach (var c in calls.ToArray()) c(); }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { public Vector2 position; }
    public interface IEventSystemHandler { }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;
    using UnityEngine.EventSystems;

    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }
    public class Text : Graphic { public string text = ""; }
    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
        public void SetNativeSize()
        {
            if (sprite != null && sprite.texture != null) rectTransform.sizeDelta = new Vector2(sprite.texture.width, sprite.texture.height);
        }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable = true;
        // The inspector's persistent call (onClick, onValueChanged): a component and the name of its public method.
        [SerializeField] internal MonoBehaviour callTarget;
        [SerializeField] internal string callMethod;
    }
    public class Button : Selectable { }
    public class Toggle : Selectable
    {
        [SerializeField] bool m_IsOn = true;
        /// <summary>A change calls the wired handler with the new value, as onValueChanged does.</summary>
        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (m_IsOn == value) return;
                m_IsOn = value;
                if (callTarget) callTarget.GetType().GetMethod(callMethod).Invoke(callTarget, new object[] { value });
            }
        }
    }
    public class Slider : Selectable
    {
        public float minValue = 0, maxValue = 1;
        [SerializeField] float m_Value;
        /// <summary>
        /// Only clamps here; Unity's Slider also raises onValueChanged when the value changes.
        /// </summary>
        public float value { get { return m_Value; } set { m_Value = Mathf.Clamp(value, minValue, maxValue); } }
    }
}
