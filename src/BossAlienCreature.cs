/*
 * An enemy bullet that fires one bullet of its own. Fire does nothing while that bullet is still
 * live. Otherwise it plays a sound, respawns the bullet at the bomb spawn point and sends it
 * toward the player.
 */
using UnityEngine;

public class BossAlienCreature : EnemyBullet {

	public Transform		m_BombSpawnPosition;

	public EnemyBullet		m_BossAlienCreatureBullet;

	public SoundManager.eSounds m_FireSound;

	void OnDrawGizmos(){
		Gizmos.color = new Color(0.3f, 0.5f, 1.0f);
		Gizmos.DrawSphere(transform.position, 0.3f);
	}

	public virtual void Fire(){
		if(!m_BossAlienCreatureBullet.m_Destroyed)
			return;

		PlaySound(m_FireSound);

		m_BossAlienCreatureBullet.Respawn();
		m_BossAlienCreatureBullet.transform.parent = m_BombSpawnPosition.transform;
		m_BossAlienCreatureBullet.transform.localPosition = Vector3.zero;
		// The player's position is taken at fire time, so the bullet flies to that point rather
		// than following the player.
		iTween.MoveTo(m_BossAlienCreatureBullet.gameObject, iTween.Hash("position", Game.Instance.m_PlayerVehicle.transform.position, "time", 0.5f, "easetype", iTween.EaseType.easeInExpo ));
	}
}
