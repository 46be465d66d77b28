/*
 * Pools m_Count enemy bullets, created and marked destroyed at Start. GetFreeBullet respawns and
 * returns the first destroyed bullet, or null when all are in use.
 */
using UnityEngine;

public class BossBulletsCollector : MonoBehaviour {
	public EnemyBullet			m_BulletPrefab;

	EnemyBullet[] 				m_Bullets;
	public int					m_Count = 5;

	void Start () {
		m_Bullets = new EnemyBullet[m_Count];
		for(int i = 0;i<m_Count;i++){
			m_Bullets[i] = Instantiate(m_BulletPrefab);
			m_Bullets[i].InitBullet();
			m_Bullets[i].Destroy();
		}
	}

	public EnemyBullet GetFreeBullet(){
		for(int i = 0;i<m_Count;i++){
			if(m_Bullets[i].m_Destroyed){
				m_Bullets[i].Respawn();
				return m_Bullets[i];
			}
		}
		print("Returning null");
		return null;
	}
}
