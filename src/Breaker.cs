/*
 * A breakable object built from child rigidbody pieces. Break disables its own collider, reports
 * the death to KillStreak and throws each piece. Reset returns the pieces, kinematic, to their
 * first recorded poses. An "Auto"-tagged touch damages the player vehicle and then breaks the
 * object.
 */
using UnityEngine;

public class Breaker : MonoBehaviour
{
	public bool m_Broken;
	public int m_Damage = 20;

	private Rigidbody2D[] m_Pieces;
	private Vector3[] m_PiecePositions;
	private Quaternion[] m_PieceRotations;

	private void CollectPieces()
	{
		// The poses are recorded only once, before anything is thrown, so a later Reset restores
		// the built layout and not the thrown positions.
		if (m_Pieces != null)
		{
			return;
		}

		// The array is compacted in place to drop this object's own rigidbody. For example, [self,
		// a, b] gives count 2, with a and b at the front.
		Rigidbody2D[] bodies = GetComponentsInChildren<Rigidbody2D>(true);
		int count = 0;
		for (int i = 0; i < bodies.Length; i++)
		{
			if (bodies[i].gameObject != gameObject)
			{
				bodies[count++] = bodies[i];
			}
		}

		m_Pieces = new Rigidbody2D[count];
		m_PiecePositions = new Vector3[count];
		m_PieceRotations = new Quaternion[count];
		for (int i = 0; i < count; i++)
		{
			m_Pieces[i] = bodies[i];
			m_PiecePositions[i] = bodies[i].transform.localPosition;
			m_PieceRotations[i] = bodies[i].transform.localRotation;
		}
	}

	public virtual void Break()
	{
		if (m_Broken)
		{
			return;
		}

		CollectPieces();
		m_Broken = true;

		if (KillStreak.Instance != null)
		{
			KillStreak.Instance.AddDeath(transform.position);
		}

		Collider2D collider = GetComponent<Collider2D>();
		if (collider != null)
		{
			collider.enabled = false;
		}

		for (int i = 0; i < m_Pieces.Length; i++)
		{
			m_Pieces[i].isKinematic = false;
			// The impulse's x is between -5 and 5 and its y between 2 and 8, so every piece flies
			// upward.
			m_Pieces[i].AddForce(new Vector2(Random.Range(-5f, 5f), Random.Range(2f, 8f)), ForceMode2D.Impulse);
		}
	}

	public void Reset()
	{
		CollectPieces();
		m_Broken = false;

		Collider2D collider = GetComponent<Collider2D>();
		if (collider != null)
		{
			collider.enabled = true;
		}

		for (int i = 0; i < m_Pieces.Length; i++)
		{
			m_Pieces[i].isKinematic = true;
			m_Pieces[i].velocity = Vector2.zero;
			m_Pieces[i].angularVelocity = 0f;
			m_Pieces[i].transform.localPosition = m_PiecePositions[i];
			m_Pieces[i].transform.localRotation = m_PieceRotations[i];
		}

		gameObject.SetActive(true);
	}

	public virtual void OnTriggerEnter2D(Collider2D other)
	{
		if (m_Broken || !other.CompareTag("Auto"))
		{
			return;
		}

		ObjectIDCard idCard = GetComponentInParent<ObjectIDCard>();
		// O_TOTAL is passed as the source when no ObjectIDCard is found on this object or its
		// parents.
		Game.Instance.m_PlayerVehicle.TakeDamage(m_Damage, idCard != null ? idCard.m_ObjectID : DynamicLoader.eObjectName.O_TOTAL);
		Break();
	}
}
