using UnityEngine;

public class LoadLevel : MonoBehaviour {
	public LoadingScreen m_LoadingScreen;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
