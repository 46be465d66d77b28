/*
 * Projectile that spins and launches along its up axis when it starts. When it touches an
 * Enemy-layer object that has an Enemy component, it kills that enemy, spawns an explosion
 * matching its own position and rotation, and destroys itself.
 */
using UnityEngine;

public class Stun : MonoBehaviour
{
	public GameObject m_ExplosionEffect;
	public float m_ImpulseForce = 10f;

	// Use this for initialization
	void Start ()
	{
		GetComponent<Rigidbody2D> ().angularVelocity = Random.Range (0f, 1240f);
		GetComponent<Rigidbody2D> ().AddForce (transform.up * m_ImpulseForce, ForceMode2D.Impulse);
	}
	
	public void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.layer == LayerMask.NameToLayer("Enemy"))
		{
			Enemy enemy = other.gameObject.GetComponent<Enemy>();
			if(enemy==null)
			{
					return;
			}
			enemy.Death();
			SpawnExplosion();	
			
			
			Destroy(gameObject);
		}
	}
	public void SpawnExplosion()
	{
		GameObject go = Instantiate(m_ExplosionEffect);
		go.transform.position = transform.position;
		go.transform.rotation = transform.rotation;
	}
}
