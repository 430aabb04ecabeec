/*
 * Stand-in for Unity's UI and event system: the graphics keep what a person would see (text,
 * colour, font, size, sprite, texture); there is no text renderer, so preferredWidth is the widest
 * line's length times fontSize times a fixed factor.
 */
using System.Linq;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = new Color(1, 1, 1);
        public RectTransform rectTransform => (RectTransform)transform;
        public bool IsActive() => isActiveAndEnabled;
    }

    public class Text : Graphic
    {
        public string text;
        public Font font;
        public int fontSize = 14;
        public float preferredWidth => (text ?? "").Split('\n').Max(line => line.Length) * fontSize * 0.5f;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class RawImage : Graphic
    {
        public Texture2D texture;
    }

    public class InputField : Component
    {
        public string text;
    }

    public class ScrollRect : Component
    {
        public RectTransform content;
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PointerEventData
    {
        public GameObject pointerPress;
        public Vector2 pressPosition;
    }
}
