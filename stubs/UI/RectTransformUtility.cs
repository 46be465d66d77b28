// Stand-in for UnityEngine.RectTransformUtility (Unity engine): screen points to a rectangle's plane, through the camera.
namespace UnityEngine
{
	public static class RectTransformUtility
	{
		public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
		{
			return cam == null ? (Vector2)worldPoint : (Vector2)cam.WorldToScreenPoint(worldPoint);
		}

		public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
		{
			worldPoint = cam == null ? (Vector3)screenPoint : cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, rect.position.z - cam.transform.position.z));
			worldPoint.z = rect.position.z;
			// This is always true here, while Unity returns false when the camera ray misses the
			// rectangle's plane.
			return true;
		}

		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			Vector3 world;
			ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out world);
			localPoint = rect.InverseTransformPoint(world);
			return true;
		}
	}
}
