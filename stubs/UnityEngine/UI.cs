// Stand-in for the Unity engine: UI components, events and pointer clicks.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call) { listeners.Add(call); }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { listeners.Add(call); }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in listeners.ToArray()) call(arg0);
        }
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Empty in this stub; Unity's PointerEventData carries the pointer's position and button.
    /// </summary>
    public class PointerEventData
    {
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Sprite overrideSprite;
        public Color color = Color.white;
    }

    public class Outline : Behaviour
    {
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public readonly UnityEvent onClick = new UnityEvent();

        /// <summary>
        /// This stub returns the Image on the button's own object; Unity returns its target graphic
        /// cast to Image.
        /// </summary>
        public Image image { get { return GetComponent<Image>(); } }
    }

    /// <summary>Setting isOn to a new value raises onValueChanged.</summary>
    public class Toggle : Behaviour
    {
        public readonly UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
        bool value = true;

        public bool isOn
        {
            get { return value; }
            set
            {
                if (this.value == value) return;
                this.value = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
