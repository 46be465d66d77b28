/*
 * A breakable shield that bobs 0.4 down and back. It loses 20 health per player bullet and changes
 * sprite by the share of health left. Once health falls below zero it plays its break effect,
 * hides, stops colliding and is destroyed after 2 s.
 */
using UnityEngine;

public class OceanShield : MonoBehaviour
{
	public SpriteRenderer	m_Image;
	public Sprite[] m_BrokenShields;

	bool	m_Broken = false;

	public ParticleSystem m_BreakEffect;
	public int m_Health = 500;
	int		m_StartHealth = 500;

	private void Start()
	{
		// Start health comes from the inspector value, so sprite stages scale with any configured
		// health.
		m_StartHealth = m_Health;
		m_Image = GetComponent<SpriteRenderer>();
		iTween.MoveBy(gameObject, 
			   iTween.Hash(
				"y",
				-0.4f,
				"looptype",
				iTween.LoopType.pingPong,
				"easetype",
				iTween.EaseType.easeInSine,
				"time",
				0.5f));
	}

	public bool isBroken()
	{
		return m_Broken;
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if(m_Broken) {
			return;
		}

		if(other.CompareTag("PlayerBullet")){
			TakeDamage();
		}
	}

	public void TakeDamage()
	{
		m_Health -= 20;
		UpdateShield();

		// The check is strict: 500 health reaches 0 after 25 hits, so the 26th hit breaks it.
		if(m_Health < 0) {
			Break();
			m_Broken = true;
		}

	}

	void UpdateShield()
	{
		// Needs at least five sprites. For example, 300/500 is 0.6, which is not above 0.6, so
		// index 2 is used.
		float rat = (float)m_Health / m_StartHealth;
		int index = 0;
		if(rat > 0.9f) {
			index = 0;
		}
		else if(rat > 0.6f) {
			index = 1;
		}
		else if(rat > 0.4f) {
			index = 2;
		}
		else if(rat > 0.2f) {
			index = 3;
		}
		else {
			index = 4;
		}

		m_Image.sprite = m_BrokenShields[index];
	}

	void Break()
	{
		m_BreakEffect.Play();
		m_Image.enabled = false;
		GetComponent<Collider2D>().enabled = false;
		Destroy(gameObject, 2f);
	}

	private void Update()
	{
		
	}

	
}
