/*
 * Holds inspector settings for blood splatters: a prefab, position and rotation transforms, a y
 * rotation offset and an instance cap.
 */
using UnityEngine;

public class BloodSplatterScript : MonoBehaviour {
	public Transform bloodPrefab;

	private GameObject[] bloodInstances;

	public Transform bloodPosition;
	public Transform bloodRotation;

	public int bloodLocalRotationYOffset = 0;
	public int maxAmountBloodPrefabs = 20;

	public void Main() {
	}

	public void Update() { 

	}
}
