/*
 * Moves the object in steps. Every m_MoveInterval seconds it adds m_MoveAmount to its local
 * position. After m_NumMoves steps, the next tick snaps it back to its starting position.
 */
using UnityEngine;
using System.Collections;

public class JunkMover : MonoBehaviour {

    int m_MoveCount;
    Vector3 m_StartPosition = Vector3.zero;

    public Vector3 m_MoveAmount = new Vector3(1, 0, 0);
    public int m_NumMoves = 3;
    public float m_MoveInterval = 1.0f;

	void Start () {
        m_StartPosition = transform.localPosition;
        StartCoroutine(Mover());
	}

    IEnumerator Mover()
    {
        while (true)
        {
            yield return new WaitForSeconds(m_MoveInterval);

            m_MoveCount++;
            // With m_NumMoves 3, ticks 1 to 3 move the object and tick 4 resets it, so one cycle
            // takes four intervals.
            if (m_MoveCount > m_NumMoves)
            {
                m_MoveCount = 0;
                transform.localPosition = m_StartPosition;
            }
            else
            {
                transform.localPosition = transform.localPosition + m_MoveAmount;
            }
        }
    }

	void Update () {
	
	}
}
