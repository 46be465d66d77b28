/*
 * Deals 2000 damage to the player vehicle when an object tagged Auto touches this one, whether by
 * trigger or by collision. The damage is credited to the ObjectIDCard on this object, or else to
 * one on a parent.
 */
using UnityEngine;

public class KillOnEnter : MonoBehaviour {

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Auto"))
        {
            ObjectIDCard objectIDCard = GetComponent<ObjectIDCard>();
            // GetComponentInParent checks this object first and then its ancestors.
            if (objectIDCard == null)
            {
			    // if not then get it from my main gameobject
			    objectIDCard = this.GetComponentInParent<ObjectIDCard>();
            }
            Game.Instance.m_PlayerVehicle.TakeDamage(2000, objectIDCard.m_ObjectID);
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Auto"))
        {
            // Uses the same card lookup as the trigger path.
            ObjectIDCard objectIDCard = GetComponent<ObjectIDCard>();
            if (objectIDCard == null)
            {
                // if not then get it from my main gameobject
                objectIDCard = this.GetComponentInParent<ObjectIDCard>();
            }
            Game.Instance.m_PlayerVehicle.TakeDamage(2000, objectIDCard.m_ObjectID);
        }
    }
}
