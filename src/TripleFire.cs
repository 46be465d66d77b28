/*
 * Fires both guns together every m_OneBulletTime seconds, starting at once. On sky or ocean levels
 * the second gun is first tilted to -10 degrees.
 */
using UnityEngine;

public class TripleFire : Spells
{

	public AudioClip m_FireSound;
	public Gun m_Gun1, m_Gun2;

	public float m_OneBulletTime;

	// Use this for initialization
	public override void  Start()
	{
		if (Game.Instance) {
			float angle = 0;
			if (Game.Instance.m_Level == LevelSelect.eLevels.LEVEL_SKY ||
			    Game.Instance.m_Level == LevelSelect.eLevels.LEVEL_OCEAN) {
			
				angle = -10;
			}
			m_Gun2.transform.localRotation = Quaternion.Euler (0, 0, angle);
			
		}
		
		base.Start ();

		CancelInvoke ("GunFire");
		InvokeRepeating ("GunFire", 0, m_OneBulletTime);
	}

	public void GunFire ()
	{
		m_Gun1.Fire ();
		m_Gun2.Fire ();
	}
}
