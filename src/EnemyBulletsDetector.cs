/*
 * Collects each distinct bullet that enters its trigger until ClearObjects empties the list.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyBulletsDetector : MonoBehaviour
{
	public List<EnemyBullet> m_Objects = new List<EnemyBullet>();

	public void ClearObjects()
	{
		m_Objects.Clear();
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		EnemyBullet bullet = other.GetComponent<EnemyBullet>();
		if (bullet != null && !m_Objects.Contains(bullet))
		{
			m_Objects.Add(bullet);
		}
	}
}
