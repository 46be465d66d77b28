/*
 * Moves the object along its right axis at m_MoveSpeed, flipped when its x scale is negative, and
 * returns it to its start position once local x comes within 1 unit of m_DestinationX.
 */
using UnityEngine;

public class PlaneFlight : MonoBehaviour
{
	public float m_MoveSpeed = 1.0f;
	private Vector3 m_StartPosition = Vector3.zero;
	public float m_DestinationX = -5.0f;
	private float m_Dir = 1.0f;

	// Use this for initialization
	void Start () 
	{
		m_StartPosition = transform.localPosition;
		m_Dir = Mathf.Sign(transform.localScale.x);
	}
	
	// Update is called once per frame
	void Update () 
	{
		Vector3 p = transform.localPosition;
		p += transform.right * m_MoveSpeed * m_Dir * Time.deltaTime;
		transform.localPosition = p;
		if(Mathf.Abs(transform.localPosition.x - m_DestinationX) < 1.0f)
			transform.localPosition = m_StartPosition;
	}
}
