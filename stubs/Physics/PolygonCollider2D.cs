// Stand-in for UnityEngine.PolygonCollider2D (Unity engine): a polygon whose world bounding box is what overlaps use.
namespace UnityEngine
{
	public class PolygonCollider2D : Collider2D
	{
		public Vector2[] points = { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) };

		internal override void GetBox(out Vector2 min, out Vector2 max) { CornerBox(points ?? new Vector2[0], out min, out max); }
	}
}
