/*
 * Wheel enemy that drops its spikes once per activation, when the player comes within 13 units
 * horizontally. Activate re-enables the collider, puts each spike back under the bar holder,
 * resets it through its Resetter and respawns it. Fire shows the spike effects and tweens each
 * spike 10 units down. Release disables the collider and reparents the spikes.
 */
using UnityEngine;
using DG.Tweening;

public class CityTransformWheel : LockReleaseObject
{
	private	bool	m_Fired;
	public EnemyBullet[]	m_Spikes;
	public GameObject[]		m_SpikeEffects;
	public GameObject		m_BarHolder;

	public override void Activate()
	{
		base.Activate();

		GetComponent<Collider2D>().enabled	=	true;
		m_Fired								=	false;
		int	len	=	m_Spikes.Length;
		for (int i=0; i<len; i++)
		{
			m_Spikes[i].transform.DOKill();
			m_Spikes[i].transform.parent		=	m_BarHolder.transform;
			Resetter	resetter	=	m_Spikes[i].GetComponent<Resetter>();
			resetter.Resete();
			m_Spikes[i].Respawn();
		}
		// Exactly three effects are addressed, so m_SpikeEffects needs at least three entries.
		m_SpikeEffects[0].SetActive(false);
		m_SpikeEffects[1].SetActive(false);
		m_SpikeEffects[2].SetActive(false);
	}

	public override void Reset()
	{
		iTween.Stop(gameObject);
		int	len	=	m_Spikes.Length;
		for (int i=0; i<len; i++)
		{
			m_Spikes[i].transform.DOKill();
		}
		base.Reset();
	}

	public override void Release()
	{
		GetComponent<Collider2D>().enabled	=	false;
		iTween.Stop(gameObject);
		base.Release();
		int	len	=	m_Spikes.Length;
		for (int i=0; i<len; i++)
		{
			m_Spikes[i].transform.DOKill();
			m_Spikes[i].transform.parent		=	m_BarHolder.transform;
		}
	}

    public override void OnDestroy()
    {
		base.OnDestroy();
	}

	void Fire()
	{
		m_SpikeEffects[0].SetActive(true);
		m_SpikeEffects[1].SetActive(true);
		m_SpikeEffects[2].SetActive(true);
		float	time	=	0.8f;
		int	len	=	m_Spikes.Length;
		for (int i=0; i<len; i++)
		{
			m_Spikes[i].transform.DOKill();
			m_Spikes[i].transform.DOMoveY(m_Spikes[i].transform.position.y - 10, time).SetEase(Ease.Linear);
			// Durations run 0.8, 0.9, 1.0 s and so on. Every spike falls the same 10 units, so
			// later spikes fall more slowly.
			time	+=	0.1f;
		}
	}

	void FixedUpdate()
	{
		if (m_Active)
		{
			if (m_Fired)
			{
				return;
			}

			float	diff	=	Game.Instance.m_PlayerVehicle.transform.position.x - transform.position.x;
			diff	=	diff > 0 ? diff : -diff;
			if (diff < 13)
			{
				Fire();
				m_Fired		=	true;
			}
		}
	}
}
