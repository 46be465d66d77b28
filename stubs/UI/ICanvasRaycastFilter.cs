// Stand-in for UnityEngine.ICanvasRaycastFilter (Unity engine): lets a UI element refuse raycasts at a point.
namespace UnityEngine
{
	public interface ICanvasRaycastFilter
	{
		bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
	}
}
