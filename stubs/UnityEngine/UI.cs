// Stand-in for UnityEngine.UI, UnityEngine.Events and UnityEngine.EventSystems: components that keep
// what the scripts set (text, colours, sprites, options, listeners); nothing is drawn. The host
// delivers pointer events (EventSystem.Deliver); there is no UI raycaster.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction a) => listeners.Add(a);
        public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
    }
    public class UnityEvent<T0>
    {
        List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> a) => listeners.Add(a);
        public void Invoke(T0 arg) { foreach (UnityAction<T0> a in listeners.ToArray()) a(arg); }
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
        public string text = "";
    }
    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
    }
    public class Canvas : Behaviour { }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public bool interactable = true;
    }

    public class Dropdown : Behaviour
    {
        public class OptionData
        {
            public string text;
        }
        public class DropdownEvent : UnityEvent<int> { }

        public List<OptionData> options = new List<OptionData>();
        public Text captionText;
        public DropdownEvent onValueChanged = new DropdownEvent();
        int _value;
        public int value
        {
            get => _value;
            set
            {
                int v = Math.Max(0, Math.Min(value, options.Count - 1));
                if (v == _value) return;
                _value = v;
                if (captionText != null && _value < options.Count) captionText.text = options[_value].text;
                onValueChanged.Invoke(_value);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
        public Vector2 position;
    }
    public struct RaycastResult
    {
        public GameObject gameObject;
    }

    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }

    public class EventSystem : MonoBehaviour
    {
        static EventSystem currentValue;
        public static EventSystem current
        {
            get => currentValue != null && currentValue ? currentValue : null;
            set => currentValue = value;
        }
        bool overUI;

        /// <summary>
        /// current is set at Awake and kept while the component is disabled; Unity's EventSystem
        /// registers in OnEnable and stops being current when disabled.
        /// </summary>
        void Awake() { current = this; }

        /// <summary>True only while the host delivers a pointer event to a UI object.</summary>
        public bool IsPointerOverGameObject() => overUI;
        /// <summary>There is no UI raycaster: nothing is found.</summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults) => raycastResults.Clear();

        /// <summary>Host side: a click on a UI object, as the EventSystem would deliver it: enter, down,
        /// click (IPointerClickHandler components, then a Button's onClick), exit.</summary>
        public static void Click(GameObject target)
        {
            // As Unity's ExecuteEvents.ExecuteHierarchy: the click goes to the nearest object, from the
            // target up, that handles it.
            for (Transform t = target.transform; t != null; t = t.parent)
                if (t.gameObject.GetComponent<IPointerClickHandler>() != null || t.gameObject.GetComponent<UI.Button>() != null)
                {
                    target = t.gameObject;
                    break;
                }
            EventSystem es = current;
            if (es != null) es.overUI = true;
            try
            {
                var data = new PointerEventData(es) { position = Input.mousePosition };
                foreach (var h in target.GetComponents<IPointerEnterHandler>()) Engine.Guard(() => h.OnPointerEnter(data));
                foreach (var h in target.GetComponents<IPointerDownHandler>()) Engine.Guard(() => h.OnPointerDown(data));
                foreach (var h in target.GetComponents<IPointerClickHandler>()) Engine.Guard(() => h.OnPointerClick(data));
                UI.Button b = target.GetComponent<UI.Button>();
                // Only enabled and interactable are checked here; Unity's Button also ignores a
                // press when its object is not active in the hierarchy.
                if (b != null && b.enabled && b.interactable) Engine.Guard(() => b.onClick.Invoke());
                foreach (var h in target.GetComponents<IPointerExitHandler>()) Engine.Guard(() => h.OnPointerExit(data));
            }
            finally { if (es != null) es.overUI = false; }
        }
    }
}
