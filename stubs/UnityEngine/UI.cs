// Stand-in for the Unity engine: the UI components and pointer events that the scripts use.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1f;
    }

    public class Button : Behaviour, IPointerClickHandler
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public void OnPointerClick(PointerEventData eventData) { onClick.Invoke(); }

        public class ButtonClickedEvent
        {
            readonly List<Action> calls = new List<Action>();

            public void AddListener(Action call) { calls.Add(call); }
            public void Invoke() { foreach (Action call in calls.ToArray()) call(); }
        }
    }

    public class Slider : Behaviour
    {
        float current;
        public SliderEvent onValueChanged = new SliderEvent();

        public float value
        {
            get { return current; }
            set
            {
                // Kept within the slider's range, 0 to 1.
                current = Math.Min(Math.Max(value, 0f), 1f);
                // Listeners run on every set, even with an unchanged value, while Unity's Slider
                // calls them only on a change.
                onValueChanged.Invoke(current);
            }
        }

        public class SliderEvent
        {
            readonly List<Action<float>> calls = new List<Action<float>>();

            public void AddListener(Action<float> call) { calls.Add(call); }
            public void Invoke(float value) { foreach (Action<float> call in calls.ToArray()) call(value); }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public GameObject pointerEnter;
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}

namespace UnityEngine.Assertions
{
    // Only SoundManager's using names this namespace; nothing in it is called.
    public static class Assert { }
}
