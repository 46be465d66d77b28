/*
 * Spawns a boss once when an object tagged Auto enters its trigger. The boss is activated, the
 * game is notified, and the boss is placed under the dynamic loader at the spawn point; then
 * spawning stops. Respawn clears the flag and hides the boss so it can be spawned again.
 */
using UnityEngine;

public class BossActivator : MonoBehaviour {
	public Boss				m_Boss;
	public Transform		m_SpawnPosition;

	public bool				m_Spawned;

	public void Respawn(){
		print("Respawn");
		m_Spawned = false;
		m_Boss.Deactivate();
		m_Boss.gameObject.SetActive(false);
	}

	public void ActivateBoss(){
		// Outside endless mode, only level index 7 has a boss.
		if(Game.Instance!=null && !Game.Instance.m_Endless && Game.Instance.m_CurrentLevelIndex!=7){
			return;
		}

		if(m_Spawned)
			return;
		
		m_Spawned = true;
		if(m_Boss!=null){
			m_Boss.gameObject.SetActive(true);
			m_Boss.Activate();


			Game.Instance.BossActivate();

			m_Boss.transform.parent = DynamicLoader.Instance.gameObject.transform;
			m_Boss.transform.position = m_SpawnPosition.position;
			m_Boss.transform.rotation = Quaternion.identity;
		}

		// Spawning stops even when no boss is assigned.
		DynamicLoader.Instance.NoSpawn();
	}

	void OnTriggerEnter2D(Collider2D other){
		if(other.gameObject.CompareTag("Auto"))
			ActivateBoss();
	}
}
