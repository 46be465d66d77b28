/*
 * Counts kills that come within m_StreakTime of each other and shows the count. Each kill past the
 * first also sends a streak name and a star flying in. Each kill restarts a timer, and when it
 * runs out EndStreak fades the counter and sends the texts and stars out.
 */
using System.Collections.Generic;
using UnityEngine;

public class KillStreak : MonoBehaviour
{
	public static KillStreak Instance = null;

	public float m_StreakTime = 2f;

	public KillStreakMuththirai m_Muththirai;

	public KillStreakText m_TextPrefab;

	public KillStreakRedStar m_RedStarPrefab;

	public string[] m_StreakTexts = { "DOUBLE KILL", "TRIPLE KILL", "MULTI KILL" };

	public float m_TargetX;

	public float m_MoveTime = 0.3f;

	public int m_Count;

	private float m_LastDeathTime;

	private List<KillStreakText> m_Texts = new List<KillStreakText>();

	private List<KillStreakRedStar> m_Stars = new List<KillStreakRedStar>();

	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
		}
		// Hidden until the first kill.
		m_Muththirai.FadeOut();
	}

	void OnDestroy()
	{
		if (Instance == this)
		{
			Instance = null;
		}
	}

	// A kill within m_StreakTime of the last one adds to the streak; past the first, its name and a star fly in.
	public void AddDeath(Vector3 position)
	{
		// The count goes back to 1 once the gap reaches m_StreakTime. With 2 s, kills at 0, 1.5
		// and 3 s give 1, 2, 3, and a fourth kill at 5.5 s gives 1.
		m_Count = (m_Count > 0 && Time.time - m_LastDeathTime < m_StreakTime) ? m_Count + 1 : 1;
		m_LastDeathTime = Time.time;

		m_Muththirai.SetText("x" + m_Count);
		m_Muththirai.FadeIn();

		if (m_Count > 1)
		{
			if (Game.Instance != null)
			{
				Game.Instance.SpawnText(m_Count, position);
			}

			KillStreakText text = Instantiate(m_TextPrefab, transform);
			// A count of 2 picks DOUBLE KILL, 3 picks TRIPLE KILL, and 4 or more stays on the last
			// entry.
			text.SetText(m_StreakTexts[System.Math.Min(m_Count - 2, m_StreakTexts.Length - 1)]);
			text.StartMoving(m_TargetX, m_MoveTime, iTween.EaseType.easeOutBack, iTween.EaseType.easeInBack, m_StreakTime);
			m_Texts.Add(text);

			KillStreakRedStar star = Instantiate(m_RedStarPrefab, transform);
			star.StartMoving(m_TargetX, m_MoveTime, iTween.EaseType.easeOutBack, iTween.EaseType.easeInBack, 0.1f, m_StreakTime, 0.5f);
			m_Stars.Add(star);
		}

		// Restarted on each kill, so the streak ends m_StreakTime after the last kill.
		CancelInvoke("EndStreak");
		Invoke("EndStreak", m_StreakTime);
	}

	/// <summary>
	/// m_Count is left as it is; the next AddDeath starts again from 1 because by then the gap is
	/// at least m_StreakTime.
	/// </summary>
	void EndStreak()
	{
		m_Muththirai.FadeOut();
		foreach (KillStreakText text in m_Texts)
		{
			if (text != null) text.MoveOut();
		}
		foreach (KillStreakRedStar star in m_Stars)
		{
			if (star != null) star.MoveOut();
		}
		m_Texts.Clear();
		m_Stars.Clear();
	}
}
