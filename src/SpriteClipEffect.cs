/*
 * Shows the sprite while a timed load runs, passing elapsed time divided by total time to the
 * material's _Length float each frame, then hides the sprite once the time runs out.
 */
using UnityEngine;

public class SpriteClipEffect : MonoBehaviour 
{
	bool m_Loading = false;

	public SpriteRenderer m_Image;
	float m_Timer;
	float m_TimeLoad;

	// Use this for initialization
	void Start () 
	{
		m_Image.enabled = false;
	}

	public void SetProgess(float progress)
	{
		m_Image.material.SetFloat("_Length",progress);
	}

	public bool isLoading()
	{
		return m_Loading;
	}

	public void Load(float time)
	{
		m_Image.enabled = true;
		m_Loading = true;
		m_Timer = 0.0f;
		m_TimeLoad = time;
	}

	// Update is called once per frame
	void Update () 
	{
		if(m_Loading)
		{
			m_Timer += Time.deltaTime;
			// On the last frame the progress can pass 1, for example 2.02 seconds out of 2 gives
			// 1.01, so it is set back to exactly 1 below.
			SetProgess(m_Timer/m_TimeLoad);

			if(m_Timer > m_TimeLoad)
			{
				SetProgess(1.0f);
				m_Image.enabled = false;
				m_Loading = false;
			}
		}
	}
}
