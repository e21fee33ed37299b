// Stand-in for the Unity engine (not Unity's code): the UI components the scripts use. Nothing is drawn.
namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
        // Every GameObject's transform is a RectTransform in this stand-in.
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    // The stand-in's one addition: the scene builders wire these and the console player invokes them.
    public class Button : MonoBehaviour
    {
        public System.Action onClick, onDown, onUp;
    }

    public class Slider : MonoBehaviour
    {
        public float minValue = 0f, maxValue = 1f;
        float _value;
        // Clamped to minValue..maxValue, as in Unity.
        public float value
        {
            get => _value;
            set => _value = value < minValue ? minValue : value > maxValue ? maxValue : value;
        }
    }

    public class InputField : MonoBehaviour
    {
        public string text = "";
    }
}
