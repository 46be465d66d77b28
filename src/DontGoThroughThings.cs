using UnityEngine;

public class DontGoThroughThings : MonoBehaviour
{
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
			RaycastHit2D hit = Physics2D.Raycast(m_LastPosition, move.normalized, move.magnitude, ~(1 << gameObject.layer));
			if (hit.collider != null && hit.collider.gameObject != gameObject)
			{
				transform.position = new Vector3(hit.point.x, hit.point.y, transform.position.z);
			}
		}

		m_LastPosition = transform.position;
	}
}
