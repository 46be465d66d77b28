// Stand-in for UnityEngine.EventSystems' pointer handler interfaces (Unity UI).
namespace UnityEngine.EventSystems
{
	/// <summary>
	/// Callbacks PointerInput calls on press, release and click.
	/// </summary>
	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
}
