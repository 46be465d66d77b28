/*
 * Each frame, turns the object so its local up axis points at the main camera.
 */
using UnityEngine;

public class BillboardScript : MonoBehaviour
{
	public  void Main() {
		
	}

	public  void Update () {
		transform.LookAt(Camera.main.transform.position);
		transform.Rotate(Vector3.left*(-90));
	}
}
