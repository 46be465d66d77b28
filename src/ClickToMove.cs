using UnityEngine;

public class ClickToMove : MonoBehaviour
{
	public int smooth; // How smooth the movement of our player will be
	
	private Vector3 targetPosition = Vector3.zero; // movement target
	
	public void Main() {

	}

	public void Update() {
		transform.position = Vector3.Lerp(transform.position, targetPosition, Time.deltaTime * smooth);
	}
}
