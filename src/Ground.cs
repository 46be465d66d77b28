/*
 * Records each path object's local position in Awake so Reset can move them all back.
 */
using UnityEngine;

public class Ground : MonoBehaviour {

	public GameObject[] m_Paths;

	private Vector3[] m_StartPositions;

	//***************************************************************************
	void Awake()
	{
		m_StartPositions = new Vector3[m_Paths.Length];
		for(int i = 0; i < m_StartPositions.Length; ++i)
		{
			m_StartPositions[i] =m_Paths[i].transform.localPosition;
		}
	}

	//***************************************************************************
	public void Reset()
	{
		// The loop runs over the saved positions, so paths added after Awake are not reset.
		for(int i = 0; i < m_StartPositions.Length; ++i)
		{
			m_Paths[i].transform.localPosition = m_StartPositions[i];
		}
	}
}
