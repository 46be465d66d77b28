/*
 * Destroys its game object m_LifeTime seconds after it starts.
 */
using UnityEngine;

public class TimerDestroy : MonoBehaviour {
	public float m_LifeTime = 5f;
	// Use this for initialization
	void Start () {
		Invoke("Destroy", m_LifeTime);
	}
	void Destroy()
	{
		Destroy (gameObject);
	}
	
}
