// Stand-in for the engine UI package's EventTrigger (overridable pointer/select callbacks) and TouchInputModule.
namespace UnityEngine.EventSystems
{
	/// <summary>Receives the pointer events that UIHost sends; subclasses override the callbacks.</summary>
	public class EventTrigger : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
	{
		public virtual void OnPointerEnter(PointerEventData eventData) { }
		public virtual void OnPointerExit(PointerEventData eventData) { }
		public virtual void OnPointerDown(PointerEventData eventData) { }
		public virtual void OnPointerUp(PointerEventData eventData) { }
		public virtual void OnPointerClick(PointerEventData eventData) { }
		public virtual void OnSelect(BaseEventData eventData) { }
		public virtual void OnUpdateSelected(BaseEventData eventData) { }
	}

	public class TouchInputModule : UIBehaviour
	{
		public bool forceModuleActive { get; set; }
	}
}
