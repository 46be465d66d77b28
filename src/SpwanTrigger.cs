/*
 * Holds a prefab reference in m_Prefab and has no behaviour of its own.
 */
using UnityEngine;

public class SpwanTrigger : MonoBehaviour
{
	public GameObject m_Prefab;

	private void OnEnable()
	{
	}
}
