/*
 * Shows a countdown dial. StartTimer pops the timer in, sets the hand to 90 degrees and turns it
 * one full circle clockwise over the given time. Meanwhile a value tween from 0 to 1 drives
 * ColorChange. When that tween ends, Packup flashes the glow twice and shrinks the timer away. All
 * tweens ignore time scale, so the dial runs even while the game is paused or slowed. Start hides
 * the timer and stores the background alpha that each run restores.
 */
using UnityEngine;
using System.Collections;

public class Timer : MonoBehaviour
{

	public SpriteRenderer m_Background = null;
	public SpriteRenderer m_Hand = null;
	public SpriteRenderer m_Glow = null;
	public Color m_FromColor;
	public Color m_ToColor;
	Vector3 m_TimerTargetScale = new Vector3(1f, 1f, 1f);
	float m_StartAlpha;
	void Start()
	{
		transform.localScale = Vector3.zero;
		m_Glow.enabled = false;
		m_StartAlpha = m_Background.color.a;
	}
	
	public void StartTimer(float time)
	{
		iTween.ScaleTo(gameObject, iTween.Hash(
			                      	"scale", m_TimerTargetScale,
			                      	"time", 0.3f,
			                      	"easetype", iTween.EaseType.easeInExpo,
				"ignoretimescale", true
		                      	));

		m_Background.color = new Color(1, 1, 1, m_StartAlpha);
		m_Hand.transform.localRotation = Quaternion.Euler (0f, 0f, 90f);
		iTween.RotateAdd(m_Hand.gameObject, iTween.Hash("z", -360f, 
		                                     "time", time, 
		                                      "easetype", iTween.EaseType.linear,
			"ignoretimescale", true));
		iTween.ValueTo(gameObject, iTween.Hash("from", 0f, 
		                                       "to", 1f, 
		                                       "time", time,
		                                       "onupdate", "ColorChange",
		                                       "oncomplete", "Packup",
			"ignoretimescale", true));




	}
	void Packup()
	{
		StartCoroutine (Packingup ());


	}
	IEnumerator Packingup()
	{
		m_Glow.enabled = true;
		// The glow blinks on and off twice, 0.05 s each, before the shrink.
		yield return new WaitForSecondsRealtime (0.05f);
		m_Glow.enabled = false;
		yield return new WaitForSecondsRealtime (0.05f);
		m_Glow.enabled = true;
		yield return new WaitForSecondsRealtime (0.05f);
		m_Glow.enabled = false;
		iTween.ScaleTo(gameObject, iTween.Hash(
			"x", 0f,
			"y",0f,
			"z",0f,
			"time", 0.3f,
			"easetype", iTween.EaseType.easeOutExpo,
			"ignoretimescale", true
		));
	}
	void ColorChange(float progress)
	{
		if(progress>0.5f)
		{
			// Colour changes only in the second half of the time. progress 0.5 maps to 0, 0.75 to 0.5
			// and 1 to 1 between m_FromColor and m_ToColor.
			float blend = (1f-((1f-progress)/0.5f));
			m_Background.color = Color.Lerp (m_FromColor, m_ToColor, blend);
				                              }
	}
	// Update is called once per frame
	void Update () {
	
	}
}
