// Stand-in for Unity's UI package, TextMeshPro and the EventSystem (not Unity's code): widgets draw
// nothing and keep the state the scripts set so that it can be read back.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public class UnityEvent<T>
    {
        readonly List<Action<T>> listeners = new List<Action<T>>();
        public void AddListener(Action<T> call) { listeners.Add(call); }
        public void Invoke(T value) { foreach (Action<T> a in listeners.ToArray()) a(value); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour { public Color color = Color.white; }
    public class Image : Graphic { public Sprite sprite; }
    public class RawImage : Graphic { public Rect uvRect = new Rect(0, 0, 1, 1); }

    public class Selectable : Behaviour
    {
        public void Select()
        {
            if (EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject);
        }
    }

    public class Button : Selectable { }

    public class Slider : Selectable
    {
        float _value;
        public float minValue = 0f, maxValue = 1f;
        public Events.UnityEvent<float> onValueChanged = new Events.UnityEvent<float>();
        public float value
        {
            get { return _value; }
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (v == _value) return;
                _value = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class InputField : Selectable
    {
        public string text = "";
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        public static EventSystem current { get; set; }
        public GameObject firstSelectedGameObject;
        GameObject selected;
        public GameObject currentSelectedGameObject { get { return selected == null ? null : selected; } }
        /// <summary>
        /// This only stores the object. Unity's version also sends deselect and select events to
        /// the old and new objects, and its Select ignores a call made while a selection is already
        /// in progress.
        /// </summary>
        public void SetSelectedGameObject(GameObject selected) { this.selected = selected; }
        void OnEnable() { current = this; }
        // The input module selects the first selected object when it starts, as Unity's does.
        void Start() { if (selected == null) selected = firstSelectedGameObject; }
        void OnDisable() { if (current == this) current = null; }
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.UI.Graphic
    {
        public string text = "";
        public float fontSize = 36f;
    }
    public class TextMeshProUGUI : TMP_Text { }
    public class TextMeshPro : TMP_Text { }
}
