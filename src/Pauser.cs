using UnityEngine;

public class Pauser : MonoBehaviour
{
	public float m_PauseTimer = 1.0f;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
