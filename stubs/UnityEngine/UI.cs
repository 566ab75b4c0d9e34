// Stands in for Unity's UI and event system: Image, Text, the drag handler interfaces and
// PointerEventData. Host.SendDrag delivers the drags.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public FillMethod fillMethod { get; set; } = FillMethod.Radial360;
    }

    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position { get; set; }
    }

    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}
