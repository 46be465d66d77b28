/*
 * Fades the sibling SpriteRenderer's alpha back and forth between the start and end values
 * forever, using an iTween value tween that calls AlphaChange on each update.
 */
using UnityEngine;

public class ImageAlphaAnimation : MonoBehaviour
{
	SpriteRenderer m_Image;

	public float m_FadeTime = 2.0F;
	public float m_StartAlpha = 0.6F;
	public float m_EndAlpha = 1.0F;

	// Use this for initialization
	void Start()
	{
		m_Image = GetComponent<SpriteRenderer>();

		iTween.ValueTo(gameObject, iTween.Hash("from", m_StartAlpha, "to", m_EndAlpha, "time", m_FadeTime, "easetype",
			iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong, "onupdate", "AlphaChange", "onupdatetarget", gameObject));
	}

	public void AlphaChange(float alpha)
	{
		// Color is a struct, so it is copied, only its alpha is changed, and it is assigned back.
		Color color = m_Image.color;
		color.a = alpha;
		m_Image.color = color;
	}

	// Update is called once per frame
	void Update()
	{

	}
}
