// Stand-in for UnityEngine.CircleCollider2D (Unity engine): a circle of radius around offset, scaled by the larger scale axis.
namespace UnityEngine
{
	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;

		internal Vector2 Center { get { return transform.TransformPoint(offset); } }
		internal float WorldRadius
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return radius * System.Math.Max(System.Math.Abs(s.x), System.Math.Abs(s.y));
			}
		}

		internal override void GetBox(out Vector2 min, out Vector2 max)
		{
			Vector2 c = Center, r = new Vector2(WorldRadius, WorldRadius);
			min = c - r;
			max = c + r;
		}

		internal override bool Contains(Vector2 p) { return (p - Center).sqrMagnitude <= WorldRadius * WorldRadius; }
	}
}
