/*
 * Base behaviour for a pooled enemy. Activate resets its state and takes a snapshot of its
 * waypoints' positions, and FixedUpdate walks it along that path at m_Speed. TakeDamage adds up
 * hits until they reach m_Health and then calls Death, which credits the kill streak before
 * calling Die. Contact with the auto or the left bound calls Die directly, so those count no kill.
 * Die hides the object, which leaves it inactive for the loader's pool to reuse.
 */
using UnityEngine;
using DG.Tweening;

public class Enemy : MonoBehaviour
{
	public int m_Health = 100;
	public int m_Damage = 20;
	public float m_Speed = 5f;
	public Transform[] m_WayPoints;

	public bool m_Active;
	public bool m_Dead;
	public bool m_Sucking;

	public SoundManager.eSounds m_FireSound = SoundManager.eSounds.LEVEL_SOUND_NONE;

	public Rigidbody2D m_RigidBody;
	protected Animator m_Animator;

	/// <summary>
	/// Total damage since the last Activate; m_Health itself is never lowered.
	/// </summary>
	private int m_DamageTaken;
	/// <summary>
	/// World positions copied at Activate, so waypoints that move afterwards do not shift the path.
	/// </summary>
	private Vector3[] m_Path;
	private int m_WayPoint;

	public virtual void Start()
	{
		if (m_RigidBody == null)
		{
			m_RigidBody = GetComponent<Rigidbody2D>();
		}
	}

	public virtual void Activate()
	{
		gameObject.SetActive(true);
		enabled = true;
		m_Active = true;
		m_Dead = false;
		m_Sucking = false;
		m_DamageTaken = 0;

		int count = m_WayPoints == null ? 0 : m_WayPoints.Length;
		// With no waypoints the path is empty and the enemy stays where it is.
		m_Path = new Vector3[count];
		for (int i = 0; i < count; i++)
		{
			m_Path[i] = m_WayPoints[i].position;
		}
		m_WayPoint = 0;
	}

	public virtual void FixedUpdate()
	{
		if (!m_Active || m_Dead || m_Sucking || m_Path == null || m_WayPoint >= m_Path.Length)
		{
			return;
		}

		Vector3 delta = m_Path[m_WayPoint] - transform.position;
		float step = m_Speed * Time.fixedDeltaTime;
		// While the target is more than one step away, the enemy moves a full step toward it.
		// Otherwise it snaps onto the target and aims at the next one. At speed 5 with 0.02 s
		// steps, it moves 0.1 units per tick.
		if (delta.magnitude > step)
		{
			transform.position += delta.normalized * step;
			return;
		}

		transform.position = m_Path[m_WayPoint];
		m_WayPoint++;
		// Receives the index of the next waypoint, which equals the path length after the last
		// one; subclasses hook in here.
		WayPointChangeCallBack(m_WayPoint);
	}

	public virtual void WayPointChangeCallBack(int point)
	{
	}

	public void PlaySound(SoundManager.eSounds sound)
	{
		SoundManager.Instance.PlayClip(sound);
	}

	public void TakeDamage(int damage)
	{
		if (m_Dead)
		{
			return;
		}

		// With 100 health, five hits of 20 total exactly 100 and kill; no excess is needed.
		m_DamageTaken += damage;
		if (m_DamageTaken >= m_Health)
		{
			Death();
		}
	}

	public void Death()
	{
		if (m_Dead)
		{
			return;
		}

		if (KillStreak.Instance != null)
		{
			KillStreak.Instance.AddDeath(transform.position);
		}
		Die();
	}

	public virtual void Die()
	{
		m_Dead = true;
		m_Active = false;
		m_Sucking = false;
		// Stops running tweens, so a suction tween cannot call Death later on a hidden, reused
		// enemy.
		transform.DOKill();
		gameObject.SetActive(false);
	}

	public void Freeze()
	{
		enabled = false;
		// Pauses tweens rather than killing them, and a kinematic body with zero velocity stops
		// physics from moving the enemy.
		transform.DOPause();
		if (m_RigidBody != null)
		{
			m_RigidBody.velocity = Vector2.zero;
			m_RigidBody.isKinematic = true;
		}
	}

	public void Suck(Vector3 position, float time)
	{
		m_Sucking = true;
		transform.DOKill();
		transform.DOMoveX(position.x, time);
		// Death fires when the Y tween ends; both tweens run for the same time, so the enemy
		// reaches the point first.
		transform.DOMoveY(position.y, time).OnComplete(Death);
	}

	public void Punch(float force, Vector2 direction)
	{
		if (m_RigidBody == null)
		{
			return;
		}

		// Made dynamic so the impulse takes effect.
		m_RigidBody.isKinematic = false;
		m_RigidBody.AddForce(direction * force, ForceMode2D.Impulse);
	}

	public void RadarBeamHit()
	{
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (m_Dead)
		{
			return;
		}

		if (other.CompareTag("Bounds") && other.name.Contains("Left"))
		{
			Die();
		}
		else if (other.CompareTag("Auto"))
		{
			ObjectIDCard idCard = GetComponentInParent<ObjectIDCard>();
			// O_TOTAL is reported when no ID card is found on this object or above it.
			Game.Instance.m_PlayerVehicle.TakeDamage(m_Damage, idCard != null ? idCard.m_ObjectID : DynamicLoader.eObjectName.O_TOTAL);
			Die();
		}
	}
}
