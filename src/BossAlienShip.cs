/*
 * Keeps a ship ten units above its start until BringIn slides it back. Fire works only once the
 * creature has been destroyed. It puts the creature back on the ship and drops it six units over
 * 0.5 s, calling FireBullet on arrival. After a 0.9 s delay it raises the creature again, leaving
 * a 0.4 s pause at the bottom.
 */
using UnityEngine;

public class BossAlienShip : MonoBehaviour {

	public BossAlienCreature		m_BossAlienCreature;

	Vector3 						m_StartPosition;
	public bool						m_In = false;

	// Use this for initialization
	void Start () {
		m_StartPosition = transform.localPosition;

		Vector3 l_Pos = m_StartPosition;
		l_Pos.y += 10;
		transform.localPosition = l_Pos;
	}

	public void BringIn(){
		iTween.MoveTo(gameObject, iTween.Hash("position", m_StartPosition, "time", 1f, "islocal", true));
		m_In = true;
	}

	public void Reset(){
		Vector3 l_Pos = m_StartPosition;
		l_Pos.y += 10;
		transform.localPosition = l_Pos;

		ResetCreature();
	}

	public void ResetCreature(){
		m_BossAlienCreature.Respawn();
		// Parenting to the ship makes the local moves in Fire relative to the ship.
		m_BossAlienCreature.transform.parent = transform;
		m_BossAlienCreature.transform.localPosition = Vector3.zero;
	}

	public void Fire(){
		if(!m_BossAlienCreature.m_Destroyed)
			return;

		ResetCreature();
		m_BossAlienCreature.transform.localPosition = Vector3.zero;
		iTween.MoveBy(m_BossAlienCreature.gameObject, iTween.Hash("y", -6f, "time", 0.5f, "easetype", iTween.EaseType.easeOutQuad, "islocal", true, "oncomplete", "FireBullet", "oncompletetarget", gameObject ));
		iTween.MoveBy(m_BossAlienCreature.gameObject, iTween.Hash("y", 6f, "time", 0.5f, "easetype", iTween.EaseType.easeInQuad, "islocal", true, "delay", 0.9f ));
	}

	public void FireBullet(){
		m_BossAlienCreature.Fire();
	}
}
