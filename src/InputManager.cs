using UnityEngine;

public class InputManager : MonoBehaviour {

	public delegate void MouseDown();
	public MouseDown OnMouseDown;

	void Start () {

	}

	void Test(){
	}

	void Test2(){}

	// Update is called once per frame
	void Update () {
	}
}
