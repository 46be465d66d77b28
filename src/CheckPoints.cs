/*
 * Marker component with a main flag and a movement speed; its trigger handler does nothing.
 */
using UnityEngine;

public class CheckPoints : MonoBehaviour
{
	public bool		m_Main;
	public float	m_MovementSpeed		=	10f;
	
	void OnTriggerEnter2D(Collider2D other)
	{
	}
}
