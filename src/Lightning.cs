/*
 * Shows random lightning strikes on a sprite in an endless coroutine started from Start, playing a
 * thunder sound and pulsing the first background Flicker layer alongside each strike.
 */
using UnityEngine;
using System.Collections;

public class Lightning : MonoBehaviour {
	private SpriteRenderer m_Image;
	public Flicker[] m_BGLayer;
	public Sprite[] m_Sprites;
	public float m_MinDelay = 10;
	public float m_MaxDelay = 20;
	// Use this for initialization
	void Start () {
		m_Image = GetComponent<SpriteRenderer>();
		m_Image.enabled = false;

		StartCoroutine(Lightningie());
	}

	IEnumerator Lightningie()
	{
		while (true) {
			// Float Random.Range includes both ends, so with the defaults a strike comes every 10
			// to 20 seconds.
			float randomDelay = Random.Range (m_MinDelay, m_MaxDelay);
			yield return new WaitForSeconds (randomDelay);
			// The int overload excludes the upper bound, so the index is always inside m_Sprites.
			int randomLightning = Random.Range (0, m_Sprites.Length);
			m_Image.sprite = m_Sprites [randomLightning];

			Vector3 position = transform.localPosition;
			position.x = Random.Range (-1.5f, 1.5f);
			transform.localPosition = position;

			SoundManager.Instance.PlayClip (SoundManager.eSounds.LEVEL_THUNDER_CLAP);
			// The strike shows for 0.05s, hides for 0.05s, shows again for 0.1s, then hides, which
			// is 0.2 seconds per strike in total.
			m_Image.enabled = true;
			m_BGLayer [0].StartFlicker (1, 0.05f);

			yield return new WaitForSeconds (0.05f);
			m_Image.enabled = false;
			m_BGLayer [0].StartFlicker (0.5f, 0.05f);

			yield return new WaitForSeconds (0.05f);
			m_Image.enabled = true;
			m_BGLayer [0].StartFlicker (1f, 0.1f);

			yield return new WaitForSeconds (0.1f);
			m_Image.enabled = false;
			m_BGLayer [0].StartFlicker (0.5f, 0.1f);
		}
	}
	// Update is called once per frame
	void Update () {
	}

}
