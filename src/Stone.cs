/*
 * Handles one stone in a Stones group. The first trigger or collision contact with an object
 * tagged Auto damages the player vehicle once and makes the stone dynamic. It then pushes the
 * stone away from the vehicle and destroys it after 5 seconds. The hit is also reported to the
 * parent, which releases every stone up to this one's id.
 */
using UnityEngine;

public class Stone : MonoBehaviour {

	public bool m_LastStone = false;
	public Stones m_StonesParent;
	public int m_Id;
	public bool m_DoneDamage;

	public int m_Damage = 50;
	// Use this for initialization
	void Start () 
	{
	
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(m_DoneDamage)
		{
			return;
		}
		// An EndAction trigger destroys the whole group after 2 seconds, and the code still goes
		// on to the Auto check.
		if(other.CompareTag("EndAction"))
		{
			Destroy(m_StonesParent.gameObject,2f);
		}
		if(other.CompareTag("Auto"))
        {
			m_DoneDamage = true;
			GetComponent<Rigidbody2D>().isKinematic = false;
			m_StonesParent.StoneHit(m_Id);

			ObjectIDCard objectIdCard = GetComponent<ObjectIDCard>();

			// The ID card may sit on a parent object, and the damage call needs its m_ObjectID.
			if(objectIdCard == null)
			{
				objectIdCard = GetComponentInParent<ObjectIDCard>();
			}

			Game.Instance.m_PlayerVehicle.TakeDamage(m_Damage,objectIdCard.m_ObjectID);

			Vector3 normal = (other.transform.position  - Game.Instance.m_PlayerVehicle.transform.position).normalized;

			GetComponent<Rigidbody2D>().AddForce(normal  * 200);

			Destroy(gameObject,5f);
			
		}

	}

	void OnCollisionEnter2D(Collision2D coll)
	{
		if(m_DoneDamage)
		{
			return;
		}
		if(coll.collider.CompareTag("Auto"))
		{
			m_DoneDamage = true;
			GetComponent<Rigidbody2D>().isKinematic = false;
			m_StonesParent.StoneHit(m_Id);

			ObjectIDCard objectIdCard = GetComponent<ObjectIDCard>();

			if(objectIdCard == null)
			{
				objectIdCard = GetComponentInParent<ObjectIDCard>();
			}

			Game.Instance.m_PlayerVehicle.TakeDamage(m_Damage,objectIdCard.m_ObjectID);

			Vector3 normal = (coll.collider.transform.position  - Game.Instance.m_PlayerVehicle.transform.position).normalized;

			GetComponent<Rigidbody2D>().AddForce(normal  * 200);

			Destroy(gameObject,5f);
		}
	}

	public void Hit()
	{
		m_StonesParent.StoneHit(m_Id);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
