// Stand-in for UnityEngine.EventSystems (Unity engine): the EventSystem component a scene's UI holds (input is routed by the player).
namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour { }

	// pointer events the player sends to a named object (drag: OnBeginDrag, OnDrag, target's OnDrop, OnEndDrag)
	public class PointerEventData { public Vector2 position; public GameObject pointerDrag; }
	public interface IEventSystemHandler { }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
	public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }
}
