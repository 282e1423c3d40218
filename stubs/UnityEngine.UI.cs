// Plain stand-in for Unity's UI (UnityEngine.UI, UnityEngine.EventSystems, part of the UnityEngine
// stand-in): the controls and graphics that src/ uses, and the event system that delivers the host's
// clicks and presses to them. Nothing is drawn; the host prints what would be seen.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        private readonly List<Action> calls = new List<Action>();

        public void AddListener(Action call) => calls.Add(call);
        public void RemoveAllListeners() => calls.Clear();
        public void Invoke() => calls.ToList().ForEach(call => call());
    }

    public class UnityEvent<T0>
    {
        private readonly List<Action<T0>> calls = new List<Action<T0>>();

        public void AddListener(Action<T0> call) => calls.Add(call);
        public void Invoke(T0 arg0) => calls.ToList().ForEach(call => call(arg0));
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Selectable : Behaviour
    {
        public bool interactable { get; set; } = true;
    }

    public class Button : Selectable
    {
        public UnityEvent onClick { get; } = new UnityEvent();
    }

    public class Toggle : Selectable
    {
        private bool on;

        public UnityEvent<bool> onValueChanged { get; } = new UnityEvent<bool>();

        public bool isOn
        {
            get => on;
            set
            {
                if (on != value)
                {
                    on = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }

    public class Dropdown : Selectable
    {
        private int current;

        public UnityEvent<int> onValueChanged { get; } = new UnityEvent<int>();

        public int value
        {
            get => current;
            set
            {
                if (current != value)
                {
                    current = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }

    public class Text : Behaviour
    {
        public string text { get; set; }
    }

    public class Image : Behaviour
    {
        private float fill = 1;

        public Color color { get; set; } = new Color(1, 1, 1, 1);
        public Sprite sprite { get; set; }
        public float fillAmount
        {
            get => fill;
            set => fill = Math.Clamp(value, 0, 1);
        }
    }
}

namespace UnityEngine.EventSystems
{
    using UnityEngine.UI;

    public class PointerEventData
    {
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    /// <summary>
    /// Delivers the host's pointer input; a control that is inactive gets nothing, and a click on a
    /// control that is not interactable only presses and releases it.
    /// </summary>
    public class EventSystem
    {
        public static EventSystem current { get; } = new EventSystem();

        public GameObject currentSelectedGameObject { get; private set; }

        public void PointerDown(GameObject go)
        {
            foreach (IPointerDownHandler handler in go.activeInHierarchy ? go.GetComponents<IPointerDownHandler>() : new IPointerDownHandler[0])
            {
                Engine.Call(() => handler.OnPointerDown(new PointerEventData()));
            }
        }

        public void PointerUp(GameObject go)
        {
            foreach (IPointerUpHandler handler in go.activeInHierarchy ? go.GetComponents<IPointerUpHandler>() : new IPointerUpHandler[0])
            {
                Engine.Call(() => handler.OnPointerUp(new PointerEventData()));
            }
        }

        public void Click(GameObject go)
        {
            if (!go.activeInHierarchy)
            {
                return;
            }
            PointerDown(go);
            PointerUp(go);
            currentSelectedGameObject = go;
            Selectable control = go.GetComponent<Selectable>();
            if (control != null && control.interactable)
            {
                Engine.Call(() =>
                {
                    if (control is Button button)
                    {
                        button.onClick.Invoke();
                    }
                    else if (control is Toggle toggle)
                    {
                        toggle.isOn = !toggle.isOn;
                    }
                });
            }
        }
    }
}
