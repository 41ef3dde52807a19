// Stand-in for the Unity engine's UI and events (written from what the scripts call, not
// Unity's code).
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) => calls.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToList())
            {
                call();
            }
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => calls.Add(call);

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in calls.ToList())
            {
                call(arg0);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();
    }

    public class ToggleGroup : Behaviour
    {
        internal readonly List<Toggle> toggles = new List<Toggle>();
    }

    public class Toggle : Behaviour
    {
        ToggleGroup _group;
        bool _isOn;
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();

        public ToggleGroup group
        {
            get => _group;
            set
            {
                _group?.toggles.Remove(this);
                _group = value;
                value?.toggles.Add(this);
            }
        }

        /// <summary>A new value sends onValueChanged; turning one on turns the rest of its group off first.</summary>
        public bool isOn
        {
            get => _isOn;
            // Unlike Unity's Toggle, this stub has no allowSwitchOff rule and no check that the
            // group is active, so the only toggle that is on in a group can always be switched off
            // here, where Unity would keep it on by default.
            set
            {
                if (_isOn == value)
                {
                    return;
                }
                _isOn = value;
                if (value && _group != null)
                {
                    foreach (Toggle other in _group.toggles.Where(t => t != this && !t.gameObject.destroyed).ToList())
                    {
                        other.isOn = false;
                    }
                }
                onValueChanged.Invoke(value);
            }
        }
    }
}
