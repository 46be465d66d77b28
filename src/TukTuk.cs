/*
 * Polls each frame for a press of the left mouse button.
 */
using UnityEngine;

public class TukTuk : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
		}
	}
}
