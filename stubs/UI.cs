// Stand-in for Unity's UI and TextMeshPro, not their code: the members src/ calls. Listeners
// added at run time live in properties, so Instantiate does not copy them.
using UnityEngine;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public UnityEvent onClick { get; } = new UnityEvent();
    }

    public class Image : Component
    {
        public Sprite sprite;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : Component
    {
        public string text = "";
    }

    /// <summary>
    /// onValueChanged fires with the new text whenever the text changes.
    /// </summary>
    public class TMP_InputField : Component
    {
        private string current = "";

        public UnityEvent<string> onValueChanged { get; } = new UnityEvent<string>();

        public string text
        {
            get => current;
            set
            {
                if (value == current)
                {
                    return;
                }
                current = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
