// Stand-in for Unity's UI (UnityEngine.UI), its events (UnityEngine.Events) and the event system
// (UnityEngine.EventSystems) through which the host delivers pointer and key input.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        private readonly List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        /// <summary>
        /// Calls the listeners held when the call began, so a listener that changes the list does
        /// not change this call.
        /// </summary>
        public void Invoke()
        {
            foreach (UnityAction listener in listeners.ToArray())
            {
                listener();
            }
        }
    }

    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            listeners.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> listener in listeners.ToArray())
            {
                listener(arg0);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
        internal bool pressed;

        protected bool IsPressed()
        {
            return pressed;
        }
    }

    public class Button : Selectable
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Slider : Selectable
    {
        private float current;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        /// <summary>
        /// A changed value is sent to onValueChanged, as Unity does.
        /// </summary>
        public float value
        {
            get { return current; }
            set
            {
                if (value != current)
                {
                    current = value;
                    onValueChanged.Invoke(value);
                }
            }
        }
    }

    public class Text : MonoBehaviour
    {
        public string text = "";
        public Color color = new Color(0f, 0f, 0f, 1f);
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>
    /// Delivers the host's input. A button takes a click or a press only while it is active in the
    /// hierarchy and interactable.
    /// </summary>
    public static class EventSystem
    {
        public static bool Click(Button button)
        {
            if (!Takes(button))
            {
                return false;
            }
            button.onClick.Invoke();
            return true;
        }

        public static bool Press(Selectable selectable, bool pressed)
        {
            selectable.pressed = pressed && Takes(selectable);
            return selectable.pressed == pressed;
        }

        public static void ReleaseKey(KeyCode key)
        {
            Input.keysUp.Add(key);
        }

        private static bool Takes(Selectable selectable)
        {
            return selectable.gameObject.activeInHierarchy && selectable.interactable;
        }
    }
}
