/*
 * Screen whose Show and Hide do nothing. Its buttons play the click sound and switch either to the
 * store screen or back to the level-failed screen.
 */
using UnityEngine;

public class TooHardScreen : Screens
{
	public override void Show (){}
	public override void Hide (){}

	public void StoreClicked()
	{
		SoundManager.Instance.PlayClip (SoundManager.eSounds.SOUND_BUTTON_CLICK);
		ScreenTransitionController.Instance.InScreen (ScreenTransitionController.eScreen.STORE);


	}
	public void ClickedCancel()
	{
		SoundManager.Instance.PlayClip (SoundManager.eSounds.SOUND_BUTTON_CLICK);
		ScreenTransitionController.Instance.InScreen (ScreenTransitionController.eScreen.LEVEL_FAILED);


	}
}
