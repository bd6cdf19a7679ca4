// Stand-in for the engine UI package's event data (BaseEventData, PointerEventData) and pointer/drag handler interfaces.
namespace UnityEngine.EventSystems
{
	/// <summary>
	/// Takes no constructor argument here, unlike Unity, whose BaseEventData and PointerEventData
	/// constructors require the EventSystem.
	/// </summary>
	public class BaseEventData
	{
		public GameObject selectedObject { get; set; }
	}

	public class PointerEventData : BaseEventData
	{
		public int pointerId { get; set; }
		public Vector2 position { get; set; }
		public Camera pressEventCamera { get; set; }
		public GameObject pointerEnter { get; set; }
		public GameObject pointerDrag { get; set; }
	}

	public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
	public interface IDropHandler { void OnDrop(PointerEventData eventData); }
}
