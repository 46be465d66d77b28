using UnityEngine;

public class SplashDrop : MonoBehaviour
{
	SpriteRenderer m_Image;

	// Use this for initialization
	void Start()
	{
		m_Image = GetComponent<SpriteRenderer>();
		Splash();
	}

	public void Splash()
	{
		// Animate the movement
		iTween.MoveTo(gameObject, iTween.Hash(
			"position", transform.localPosition + transform.up * 0.5f,
			"time", 1.0f,
			"islocal", true,
			"easetype", iTween.EaseType.easeOutExpo));


		// Animate the Fade
		iTween.ValueTo(gameObject, iTween.Hash(
			"from", 1.0f,
			"to", 0.0f,
			"time", 1.0f,
			"onupdate", "Fade"));

	}

	void Fade(float alpha)
	{
		Color color = m_Image.color;
		color.a = alpha;
		m_Image.color = color;
	}

	// Update is called once per frame
	void Update()
	{

	}
}
