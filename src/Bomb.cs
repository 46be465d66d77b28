/*
 * A bomb that sticks to the first enemy it touches, rides along with it, and after m_BlastTime
 * seconds deals 1000 damage to that enemy and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class Bomb : MonoBehaviour
{

	public float m_BlastTime = 0.0f;
	public Enemy m_AttachedEnemy = null;

	// Use this for initialization
	void Start () 
	{
	
	}

	private bool m_Stuck = false;

	public  void OnTriggerEnter2D(Collider2D other)
	{
		// Once stuck, later trigger contacts are ignored, so the blast timer starts only once.
		if(m_Stuck)
			return;
		if(other.gameObject.layer == LayerMask.NameToLayer("Enemy"))
		{
			Enemy e = other.gameObject.GetComponent<Enemy>();
			if(e == null)
				return;
			m_AttachedEnemy = e;
			m_Stuck = true;

			transform.parent = e.transform;
			GetComponent<Rigidbody2D>().isKinematic = true;
			BlastTimerStart();
		}
	}

	public void BlastTimerStart()
	{
		StartCoroutine(Blaster());
	}
	IEnumerator Blaster()
	{
		yield return new WaitForSeconds(m_BlastTime);
		// The enemy may be destroyed before the timer ends; the bomb still removes itself.
		if(m_AttachedEnemy != null)
		{
			m_AttachedEnemy.TakeDamage(1000);
		}
		Destroy(gameObject);
	}
		
	// Update is called once per frame
	void Update () 
	{
	
	}
}
