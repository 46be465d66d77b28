/*
 * While enabled, deals m_Damage to the player vehicle on each "Auto"-tagged trigger entry. The
 * source is the parent ID card's object, or O_TOTAL if there is none.
 */
using UnityEngine;

public class Damager : MonoBehaviour
{
	public int m_Damage = 20;

	void OnTriggerEnter2D(Collider2D other)
	{
		if (!enabled || !other.CompareTag("Auto"))
		{
			return;
		}

		ObjectIDCard idCard = GetComponentInParent<ObjectIDCard>();
		Game.Instance.m_PlayerVehicle.TakeDamage(m_Damage, idCard != null ? idCard.m_ObjectID : DynamicLoader.eObjectName.O_TOTAL);
	}
}
