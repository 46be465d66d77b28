/*
 * Bee enemy that charges and then fires a single instant laser at the player vehicle. While
 * active, FixedUpdate measures the horizontal distance to the player: under 20 it starts the
 * charge particles, and under m_BeeFireDistance it fires once. Fire raycasts from the bullet spawn
 * point against the Auto layer, draws the laser to the hit, then schedules the impact effect and
 * 20 damage slightly later with Invoke. Activate resets the fired and charging flags and cancels
 * pending invokes, so a reused bee can fire again.
 */
using UnityEngine;
using DG.Tweening;

public class Bee : Enemy
{
	#region Fields

	public Transform m_BulletSpawnPosition;

	private bool m_Fired;
	private bool m_Charging;

	public ParticleSystem m_Charger;
	public LaserEffect m_LaserEffect;
	public float m_BeeFireDistance = 16f;

	private Vector3 m_HitPoint = Vector3.zero;

	#endregion Fields
	#region Methods

	public override void Activate()
	{
		base.Activate();

		m_Fired = false;
		m_Charging = false;

		m_Charger.gameObject.SetActive(true);
		m_Charger.Stop();

		CancelInvoke("Damager");
		CancelInvoke("SpawnImpactEffect");

		m_LaserEffect.gameObject.SetActive(false);
	}

	private void SpawnImpactEffect()
	{
		ExplosionEffect ee = BulletsCollector.Instance.GetExplosionEffect(ExplosionEffect.eExplosionEffect.EFFECT_BEE_IMPACT);

		if (ee != null)
		{
			ee.transform.position = m_HitPoint;
			ee.transform.rotation = Quaternion.identity;
			ee.Emit(10);
		}
	}

	public override void Start()
	{
		base.Start();
	}

	private void Wobble()
	{
		m_RigidBody.DOKill();

		// A loop count of -1 repeats forever, bobbing 0.2 units down and back every half second;
		// DOKill first keeps the tweens from stacking.
		m_RigidBody.DOMoveY(transform.position.y - 0.2f, 0.5f).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
	}

	private void OnDrawGizmos()
	{
		Gizmos.color = new Color(0.5f, 0.2f, 0.6f, 1);
		Gizmos.DrawSphere(transform.position, 1f);
	}

	private void Damager()
	{
		// Checks this object first and then its parents for the ID card, so the damage is credited
		// to the bee's ID.
		ObjectIDCard idCard = GetComponent<ObjectIDCard>();

		if (idCard == null)
		{
			idCard = GetComponentInParent<ObjectIDCard>();
		}

		Game.Instance.m_PlayerVehicle.TakeDamage(20, idCard.m_ObjectID);
	}

	private void Fire()
	{
		m_Charger.Stop(true);
		m_Charger.gameObject.SetActive(false);

		PlaySound(m_FireSound);

		m_Fired = true;

		RaycastHit2D rh = Physics2D.Raycast(m_BulletSpawnPosition.position, m_BulletSpawnPosition.up, 100f, 1 << LayerMask.NameToLayer("Auto"));

		if (rh.collider != null)
		{
			m_HitPoint = rh.point;
			m_HitPoint.z = 1;

			m_LaserEffect.gameObject.SetActive(true);
			m_LaserEffect.SetEndPosition(this.transform.position);
			m_LaserEffect.Fire(m_HitPoint);

			Invoke("SpawnImpactEffect", 0.1f);
			Invoke("Damager", 0.03f);
		}
	}

	private bool RotatetoFacePlayer()
	{
        Vector3 objToplayer = (Game.Instance.m_PlayerVehicle.transform.position - m_BulletSpawnPosition.position).normalized;

        float angle = Vector2.Angle(m_BulletSpawnPosition.up, objToplayer);
		float crossProduct = Vector3.Cross(m_BulletSpawnPosition.up, objToplayer).z;

        // Turns 90 percent of the signed remaining angle each physics step; for example, 10
        // degrees off becomes 1 degree off after one step.
        angle = angle * Mathf.Sign(crossProduct) * 0.9f;
				
		m_BulletSpawnPosition.transform.Rotate(0, 0, angle);

        return true;
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();

		if (m_Active)
		{
			if (m_Fired)
			{
				return;
			}

			float x = Game.Instance.m_PlayerVehicle.transform.position.x - transform.position.x;
			x = x > 0 ? x : -x;

			if (x < 20 && !m_Charging)
			{
				m_Charger.Play();
				m_Charging = true;
			}

			if (x < m_BeeFireDistance && !m_Fired)
			{
				m_Fired = true;
				Fire();
			}

            RotatetoFacePlayer();
        }        
    }

    #endregion Methods
}
