// Stand-in for UnityEngine.Collider2D (Unity engine): a 2-D shape whose world bounds the plain physics tests for overlaps.
namespace UnityEngine
{
	public abstract class Collider2D : Behaviour
	{
		static Collider2D() { Physics2D.Hook(); }

		public bool isTrigger;
		public Vector2 offset;

		public Bounds bounds
		{
			get
			{
				Vector2 min, max;
				GetBox(out min, out max);
				Vector2 c = (min + max) * 0.5f;
				return new Bounds(new Vector3(c.x, c.y, transform.position.z), new Vector3(max.x - min.x, max.y - min.y, 0f));
			}
		}

		internal abstract void GetBox(out Vector2 min, out Vector2 max);

		/// <summary>
		/// Points are tested against the world bounding box, so a rotated box or a polygon also
		/// hits in its empty corners, unlike Unity, which tests the exact shape.
		/// </summary>
		internal virtual bool Contains(Vector2 p)
		{
			Vector2 min, max;
			GetBox(out min, out max);
			return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y;
		}

		internal bool Live { get { return m_Enabled && !m_Destroyed && m_GameObject != null && m_GameObject.activeInHierarchy; } }

		internal Rigidbody2D Body
		{
			get
			{
				for (Transform t = transform; t != null; t = t.m_Parent)
					foreach (Component c in t.gameObject.m_Components)
						if (c is Rigidbody2D rb && !c.m_Destroyed) return rb;
				return null;
			}
		}

		internal void CornerBox(Vector2[] local, out Vector2 min, out Vector2 max)
		{
			min = new Vector2(float.MaxValue, float.MaxValue);
			max = new Vector2(float.MinValue, float.MinValue);
			Transform t = transform;
			foreach (Vector2 p in local)
			{
				Vector3 w = t.TransformPoint(p + offset);
				min = new Vector2(System.Math.Min(min.x, w.x), System.Math.Min(min.y, w.y));
				max = new Vector2(System.Math.Max(max.x, w.x), System.Math.Max(max.y, w.y));
			}
			if (local.Length == 0) min = max = (Vector2)t.TransformPoint(offset);
		}
	}
}
