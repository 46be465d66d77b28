// Stand-in for UnityEngine.Collision2D and ContactPoint2D (Unity engine): what OnCollision*2D receives about the other side.
namespace UnityEngine
{
	public class Collision2D
	{
		public Collider2D collider { get; internal set; }
		public Collider2D otherCollider { get; internal set; }
		public Rigidbody2D rigidbody { get; internal set; }
		/// <summary>
		/// Here this holds one point, at the centre of the two boxes' overlap, while Unity reports
		/// the real contact points.
		/// </summary>
		public ContactPoint2D[] contacts { get; internal set; }
		public GameObject gameObject { get { return rigidbody != null ? rigidbody.gameObject : collider.gameObject; } }
		public Transform transform { get { return gameObject.transform; } }
	}

	public struct ContactPoint2D
	{
		Vector2 m_Point;
		Vector2 m_Normal;

		internal ContactPoint2D(Vector2 point, Vector2 normal) { m_Point = point; m_Normal = normal; }

		public Vector2 point { get { return m_Point; } }
		public Vector2 normal { get { return m_Normal; } }
	}
}
