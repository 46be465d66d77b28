using UnityEngine;

public class KillStreak : MonoBehaviour
{
	public static KillStreak Instance = null;

	public float m_StreakTime = 2f;

	private int m_Count;
	private float m_LastDeathTime;

	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
		}
	}

	public void AddDeath(Vector3 position)
	{
		m_Count = (m_Count > 0 && Time.time - m_LastDeathTime < m_StreakTime) ? m_Count + 1 : 1;
		m_LastDeathTime = Time.time;

		if (m_Count > 1 && Game.Instance != null)
		{
			Game.Instance.SpawnText(m_Count, position);
		}
	}
}
