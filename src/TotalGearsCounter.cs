/*
 * Opens the store screen when clicked, if a transition controller exists.
 */
using UnityEngine;

public class TotalGearsCounter : MonoBehaviour
{
	public void Clicked()
	{
		if (ScreenTransitionController.Instance != null)
		{
			ScreenTransitionController.Instance.InScreen(ScreenTransitionController.eScreen.STORE);
		}
	}
}
