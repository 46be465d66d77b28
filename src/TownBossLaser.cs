/*
 * Once activated, spawns a laser from m_LaserPrefab and moves it back and forth between the spawn
 * and end points, ten seconds each way. The loop checks every three seconds and makes a new laser
 * only when the held instance is null, so at most one is held at a time.
 */
using UnityEngine;
using System.Collections;

public class TownBossLaser : LockReleaseObject
{
	public Transform m_LaserSpawnPosition;
	public Transform m_LaserEndPosition;
	public LockReleaseObject m_LaserPrefab;
	public LockReleaseObject m_LaserInstance;
	public override void Release ()
	{
		base.Release ();
	}
	public override void Activate()
	{
		base.Activate ();
		StartCoroutine (LaserSpawner());
	}
	IEnumerator LaserSpawner()
	{
		while(true)
		{
			if(m_LaserInstance==null)
			{
				m_LaserInstance = Instantiate (m_LaserPrefab);
				m_LaserInstance.Activate();
				m_LaserInstance.transform.parent = transform;
				m_LaserInstance.transform.localPosition = m_LaserSpawnPosition.localPosition;
				iTween.MoveTo(m_LaserInstance.gameObject, iTween.Hash ("position", m_LaserEndPosition.localPosition, 
				                                                      "islocal", true,
				                                                      "time", 10f,
				                                                      "looptype", iTween.LoopType.pingPong,
				                                                      "easetype", iTween.EaseType.linear
				
				                                                      ));

			}
			yield return new WaitForSeconds(3f);
		}
	}
}
