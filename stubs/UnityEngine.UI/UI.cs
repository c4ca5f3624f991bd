// Stand-in for the Unity engine's UI: the controls hold their values and raise their events; the
// host's show command prints them.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public Material material;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
        /// <summary>
        /// Not clamped here, unlike Unity, which keeps fillAmount within 0 to 1.
        /// </summary>
        public float fillAmount = 1;
    }

    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Toggle : MonoBehaviour
    {
        /// <summary>
        /// A plain field: setting it raises no event, unlike Unity's Toggle, whose isOn setter
        /// invokes onValueChanged.
        /// </summary>
        public bool isOn;
    }

    public class Slider : MonoBehaviour
    {
        public class SliderEvent : UnityEvent<float> { }

        public SliderEvent onValueChanged = new SliderEvent();
        public float minValue = 0, maxValue = 1;
        private float current;

        public float value
        {
            get { return current; }
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }
    }

    public class InputField : MonoBehaviour
    {
        public string text = "";
    }

    public class GraphicRaycaster : Behaviour
    {
        /// <summary>No pointer hovers over the UI here: nothing is hit.</summary>
        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList) { }
    }
}
