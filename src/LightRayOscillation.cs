using UnityEngine;

public class LightRayOscillation : MonoBehaviour {

	public int m_StartDirection = 1;
	// Use this for initialization
	void Start () {
		iTween.MoveBy(gameObject, iTween.Hash("x", m_StartDirection * 1.0f, "time", 6.0f, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear));
	}

	// Update is called once per frame
	void Update () {
	
	}
}
