using UnityEngine;

public class ClockHand : MonoBehaviour
{
	// Use this for initialization
	void Start () {
		
		iTween.RotateBy(this.gameObject, iTween.Hash("z", -360f, "speed", 5f, "looptype", iTween.LoopType.loop));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
