/*
 * Pauses the player vehicle the first time an Auto-tagged collider enters, and offers
 * StartMovement to resume it.
 */
using UnityEngine;

public class StopMovementTrigger : MonoBehaviour 
{

	public bool m_Activated;
	public void StartMovement()
	{
		Game.Instance.m_PlayerVehicle.StartMovement();
	}

	void OnTriggerEnter2D(Collider2D collider)
	{
		if(collider.gameObject.CompareTag("Auto") && !m_Activated)
		{
			m_Activated = true;
			Game.Instance.m_PlayerVehicle.PauseMovement();
		}
	}
}
