using UnityEngine;

public class PositionResetter : MonoBehaviour
{
	public Vector3 m_InitialPosition = new Vector3();
	public Quaternion m_InitialRotation = new Quaternion();

	// Use this for initialization
	void Awake()
	{
	}

	public void Init()
	{
		m_InitialPosition = transform.localPosition;
		m_InitialRotation = transform.localRotation;
	}

	// Use this for initialization
	void Start () 
	{
	
	}

	public void ResetTransform()
	{
		transform.localPosition = m_InitialPosition;
		transform.localRotation = m_InitialRotation;
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
}
