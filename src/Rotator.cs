/*
 * Spins its GameObject by one degree about each local axis at the end of every frame, in an
 * endless coroutine begun in Start.
 */
using UnityEngine;
using System.Collections;

public class Rotator : MonoBehaviour {

	private Transform _thisTrans;
	public Transform thisTrans {
		get {
			if(_thisTrans==null) {
				_thisTrans = gameObject.transform;
			}
			return _thisTrans;
		}
	}

	private void Start()
	{
		StartCoroutine(Rotate());
	}
	
	private IEnumerator Rotate()
	{
		while(true) {
			yield return new WaitForEndOfFrame();
			thisTrans.Rotate(Vector3.one);
		}
	}
}
