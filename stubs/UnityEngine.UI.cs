// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.Events, UnityEngine.Audio) and the UI
// Extensions scroll snap: plain state, nothing drawn.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        private readonly List<UnityAction> _listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            _listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (var listener in _listeners.ToList())
            {
                listener();
            }
        }
    }

    public class UnityEvent<T0>
    {
        private readonly List<UnityAction<T0>> _listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            _listeners.Add(call);
        }

        public void RemoveListener(UnityAction<T0> call)
        {
            _listeners.Remove(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (var listener in _listeners.ToList())
            {
                listener(arg0);
            }
        }
    }
}

namespace UnityEngine.Audio
{
    // A mixer and the parameters it exposes: SetFloat and GetFloat reach only those.
    public class AudioMixer : Object
    {
        public readonly Dictionary<string, float> Exposed = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            if (!Exposed.ContainsKey(name))
            {
                return false;
            }
            Exposed[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value)
        {
            return Exposed.TryGetValue(name, out value);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = string.Empty;
        public Font font;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;

        /// <summary>
        /// Unity's SetNativeSize resizes the image's RectTransform to the sprite's pixel size, but
        /// this stub changes nothing.
        /// </summary>
        public void SetNativeSize()
        {
            // Sizes are the renderer's business, and nothing is drawn here.
        }
    }

    public class InputField : MonoBehaviour
    {
        public string text = string.Empty;
    }

    public class Button : MonoBehaviour
    {
        public readonly UnityEvent onClick = new UnityEvent();

        public Image image
        {
            get { return GetComponent<Image>(); }
        }

        // A click as the event system sends it: none reaches a disabled or inactive button.
        public void Click()
        {
            // Unity's Button also ignores a click while its interactable flag is off, but this
            // stub has no such flag and checks only isActiveAndEnabled.
            if (isActiveAndEnabled)
            {
                onClick.Invoke();
            }
        }
    }

    public class ToggleGroup : MonoBehaviour
    {
        internal readonly List<Toggle> Toggles = new List<Toggle>();
    }

    public class Toggle : MonoBehaviour
    {
        public readonly UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
        private ToggleGroup _group;
        private bool _isOn;

        public ToggleGroup group
        {
            get { return _group; }
            set
            {
                _group?.Toggles.Remove(this);
                _group = value;
                _group?.Toggles.Add(this);
            }
        }

        // In a group, turning one on turns the others off.
        public bool isOn
        {
            get { return _isOn; }
            set
            {
                if (_isOn == value)
                {
                    return;
                }
                _isOn = value;
                // Unity's group acts only while it and the toggle are active and, unless
                // allowSwitchOff is set, keeps its last toggle on; this stub does neither.
                if (value && _group != null)
                {
                    foreach (var other in _group.Toggles.Where(toggle => toggle != this).ToList())
                    {
                        other.isOn = false;
                    }
                }
                onValueChanged.Invoke(value);
            }
        }
    }
}

namespace UnityEngine.UI.Extensions
{
    public class HorizontalScrollSnap : MonoBehaviour
    {
        public readonly UnityEvent<int> OnSelectionChangeEndEvent = new UnityEvent<int>();
        public int StartingScreen;

        public int CurrentPage { get; private set; }

        private void Start()
        {
            CurrentPage = StartingScreen;
        }

        public void GoToScreen(int screenIndex)
        {
            CurrentPage = screenIndex;
            OnSelectionChangeEndEvent.Invoke(screenIndex);
        }
    }
}
