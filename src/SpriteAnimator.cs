/*
 * Plays frame-by-frame sprite animations on Images. Named sprite lists are chosen by name or index
 * and stepped through by a coroutine at a fixed frame rate. The coroutine can loop, hold the last
 * frame or ping-pong, and pauses on frame 0. Animate switches the current name and restarts the
 * coroutine, and OnEnable restarts it too. Start computes the frame time and plays the first
 * entry.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SpriteAnimator: MonoBehaviour
{
	[System.Serializable]
	public class SpritesInfo
	{
		public Sprite[] m_Sprites;
		public string m_AnimationName = string.Empty;
	}

	IEnumerator AnimateSprites()
	{
		Sprite[] sprites = GetSprites(m_CurrentAnimation);

		m_CurrentSprite = 0;
		m_IncDirection = 1;
		if (sprites != null) 
		{
			// m_MaxFrames is the last valid index; for example, 4 sprites give 3. If the name has
			// no sprites, the old value stays and the coroutine ends.
			m_MaxFrames = sprites.Length - 1;
		}

		// Both fields fall back to the same Image component, so each frame may be assigned to it
		// twice.
		if (m_Image == null) m_Image = GetComponent<Image>();
		if (m_UIIMage == null) m_UIIMage = GetComponent<Image>();

		if (sprites == null) yield break;

		while (true)
		{


			if (m_UIIMage != null) m_UIIMage.sprite = sprites[m_CurrentSprite];

			if (m_Image!=null) m_Image.sprite = sprites[m_CurrentSprite];

			// Frame 0 adds m_StartDelay every time the cycle returns to it.
			if ( m_CurrentSprite == 0 )
			{
					yield return new WaitForSeconds(m_StartDelay);
			}


			yield return new WaitForSeconds(m_FrameDeltaTime);

			m_CurrentSprite += m_IncDirection;
			if (!m_PingPong)
			{
				// Without looping, the index stays on the last frame, and the coroutine keeps
				// reassigning it without ending.
				if (m_CurrentSprite > m_MaxFrames)
				{
					if (m_Loop)
						m_CurrentSprite = 0;
					else
						m_CurrentSprite = m_MaxFrames;


				}

			}
			else
			{

				// && binds tighter than ||, so the top end always reverses but the bottom end
				// reverses only when looping. With 4 frames, index 4 becomes 4 + 2*(-1) = 2,
				// giving 0,1,2,3,2,1,0, and -1 becomes 1.
				if (m_CurrentSprite > m_MaxFrames || m_CurrentSprite < 0 && m_Loop)
				{
					m_IncDirection *= -1;
					m_CurrentSprite = Mathf.Clamp(m_CurrentSprite + 2 * m_IncDirection, 0, m_MaxFrames);
				}
				else if (m_CurrentSprite < 0)
				{
					// Without looping, a ping-pong settles on frame 0 and stays there.
					m_CurrentSprite = 0;
				}
			}


		}
	}

	/// <summary>
	/// String-based StartCoroutine is used so that StopCoroutine by name can stop this coroutine.
	/// </summary>
	public void RestartAnimation()
	{
		StopCoroutine("AnimateSprites");
		if (gameObject.activeInHierarchy)
		{
			StartCoroutine("AnimateSprites");
		}
	}

	public void Animate(int index)
	{
		// Out-of-range indices are clamped; for example, -1 plays entry 0.
		index = Mathf.Clamp(index, 0, m_SpritesInfo.Length - 1);

		// Returning on the same name keeps a running animation from jumping back to frame 0.
		if (m_SpritesInfo[index].m_AnimationName == m_CurrentAnimation) return;
		Stop();
		m_CurrentAnimation = m_SpritesInfo[index].m_AnimationName;
		StopCoroutine("AnimateSprites");
		if (gameObject.activeInHierarchy)
		{
			StartCoroutine("AnimateSprites");
		}
	}

	public void Animate(string animationName)
	{
		if (m_CurrentAnimation == animationName) return;

		Stop();
		m_CurrentAnimation = animationName;
		StopCoroutine("AnimateSprites");
		if (gameObject.activeInHierarchy)
		{
			StartCoroutine("AnimateSprites");
		}
	}

	/// <summary>
	/// Clearing the name lets a later Animate with the same name start again; StopAnimation keeps
	/// the name, so OnEnable or RestartAnimation can replay it.
	/// </summary>
	public void Stop()
	{
		StopAllCoroutines();
		m_CurrentAnimation = string.Empty;
	}

	public void StopAnimation()
	{
		StopAllCoroutines();
	}

	public void SetMaxFrames(int maxFrames)
	{
		m_MaxFrames = maxFrames;
	}

	void OnEnable()
	{
		StopCoroutine("AnimateSprites");
		if (gameObject.activeInHierarchy)
		{
			StartCoroutine("AnimateSprites");
		}
	}

	public void CalculateFramerate()
	{
		// For example, 15 frames per second gives about 0.067 seconds per frame.
		m_FrameDeltaTime = 1.0f / m_FrameRate;
	}

	// Use this for initialization
	void Start()
	{
		CalculateFramerate();
		if (m_SpritesInfo.Length > 0)
		{
			Animate(0);
		}

	}

	// Update is called once per frame
	void Update()
	{

	}

	private Sprite[] GetSprites(string animationName)
	{
		int size = m_SpritesInfo.Length;
		for (int i = 0; i < size; i++)
		{
			SpritesInfo info = m_SpritesInfo[i];
			if (info.m_AnimationName == animationName)
			{
				return info.m_Sprites;
			}
		}
		return null;
	}

	public bool m_PingPong;
	public SpritesInfo[] m_SpritesInfo;
	public float m_FrameDeltaTime;
	public int m_CurrentSprite;
	public int m_FrameRate = 15;
	public Image m_Image;
	public Image m_UIIMage;
	public float m_StartDelay;

	private int m_MaxFrames;
	private int m_IncDirection = 1;
	private string m_CurrentAnimation = string.Empty;

	public bool m_Loop = true;
}
