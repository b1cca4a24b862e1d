/*
 * Stand-in for Unity's UI components and events: an Image's colour and fill, a Text's text, and a
 * Dropdown's options, selected value and shown caption. Nothing is drawn; the host prints them.
 */
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Color color;
        public float fillAmount = 1;
    }

    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Dropdown : MonoBehaviour
    {
        public class OptionData
        {
            public string text;

            public OptionData(string text)
            {
                this.text = text;
            }
        }

        public class DropdownEvent : UnityEvent<int> { }

        public List<OptionData> options = new List<OptionData>();
        public DropdownEvent onValueChanged = new DropdownEvent();
        public string caption = "";
        int selected;

        // A change, kept within the options, refreshes the caption and raises onValueChanged.
        public int value
        {
            get => selected;
            set
            {
                if (options.Count == 0)
                    return;
                value = System.Math.Clamp(value, 0, options.Count - 1);
                if (value == selected)
                    return;
                selected = value;
                RefreshShownValue();
                onValueChanged.Invoke(value);
            }
        }

        public void ClearOptions()
        {
            options.Clear();
            selected = 0;
            RefreshShownValue();
        }

        public void AddOptions(List<string> texts)
        {
            texts.ForEach(text => options.Add(new OptionData(text)));
            RefreshShownValue();
        }

        public void RefreshShownValue()
        {
            caption = selected < options.Count ? options[selected].text : "";
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) => listeners.Add(call);
        public void RemoveListener(UnityAction<T0> call) => listeners.Remove(call);

        public void Invoke(T0 arg0)
        {
            foreach (var listener in listeners.ToArray())
                listener(arg0);
        }
    }
}
