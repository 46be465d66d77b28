// Stand-in for UnityEngine.Rigidbody2D (Unity engine): a body the plain physics moves each fixed step by its velocity and gravity.
namespace UnityEngine
{
	public sealed class Rigidbody2D : Component
	{
		static Rigidbody2D() { Physics2D.Hook(); }

		Vector2 m_Velocity;
		float m_AngularVelocity;
		bool m_IsKinematic;
		bool m_Sleeping;
		Vector2 m_Force;
		float m_Torque;
		bool m_HasTarget;
		Vector2 m_Target;

		public float gravityScale = 1f;
		public float mass = 1f;

		public Vector2 velocity { get { return m_Velocity; } set { m_Velocity = value; if (value != Vector2.zero) m_Sleeping = false; } }
		public float angularVelocity { get { return m_AngularVelocity; } set { m_AngularVelocity = value; if (value != 0f) m_Sleeping = false; } }
		public bool isKinematic
		{
			get { return m_IsKinematic; }
			set { if (m_IsKinematic == value) return; m_IsKinematic = value; m_Force = Vector2.zero; m_Torque = 0f; m_Sleeping = false; }
		}
		public Vector2 position
		{
			get { return transform.position; }
			set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
		}
		public float rotation { get { return transform.eulerAngles.z; } set { transform.rotation = Quaternion.Euler(0f, 0f, value); } }

		public void MovePosition(Vector2 target) { m_Target = target; m_HasTarget = true; m_Sleeping = false; }

		public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }
		public void AddForce(Vector2 force, ForceMode2D mode)
		{
			if (m_IsKinematic) return;
			m_Sleeping = false;
			if (mode == ForceMode2D.Impulse) m_Velocity += force / Mass; else m_Force += force;
		}

		public void AddTorque(float torque) { AddTorque(torque, ForceMode2D.Force); }
		public void AddTorque(float torque, ForceMode2D mode)
		{
			if (m_IsKinematic) return;
			m_Sleeping = false;
			if (mode == ForceMode2D.Impulse) m_AngularVelocity += torque / Inertia() * Mathf.Rad2Deg; else m_Torque += torque;
		}

		public void Sleep()
		{
			m_Sleeping = true;
			m_Velocity = Vector2.zero; m_AngularVelocity = 0f; m_Force = Vector2.zero; m_Torque = 0f;
		}
		public void WakeUp() { m_Sleeping = false; }

		float Mass { get { return mass > 0f ? mass : 1f; } }

		float Inertia()
		{
			Collider2D c = GetComponentInChildren<Collider2D>();
			float size = 1f;
			if (c != null)
			{
				Vector2 min, max;
				c.GetBox(out min, out max);
				size = (max - min).sqrMagnitude;
			}
			return System.Math.Max(Mass * size / 12f, 0.0001f);
		}

		/// <summary>
		/// No drag is applied and contacts never change velocity, unlike Unity, whose bodies are
		/// slowed by drag and stopped or bounced by colliders.
		/// </summary>
		internal void Step(float dt)
		{
			if (m_HasTarget) { m_HasTarget = false; position = m_Target; }
			if (m_Sleeping) return;
			if (!m_IsKinematic)
			{
				m_Velocity += (Physics2D.s_Gravity * gravityScale + m_Force / Mass) * dt;
				if (m_Torque != 0f) m_AngularVelocity += m_Torque / Inertia() * dt * Mathf.Rad2Deg;
			}
			m_Force = Vector2.zero;
			m_Torque = 0f;
			float step = m_Velocity.magnitude * dt;
			if (step > 2f) m_Velocity *= 2f / step;
			if (System.Math.Abs(m_AngularVelocity * dt) > 90f) m_AngularVelocity = System.Math.Sign(m_AngularVelocity) * 90f / dt;
			if (m_Velocity != Vector2.zero)
			{
				// An enabled hinge cancels all movement but turning, unlike Unity, where the body
				// swings about the anchor and so moves.
				HingeJoint2D hinge = GetComponent<HingeJoint2D>();
				if (hinge != null && hinge.enabled) m_Velocity = Vector2.zero; // the hinge pins the body where it hangs; it may still turn
				else position += m_Velocity * dt;
			}
			if (m_AngularVelocity != 0f) transform.Rotate(new Vector3(0f, 0f, m_AngularVelocity * dt), Space.World);
		}
	}

	public enum ForceMode2D { Force = 0, Impulse = 1 }
}
