/*
 * A turret that, once AttackEnemy gives it a target, turns toward it each physics step and fires a
 * bomb when its facing is within 0.1 degrees of the target direction, then becomes free again.
 */
using UnityEngine;

public class BomberGun : MonoBehaviour
{
	public Bomb m_BombPrefab;
	private Enemy m_AttackTarget = null;

	public bool m_Free = true;
	public float m_RotationSpeed = 1.0f;

	// Use this for initialization
	void Start ()
	{
	}

	public void AttackEnemy(Enemy enemy)
	{
		m_Free = false;
		m_AttackTarget = enemy;
	}

	public float GetDistance(Transform enemy)
	{
		return Vector3.Distance (transform.position, enemy.position );
	}

	private void Fire(Vector3 direction)
	{
		Bomb b = Instantiate(m_BombPrefab);
		b.transform.position = transform.position;

		b.GetComponent<Rigidbody2D>().AddForce(direction * 2000.0f);
	}

	void FixedUpdate ()
	{
		if(!m_Free && m_AttackTarget != null)
		{
			Vector3 dir = m_AttackTarget.transform.position - transform.position;
			dir = dir.normalized;

			// Gives a signed angle mapped to 0–360 to match eulerAngles.z, e.g. a target straight
			// below gives 90, cross z of -1 makes it -90, then 270.
			float z = Vector2.Angle(Vector3.right, dir);
			float sign = Vector3.Cross(Vector3.right, dir).z;
			z = sign > 0.0f ? z : -z;

			float localz = transform.rotation.eulerAngles.z;
			if (z < 0.0f)
				z = 360.0f + z;

			if( Mathf.Abs(localz - z) < 0.1f)
			{
				Fire(dir);
				m_Free = true;
				m_AttackTarget = null;
			}

			transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.Euler(0, 0, z),m_RotationSpeed);

		}
	}

}
