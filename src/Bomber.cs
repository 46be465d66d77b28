/*
 * A spell that loops an animation: each cycle shrinks the balloon, spawns a wave at
 * m_WaveStartPosition that slides 25 units along local x, then regrows the balloon. A cycle takes
 * 0.1 + 0.3 + 2.0 = 2.4 seconds, repeating until PackUp stops it.
 */
using UnityEngine;
using System.Collections;

public class Bomber : Spells
{
	public Transform m_WaveStartPosition;
	public GameObject m_WavePrefab;
	public GameObject m_Baloon;
	public AudioClip m_WaveAudio;

	IEnumerator Waver () 
	{
		while(true)
		{
			yield return new WaitForSeconds(0.1f);
			iTween.ScaleTo(m_Baloon.gameObject, iTween.Hash("x", 0.3f, "y",0.3f,"z",0.3f,
				"easetype", iTween.EaseType.easeInSine,
				"time", 0.7f));

			yield return new WaitForSeconds(0.3f);
			GameObject wave = Instantiate(m_WavePrefab);
			wave.transform.parent = transform;
			iTween.MoveBy(wave.gameObject, iTween.Hash ("x", 25.0f, "time",1.0f,"easetype", iTween.EaseType.linear,"islocal", true));
			wave.transform.position = m_WaveStartPosition.position;
			iTween.ScaleTo(m_Baloon.gameObject, iTween.Hash("x",0.6f,"y",0.6f,"z",0.6f,
				"easetype", iTween.EaseType.linear,
				"time", 1.5f));

			yield return new WaitForSeconds(2.0f);
		}
	}

	public override void Start()
	{
		base.Start();
		// Stopping first keeps a repeated Start from running two loops at once.
		StopCoroutine("Waver");
		StartCoroutine("Waver");
	}
		
	public override void PackUp()
	{
		StopCoroutine("Waver");
		base.PackUp();
	}
}
