/*
 * Empty MonoBehaviour whose Start method does nothing at all.
 */
using UnityEngine;

public class GUICamera : MonoBehaviour {

	void Start () {
	
	}
	

}
