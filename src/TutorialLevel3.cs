/*
 * Teaches hitting falling bombs. After the message shows for 3 s and fades, it spawns one bomb per
 * second until ten are hit, then completes 1 s later. Update counts hits from the tracked list and
 * keeps the counter text current.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TutorialLevel3 : TutorialLevel
{
	public HitBlastObject m_BombPrefab;

	public TextMesh m_HitCountText;

	public Transform m_BombSpawnPosition;

	private int m_HitCounter;
	private List<HitBlastObject> m_Bombs = new List<HitBlastObject>();

	// Use this for initialization
	private void Start()
	{
		if (m_MessageBox != null)
		{
			m_MessageBox.Hide();
		}

		m_HitCountText.gameObject.SetActive(false);
	}

	public override void Activate()
	{
		base.Activate();

		StartCoroutine(Action());
	}

	private IEnumerator Action()
	{
		m_HitCountText.gameObject.SetActive(true);

		if (m_MessageBox != null)
		{
			m_MessageBox.FadeIn(1f);
		}

		yield return new WaitForSeconds(3f);

		m_MessageBox.FadeOut(1f);

		yield return new WaitForSeconds(2f);

		while (m_HitCounter < 10)
		{
			SpawnBombs();
			yield return new WaitForSeconds(1f);
		}

		yield return new WaitForSeconds(1f);

		Complete();
	}

	private void SpawnBombs()
	{
		HitBlastObject bomb = Instantiate(m_BombPrefab);

		bomb.transform.position = m_BombSpawnPosition.position;
		bomb.GetComponent<Rigidbody2D>().isKinematic = false;

		bomb.GetComponent<Rigidbody2D>().AddTorque(Random.Range(-100, 100f));

		// Each bomb is destroyed after 10 s if it is not hit; Update then sees it as null and
		// drops it.
		Destroy(bomb.gameObject, 10f);
		m_Bombs.Add(bomb);
	}

	private void Update()
	{
		if (m_Activated == true)
		{
			m_HitCountText.text = m_HitCounter + "/10";
		}

		for (int i = 0; i < m_Bombs.Count; i++)
		{
			HitBlastObject bomb = m_Bombs[i];
			if (bomb == null)
			{
				m_Bombs.RemoveAt(i);
				i = 0;
				continue;
			}
			// A hit bomb is removed as soon as it is counted, so it adds to the counter only once.
			if (bomb.m_Hit == true)
			{
				m_Bombs.RemoveAt(i);
				m_HitCounter += 1;
				i = 0;
				continue;
			}
		}
	}
}
