/*
 * Action spawns a bomb at the spawn point and gives it the boss's ID card. It throws the bomb with
 * an impulse and a random spin of up to 60 degrees per second either way. Then it jerks the
 * machine part up 0.6 units and back down over 0.2 s and plays a sound.
 */
using UnityEngine;

public class BossBombMachine : MonoBehaviour {
	public Transform				m_BombSpawnPosition;
	public BossBomb					m_BossBombPrefab;

	public GameObject				m_MachinePart;

	public Vector2 m_Force;

	public ObjectIDCard				m_BossIDCard;

	public void Action(){
		BossBomb				l_BossBomb = Instantiate(m_BossBombPrefab);
		l_BossBomb.m_ParentIDCard = m_BossIDCard;
		l_BossBomb.transform.position = m_BombSpawnPosition.transform.position;
		l_BossBomb.transform.rotation = m_BombSpawnPosition.transform.rotation;
		l_BossBomb.GetComponent<Rigidbody2D>().AddForce(m_Force, ForceMode2D.Impulse);
		l_BossBomb.GetComponent<Rigidbody2D>().angularVelocity = Random.Range(-60f,60f);

		// Stopping earlier tweens keeps rapid calls from stacking moves on the part.
		iTween.Stop(m_MachinePart);
		iTween.MoveTo(m_MachinePart.gameObject, iTween.Hash("y", 0.6f, "time", 0.1f, "easetype", iTween.EaseType.easeInExpo, "islocal", true));
		iTween.MoveTo(m_MachinePart.gameObject, iTween.Hash("y", 0f, "time", 0.1f, "easetype", iTween.EaseType.easeInExpo, "islocal", true, "delay", 0.1f));
		SoundManager.Instance.PlayClip(SoundManager.eSounds.LEVEL_WING_FLAP);
	}
}
