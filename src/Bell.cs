using UnityEngine;

public class Bell : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Random.seed = System.Environment.TickCount;

		iTween.RotateTo(gameObject, iTween.Hash("z",-5f, "looptype", iTween.LoopType.pingPong, "easetype", iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
