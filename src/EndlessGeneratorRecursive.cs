using UnityEngine;

// A spawner of the endless run. Reached by the auto, it lays the next spawner of its ring m_Distance ahead of itself, arms it
// again and switches it on; reached in turn, that one lays its own next, so the objects keep coming.
public class EndlessGeneratorRecursive : MonoBehaviour
{
	public GameObject m_Next;

	public float m_Distance = 40f;

	public void SetNextActive()
	{
		if (m_Next != null)
		{
			m_Next.transform.position = transform.position + Vector3.right * m_Distance;
			ObjectSpawner spawner = m_Next.GetComponent<ObjectSpawner>();
			if (spawner != null)
			{
				spawner.m_Activated = false;
			}
			m_Next.SetActive(true);
		}
	}
}
