// Stand-in for UnityEngine.RaycastHit2D (Unity engine): what Physics2D.Raycast found; true when it hit a collider.
namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity's RaycastHit2D, this stub has no centroid or rigidbody property.
	/// </summary>
	public struct RaycastHit2D
	{
		Collider2D m_Collider;
		Vector2 m_Point;
		Vector2 m_Normal;
		float m_Distance;
		float m_Fraction;

		internal RaycastHit2D(Collider2D collider, Vector2 point, Vector2 normal, float distance, float fraction)
		{
			m_Collider = collider; m_Point = point; m_Normal = normal; m_Distance = distance; m_Fraction = fraction;
		}

		public Collider2D collider { get { return m_Collider; } }
		public Transform transform { get { return m_Collider != null ? m_Collider.transform : null; } }
		public Vector2 point { get { return m_Point; } }
		public Vector2 normal { get { return m_Normal; } }
		public float distance { get { return m_Distance; } }
		public float fraction { get { return m_Fraction; } }

		public static implicit operator bool(RaycastHit2D hit) { return hit.m_Collider != null; }
	}
}
