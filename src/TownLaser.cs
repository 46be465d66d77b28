/*
 * Shows or hides the laser object: m_Off decides visibility on activation, and each time a
 * collider named exactly "Laser Toggle" leaves the trigger the flag flips and visibility updates.
 */
using UnityEngine;

public class TownLaser : LockReleaseObject
{
	public GameObject m_LaserObject;

	public bool m_Off = true;

	public override void Release()
	{
		base.Release();
	}

	public override void Activate()
	{
		base.Activate();
		SetLaser();
	}

	private void SetLaser()
	{
		m_LaserObject.SetActive(!m_Off);
	}

	private void OnTriggerExit2D(Collider2D other)
	{
		if (other.name.CompareTo("Laser Toggle") == 0)
		{
			m_Off = !m_Off;
			SetLaser();
		}
	}
}
