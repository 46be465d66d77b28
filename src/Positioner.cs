/*
 * Keeps an object at a fixed fraction of the screen. With m_PrintPosition set, Start records the
 * current screen fraction into m_xPosition and m_yPosition; otherwise it moves the object to those
 * fractions, keeping its z. The main camera is used when none is set.
 */
using UnityEngine;

public class Positioner : MonoBehaviour
{
	public float m_xPosition;
	public float m_yPosition;
	public bool m_PrintPosition;

	public Camera m_GUICamera;
	private Vector2 m_Position = new Vector2();

	// Use this for initialization
	void Start ()
	{
		if(m_GUICamera == null)
			m_GUICamera = Camera.main;
		Vector2 v = GetPosition();

		if(m_PrintPosition)
		{
			m_xPosition = v.x;
			m_yPosition = v.y;
		}
		else
		{
			SetPosition();
		}
	}
	
	Vector2 GetPosition()
	{
		Vector3 worldPosition = transform.position;
		Vector3 screenPos = m_GUICamera.WorldToScreenPoint(worldPosition);
		m_Position.x = screenPos.x / m_GUICamera.pixelWidth;
		m_Position.y = screenPos.y / m_GUICamera.pixelHeight;

		return m_Position;
	}

	void SetPosition()
	{
		Vector3 screenPos = Vector3.zero;
		// For example, 0.5 and 0.5 on a 1920 by 1080 camera give pixel 960, 540.
		screenPos.x = m_xPosition * m_GUICamera.pixelWidth;
		screenPos.y = m_yPosition * m_GUICamera.pixelHeight;
		screenPos.z = transform.position.z;

		Vector3 worldPosition = m_GUICamera.ScreenToWorldPoint(screenPos);
		worldPosition.z = transform.position.z;
		transform.position = worldPosition;
	}

	// Update is called once per frame
	void Update () 
	{
	
	}
}
