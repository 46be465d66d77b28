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
		Vector3 position = Vector3.zero;
		
		position = (1f - time) * (1f - time) * startPosition + 2f * (1f - time) * time * this.m_MiddlePosition.position + time * time * this.m_Magnet.transform.position;
		return (position);	
	}

	public override void PackUp ()
	{
		base.PackUp ();
		
		int mapWave = m_MapWaves.Length;
		for (int i = 0; i < mapWave; i++) {
			m_MapWaves [i].enabled = false;
		}
		int mapGlow = m_MapGlows.Length;
		for (int i = 0; i < mapGlow; i++) {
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

		int enemies = m_EnemyDetector.m_Objects.Count;
		for (int i = 0; i < enemies; i ++)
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

		enemies = m_EnemyBulletsDetector.m_Objects.Count;
		for (int i = 0; i < enemies; i ++)
		{
			EnemyBullet enemy = m_EnemyBulletsDetector.m_Objects[i];
			if (enemy.m_Destroyed || enemy.m_Sucking)
			{
				continue;
			}
			
			enemy.Suck(m_MiddlePosition.position, 0.4f);
		}
		m_EnemyBulletsDetector.ClearObjects();
	}
}
