// Stand-in for UnityEngine.EventSystems.PointerEventData (Unity UI): what a pointer handler is told.
namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public PointerEventData(EventSystem eventSystem) { }

		public Vector2 position { get; set; }
	}
}
