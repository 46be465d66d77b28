// Stand-in for UnityEngine.Physics2D (Unity engine): each fixed step moves bodies, tests collider bounds for overlaps and sends
// the trigger and collision messages; Raycast, OverlapPoint and the layer collision matrix.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics2D
	{
		internal static Vector2 s_Gravity = new Vector2(0f, -9.81f);
		static HashSet<int> s_Ignored = new HashSet<int>();
		static Dictionary<(int, int, bool), Contact> s_Contacts = new Dictionary<(int, int, bool), Contact>();

		class Contact { public Collider2D A, B; public bool Trigger; }
		struct Shape { public Collider2D C; public Rigidbody2D Body; public Vector2 Min, Max; }

		static Physics2D()
		{
			Engine.FixedStep += Step;
			Engine.SceneUnloading += () => s_Contacts.Clear();
		}

		internal static void Hook() { }

		public static void IgnoreLayerCollision(int layer1, int layer2) { IgnoreLayerCollision(layer1, layer2, true); }
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
		{
			if (layer1 < 0 || layer2 < 0) return;
			int key = Math.Min(layer1, layer2) * 32 + Math.Max(layer1, layer2);
			if (ignore) s_Ignored.Add(key); else s_Ignored.Remove(key);
		}

		static bool Ignored(int a, int b) { return s_Ignored.Contains(Math.Min(a, b) * 32 + Math.Max(a, b)); }

		static List<Collider2D> LiveColliders()
		{
			List<Collider2D> list = new List<Collider2D>();
			foreach (GameObject go in Engine.SceneObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.m_Components)
						if (c is Collider2D col && col.Live) list.Add(col);
			return list;
		}

		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			RaycastHit2D best = new RaycastHit2D();
			Vector2 dir = direction.normalized;
			if (dir == Vector2.zero) return best;
			if (distance < 0f) distance = float.PositiveInfinity;
			float nearest = float.PositiveInfinity;
			foreach (Collider2D c in LiveColliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float t; Vector2 normal;
				if (!RayHit(c, origin, dir, out t, out normal) || t > distance || t >= nearest) continue;
				nearest = t;
				best = new RaycastHit2D(c, origin + dir * t, normal, t, float.IsInfinity(distance) ? 0f : t / distance);
			}
			return best;
		}

		static bool RayHit(Collider2D c, Vector2 o, Vector2 d, out float t, out Vector2 normal)
		{
			t = 0f; normal = -d;
			if (c.Contains(o)) return true;
			if (c is CircleCollider2D circle)
			{
				Vector2 m = o - circle.Center;
				float r = circle.WorldRadius, b = Vector2.Dot(m, d), k = m.sqrMagnitude - r * r, disc = b * b - k;
				if (disc < 0f || b > 0f) return false;
				t = -b - (float)Math.Sqrt(disc);
				normal = (o + d * t - circle.Center).normalized;
				return true;
			}
			Vector2 min, max;
			c.GetBox(out min, out max);
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int axis = 0; axis < 2; axis++)
			{
				float oa = axis == 0 ? o.x : o.y, da = axis == 0 ? d.x : d.y, lo = axis == 0 ? min.x : min.y, hi = axis == 0 ? max.x : max.y;
				if (Math.Abs(da) < 1e-8f) { if (oa < lo || oa > hi) return false; continue; }
				float t1 = (lo - oa) / da, t2 = (hi - oa) / da;
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				if (t1 > near) { near = t1; normal = axis == 0 ? new Vector2(-Math.Sign(da), 0f) : new Vector2(0f, -Math.Sign(da)); }
				far = Math.Min(far, t2);
			}
			t = near;
			return near <= far && near >= 0f;
		}

		// The collider under the point with the lowest z (nearest the camera), as the engine picks; Ignore Raycast is skipped.
		public static Collider2D OverlapPoint(Vector2 point)
		{
			Collider2D best = null;
			float bestZ = float.PositiveInfinity;
			foreach (Collider2D c in LiveColliders())
			{
				if (c.gameObject.layer == 2 || !c.Contains(point)) continue;
				float z = c.transform.position.z;
				if (z <= bestZ) { best = c; bestZ = z; }
			}
			return best;
		}

		/// <summary>
		/// Bodies are moved but never pushed apart or bounced, so overlapping colliders only get
		/// messages, unlike Unity, which resolves collisions.
		/// </summary>
		static void Step()
		{
			float dt = Time.fixedDeltaTime;
			foreach (GameObject go in Engine.SceneObjects())
				if (go.activeInHierarchy)
					foreach (Component c in go.m_Components.ToArray())
						if (c is Rigidbody2D rb && !rb.m_Destroyed) rb.Step(dt);

			List<Shape> shapes = new List<Shape>();
			foreach (Collider2D c in LiveColliders())
			{
				Shape s = new Shape { C = c, Body = c.Body };
				c.GetBox(out s.Min, out s.Max);
				shapes.Add(s);
			}
			shapes.Sort((a, b) => a.Min.x.CompareTo(b.Min.x));

			Dictionary<(int, int, bool), Contact> current = new Dictionary<(int, int, bool), Contact>();
			List<(Contact, Shape, Shape)> touching = new List<(Contact, Shape, Shape)>();
			for (int i = 0; i < shapes.Count; i++)
				for (int j = i + 1; j < shapes.Count && shapes[j].Min.x <= shapes[i].Max.x; j++)
				{
					Shape a = shapes[i], b = shapes[j];
					if (a.C.GetInstanceID() > b.C.GetInstanceID()) { Shape s = a; a = b; b = s; }
					// Only pairs with no body at all, or sharing one body, are skipped, so two
					// kinematic bodies, or a kinematic body and a static collider, get collision
					// messages here; Unity by default reports such pairs only when one is a
					// trigger.
					if (a.Body == null && b.Body == null || ReferenceEquals(a.Body, b.Body)) continue;
					if (Ignored(a.C.gameObject.layer, b.C.gameObject.layer) || !Overlap(a, b)) continue;
					bool trigger = a.C.isTrigger || b.C.isTrigger;
					var key = (a.C.GetInstanceID(), b.C.GetInstanceID(), trigger);
					Contact contact;
					if (!s_Contacts.TryGetValue(key, out contact)) contact = new Contact { A = a.C, B = b.C, Trigger = trigger };
					current[key] = contact;
					touching.Add((contact, a, b));
				}

			foreach (var old in new List<KeyValuePair<(int, int, bool), Contact>>(s_Contacts))
				if (!current.ContainsKey(old.Key)) Notify(old.Value, "Exit", null, null);
			Dictionary<(int, int, bool), Contact> previous = s_Contacts;
			s_Contacts = current;
			foreach (var t in touching)
			{
				var key = (t.Item1.A.GetInstanceID(), t.Item1.B.GetInstanceID(), t.Item1.Trigger);
				Notify(t.Item1, previous.ContainsKey(key) ? "Stay" : "Enter", t.Item2, t.Item3);
			}
		}


		/// <summary>
		/// Boxes and polygons meet as their world axis-aligned bounds, and only circles keep their
		/// exact shape, where Unity tests the true shapes.
		/// </summary>
		static bool Overlap(Shape a, Shape b)
		{
			if (a.Min.x > b.Max.x || b.Min.x > a.Max.x || a.Min.y > b.Max.y || b.Min.y > a.Max.y) return false;
			CircleCollider2D ca = a.C as CircleCollider2D, cb = b.C as CircleCollider2D;
			if (ca != null && cb != null) return (ca.Center - cb.Center).magnitude <= ca.WorldRadius + cb.WorldRadius;
			if (ca == null && cb == null) return true;
			CircleCollider2D circle = ca ?? cb;
			Shape box = ca != null ? b : a;
			Vector2 c = circle.Center;
			Vector2 closest = new Vector2(Mathf.Clamp(c.x, box.Min.x, box.Max.x), Mathf.Clamp(c.y, box.Min.y, box.Max.y));
			return (closest - c).magnitude <= circle.WorldRadius;
		}

		static void Notify(Contact contact, string phase, Shape? a, Shape? b)
		{
			if (contact.Trigger)
			{
				Send(contact.A, "OnTrigger" + phase + "2D", contact.B);
				Send(contact.B, "OnTrigger" + phase + "2D", contact.A);
				return;
			}
			Send(contact.A, "OnCollision" + phase + "2D", Collision(contact.A, contact.B, a, b));
			Send(contact.B, "OnCollision" + phase + "2D", Collision(contact.B, contact.A, b, a));
		}

		static Collision2D Collision(Collider2D self, Collider2D other, Shape? me, Shape? them)
		{
			Collision2D c = new Collision2D { collider = other, otherCollider = self, rigidbody = other.Body, contacts = new ContactPoint2D[0] };
			if (me == null) return c;
			Vector2 mMin = me.Value.Min, mMax = me.Value.Max, oMin = them.Value.Min, oMax = them.Value.Max;
			Vector2 lo = new Vector2(Math.Max(mMin.x, oMin.x), Math.Max(mMin.y, oMin.y)), hi = new Vector2(Math.Min(mMax.x, oMax.x), Math.Min(mMax.y, oMax.y));
			Vector2 delta = (mMin + mMax) * 0.5f - (oMin + oMax) * 0.5f;
			Vector2 normal = hi.x - lo.x < hi.y - lo.y ? new Vector2(delta.x < 0f ? -1f : 1f, 0f) : new Vector2(0f, delta.y < 0f ? -1f : 1f);
			c.contacts = new[] { new ContactPoint2D((lo + hi) * 0.5f, normal) };
			return c;
		}

		// Unity sends to the collider's object and, when the body is on a parent, to the body's object; disabled scripts get them too.
		static void Send(Collider2D self, string message, object arg)
		{
			if (ReferenceEquals(self.m_GameObject, null)) return;
			Rigidbody2D body = self.Body;
			SendTo(self.gameObject, message, arg);
			if (body != null && body.gameObject != self.gameObject) SendTo(body.gameObject, message, arg);
		}

		internal static bool SendTo(GameObject go, string message, object arg)
		{
			bool received = false;
			foreach (Component c in go.m_Components.ToArray())
			{
				if (!(c is MonoBehaviour) || c.m_Destroyed || !c.m_Awoken || !go.activeInHierarchy) continue;
				received |= arg == null ? Messages.Send(c, message) : Messages.Send(c, message, arg);
			}
			return received;
		}
	}
}
