/*
 * Scrolls a row of sprite sets sideways, either at a fixed speed or against the x distance a
 * followed object moved since the last step. When the leftmost set passes m_EndX, it is moved to
 * the end of the row, so the scrolling never ends. Start lays the sets out end to end, then a
 * coroutine takes a step about every 0.01 seconds unless paused. The list order is always the
 * left-to-right order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpriteLooper : MonoBehaviour
{

	public GameObject m_FollowObject;

	float m_StartPositionX;

	public bool m_Pause = false;

	public List<SpriteRenderer> m_SpriteSets = new List<SpriteRenderer>();

	public float m_MoveSpeed = 1f;
	public int m_MoveDirection = -1;
	public float m_EndX = -20.0F;

	public bool m_Loop = true;
	Vector3 m_SpriteSetsLocalPosition = Vector3.zero;
	Vector3 m_FirstSetOffsetPosition = Vector3.zero;

	// Use this for initialization
	void Start()
	{

		PlaceSpriteSets();

		if(m_FollowObject != null)
		{
			m_StartPositionX = m_FollowObject.transform.position.x;
		}

		StartCoroutine(SpriteLoopingCoroutine());

	}

	IEnumerator SpriteLoopingCoroutine()
	{

		while(true)
		{
			
			if(!m_Pause)
			{
				SpriteLooping();
			}
			yield return new WaitForSeconds(0.01f);
		}

	}

	void PlaceSpriteSets()
	{

		float positionX = 0;
		int spriteSetCount = m_SpriteSets.Count;
		for(int i=0; i < spriteSetCount; i++)
		{
			// Each set is placed right after the previous one by its BoxCollider2D width, so every
			// set needs that component; with widths 10 and 8 the sets sit at x 0 and 10.
			m_SpriteSets[i].transform.parent = transform;

			BoxCollider2D collider = m_SpriteSets[i].GetComponent<BoxCollider2D>();

			m_SpriteSetsLocalPosition.x = positionX;
			m_SpriteSets[i].transform.localPosition = m_SpriteSetsLocalPosition;
			positionX += collider.size.x;
		}

	}

	void SpriteLooping()
	{
		var distance = 0.0f;
		if(m_FollowObject != null)
		{
			distance = m_FollowObject.transform.position.x - m_StartPositionX;
			m_StartPositionX = m_FollowObject.transform.position.x;
		}

		int spriteSetCount = m_SpriteSets.Count;
		for(int i=0; i < spriteSetCount;i++)
		{
			SpriteRenderer spriteSet = m_SpriteSets[i];

			if(m_FollowObject == null)
			{
				Vector3 localPosition = spriteSet.transform.localPosition;
				localPosition.x += m_MoveDirection * m_MoveSpeed * Time.deltaTime;
				spriteSet.transform.localPosition = localPosition;
			}
			else
			{
				Vector3 localPosition = spriteSet.transform.localPosition;
				// This step is scaled by fixedDeltaTime times 10 rather than the frame time, and
				// it moves opposite to the followed object.
				localPosition.x += -distance * m_MoveSpeed * Time.fixedDeltaTime * 10;
				spriteSet.transform.localPosition = localPosition;
			}
		}

		if(m_Loop)
		{
			SpriteRenderer firstSpriteSet = m_SpriteSets[0];
			if(firstSpriteSet.transform.localPosition.x < m_EndX)
			{

				SpriteRenderer lastSpriteSet = m_SpriteSets[m_SpriteSets.Count - 1];
				BoxCollider2D collider = lastSpriteSet.GetComponent<BoxCollider2D>();

				m_FirstSetOffsetPosition.x = collider.size.x;
				// The first set jumps to just past the last set, using the last set's collider
				// width, and then goes to the end of the list so index 0 is again the leftmost.
				firstSpriteSet.transform.localPosition = lastSpriteSet.transform.localPosition + m_FirstSetOffsetPosition;

				m_SpriteSets.RemoveAt(0);
				m_SpriteSets.Add(firstSpriteSet);

			}
		}
	}
}
