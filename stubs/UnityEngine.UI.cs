// Stand-in for Unity's UI widgets (UnityEngine.UI.Text, Image, Button, Toggle) and events
// (UnityEngine.Events.UnityAction, UnityEvent): they keep what the game sets; the host clicks them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        // A null listener is left out, so it does nothing when the event fires.
        public void AddListener(UnityAction call) { if (call != null) calls.Add(call); }
        public void Invoke() { foreach (UnityAction call in calls.ToList()) if (Alive(call)) call(); }
        // As with Unity's scene-set listeners, a call on a destroyed object is skipped.
        internal static bool Alive(System.Delegate call) => !(call.Target is Object target) || target != null;
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) { if (call != null) calls.Add(call); }
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in calls.ToList()) if (UnityEvent.Alive(call)) call(arg0); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public Events.UnityEvent onClick { get; } = new Events.UnityEvent();
    }

    public class Toggle : Behaviour
    {
        bool on = true;
        public Events.UnityEvent<bool> onValueChanged { get; } = new Events.UnityEvent<bool>();

        /// <summary>Setting a different value raises onValueChanged.</summary>
        public bool isOn
        {
            get => on;
            set
            {
                if (on == value)
                    return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
