/*
 * On release it stops any iTween on both halves and eases them to their local rest heights over
 * m_CaveOpenTime, opening the cave. Activate is overridden empty, so the base activation never
 * runs.
 */
using UnityEngine;

public class OceanCave : LockReleaseObject
{
	public GameObject	m_CaveTop;
	public GameObject	m_CaveDown;

	public float m_CaveTopRestPosition = 4f;
	public float m_CaveDownRestPosition = -4f;

	public float m_CaveOpenTime = 1f;
	

	public override void Release()
	{
		base.Release();

		// Stopping first keeps a second release from fighting a tween that is still running.
		iTween.Stop(m_CaveTop);
		iTween.Stop(m_CaveDown);

		iTween.MoveTo(m_CaveTop.gameObject, iTween.Hash(
			"y", m_CaveTopRestPosition,
			"time", m_CaveOpenTime,
			"easetype", iTween.EaseType.easeOutExpo,
			"islocal", true));

		iTween.MoveTo(m_CaveDown.gameObject, iTween.Hash(
			"y", m_CaveDownRestPosition,
			"time", m_CaveOpenTime,
			"easetype", iTween.EaseType.easeOutExpo,
			"islocal", true));
	}

	public override void Activate()
	{		
		
	}

	private void Start()
	{

	}
}
