/*
 * Passes a fire request to the first Gun found in the scene, but ignores it while paused or after
 * game over.
 */
using UnityEngine;

public class GunConnector : MonoBehaviour
{
	public bool m_FireOk;

	private Gun m_Gun;

	public void Fire()
	{
		if (Game.Instance.m_Paused || Game.Instance.m_GameOver)
		{
			return;
		}

		if (m_Gun == null)
		{
			m_Gun = FindObjectOfType<Gun>();
		}

		if (m_Gun != null)
		{
			m_FireOk = true;
			m_Gun.Fire();
		}
	}
}
