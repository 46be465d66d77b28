using UnityEngine;

// Keeps a fast body from passing through a thin collider between two steps: it is put back where it first met one.
public class DontGoThroughThings : MonoBehaviour
{
	public LayerMask m_LayerMask = -1;

	private Collider2D m_Collider;
	private Vector3 m_LastPosition;

	public void Awake()
	{
		m_Collider = GetComponent<Collider2D>();
		m_LastPosition = transform.position;
	}

	void FixedUpdate()
	{
		Vector3 move = transform.position - m_LastPosition;

		if (m_Collider != null && m_Collider.enabled && move.magnitude > 0.0001f)
		{
			RaycastHit2D hit = Physics2D.Raycast(m_LastPosition, move.normalized, move.magnitude, m_LayerMask & ~(1 << gameObject.layer));
			if (hit.collider != null && hit.distance > 0f && hit.collider.gameObject != gameObject)
			{
				transform.position = new Vector3(hit.point.x, hit.point.y, transform.position.z);
			}
		}

		m_LastPosition = transform.position;
	}
}
