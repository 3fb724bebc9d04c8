// Stand-in for the Unity engine's UI (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems):
// record-only graphics, and controls whose clicks the host delivers.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<System.Action> listeners = new List<System.Action>();
        public void AddListener(System.Action call) => listeners.Add(call);
        public void Invoke() { foreach (System.Action call in listeners.ToArray()) call(); }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour { }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Text : Graphic { public string text; }

    public class Selectable : Behaviour { public bool interactable = true; }

    public class Button : Selectable
    {
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Slider : Selectable
    {
        float current;
        public float minValue, maxValue = 1;
        /// <summary>
        /// Setting value only clamps it in this stub; Unity's Slider also raises onValueChanged on
        /// a change and rounds when wholeNumbers is set.
        /// </summary>
        public float value { get => current; set => current = Mathf.Clamp(value, minValue, maxValue); }
    }
}
