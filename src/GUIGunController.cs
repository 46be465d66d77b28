/*
 * Turns vertical mouse drags on this object's collider into a Z rotation of m_Controller, clamped
 * between 0 and m_MaxAngle. When the mouse is released, the rotation eases back toward zero.
 */
using UnityEngine;

public class GUIGunController : MonoBehaviour {

	public Transform m_Controller;
	public float m_MaxAngle = 45;

	private float m_Angle;

	private bool m_Controlling;

	private Vector2 m_MouseDownPosition = Vector2.zero; 

	//***************************************************************************
	public float Angle
	{
		get{ return m_Angle;}
	}

	//***************************************************************************
	void Start () {
	
	}

	//***************************************************************************
	void OnMouseUp() {
		m_Controlling = false;
	}

	//***************************************************************************
	void OnMouseUpAsButton() {
		m_Controlling = false;
	}


	//***************************************************************************
	void OnMouseDown() {
		m_Controlling = true;
		m_MouseDownPosition = Input.mousePosition;
	}

	//***************************************************************************
	void Update () {
		if(m_Controlling)
		{
			// Each frame adds 0.8 times the vertical drag since the previous frame. For example,
			// moving 10 pixels up adds 8 degrees.
			m_Angle += (Input.mousePosition.y - m_MouseDownPosition.y) * 0.8f;
			m_MouseDownPosition = Input.mousePosition;
		}
		else
		{
			// While released, the angle falls at 150 degrees per second until the clamp holds it
			// at 0.
			m_Angle -= Time.deltaTime * 150;
		}
		
		m_Angle = Mathf.Clamp(m_Angle, 0, m_MaxAngle);
		m_Controller.transform.rotation = Quaternion.Euler(0, 0, m_Angle);
	}
}
