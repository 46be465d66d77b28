/*
 * Each Hit shows the next damage sprite and stays on the last one. With 3 sprites, hits 1 to 4
 * show sprites 0, 1, 2, 2.
 */
using UnityEngine;

public class DamageStateObject : MonoBehaviour
{
	public Sprite[] m_DamageSprites = new Sprite[0];

	private int m_Hits;

	public void Hit()
	{
		m_Hits++;

		SpriteRenderer image = GetComponent<SpriteRenderer>();
		if (image != null && m_DamageSprites.Length > 0)
		{
			image.sprite = m_DamageSprites[System.Math.Min(m_Hits, m_DamageSprites.Length) - 1];
		}
	}
}
