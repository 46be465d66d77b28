using UnityEngine;

public class EndlessGeneratorRecursive : MonoBehaviour
{
	public GameObject m_Next;

	public void SetNextActive()
	{
		if (m_Next != null)
		{
			m_Next.SetActive(true);
		}
	}
}
