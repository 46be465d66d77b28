/*
 * Pulls nearby enemies and enemy bullets toward a middle point while the spell runs. Each
 * FixedUpdate reads what the two detectors collected, calls Suck on entries that are active and
 * not already being sucked, then clears the detector lists so the next step sees only fresh
 * detections. A coroutine keeps m_Damage false for m_StartDelay seconds and then sets it true.
 * PackUp hides the wave and glow sprites and stops the pulling.
 */
using UnityEngine;
using System.Collections;

public class Magneto : Spells
{
	public float m_StartDelay;
	public SpriteRenderer m_Magnet;

	public Transform m_MiddlePosition;
	
	public SpriteRenderer[] m_MapWaves;
	public SpriteRenderer[] m_MapGlows;

	public EnemyDetector m_EnemyDetector;
	public EnemyBulletsDetector m_EnemyBulletsDetector;

	private bool m_Running;

	public ParticleSystem m_IntroEffect;

	// Use this for initialization
	public override void Start () {
		base.Start ();

		if (m_IntroEffect != null)
		{
			m_IntroEffect.Play();
		}

		StartCoroutine(MagnetoPulling());
		m_Running = true;
	}

	IEnumerator MagnetoPulling ()
	{
		m_Damage = false;
		
		yield return new WaitForSeconds(m_StartDelay);

		m_Damage = true;
		
	}

	Vector3 getCurvePosition (Vector3 startPosition, float time)
	{
		// Gives a quadratic Bezier point from startPosition through m_MiddlePosition to the
		// magnet. For example, time 0.5 gives 0.25 times the start, plus 0.5 times the middle,
		// plus 0.25 times the magnet.
		return (1f - time) * (1f - time) * startPosition + 2f * (1f - time) * time * this.m_MiddlePosition.position + time * time * this.m_Magnet.transform.position;
	}

	public override void PackUp ()
	{
		base.PackUp ();
		
		int mapWaveCount = m_MapWaves.Length;
		for (int i = 0; i < mapWaveCount; i++) {
			m_MapWaves [i].enabled = false;
		}
		int mapGlowCount = m_MapGlows.Length;
		for (int i = 0; i < mapGlowCount; i++) {
			m_MapGlows [i].enabled = false;
		}

		m_Running = false;
	}
	
	void FixedUpdate ()
	{
		if (!m_Running)
		{
			return;
		}

		int count = m_EnemyDetector.m_Objects.Count;
		for (int i = 0; i < count; i ++)
		{
			Enemy enemy = m_EnemyDetector.m_Objects[i].GetComponent<Enemy>();
			if (!enemy)
			{
				continue;
			}
			
			if (enemy.m_Active && !enemy.m_Sucking)
			{
				enemy.Suck(m_MiddlePosition.position, 0.4f);
			}
		}
		m_EnemyDetector.ClearObjects();

		count = m_EnemyBulletsDetector.m_Objects.Count;
		for (int i = 0; i < count; i ++)
		{
			EnemyBullet bullet = m_EnemyBulletsDetector.m_Objects[i];
			if (bullet.m_Destroyed || bullet.m_Sucking)
			{
				continue;
			}
			
			bullet.Suck(m_MiddlePosition.position, 0.4f);
		}
		m_EnemyBulletsDetector.ClearObjects();
	}
}
