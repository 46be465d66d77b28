/*
 * Opens the level select instead of the main menu once, when a PlayerPrefs flag is set, and can
 * fade in a black layer.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MainMenuController : MonoBehaviour
{
	public delegate void KaakaMuttai();

	public static event KaakaMuttai OnKaakaMuttai;

	public Image m_BlackLayer;

	public void Init()
	{
		bool showLevelSelect = PlayerPrefs.GetInt("ShowLevelSelect", 0) == 1;
		// The flag is removed at once, so the level select appears only on the first Init after
		// the flag is set.
		PlayerPrefs.DeleteKey("ShowLevelSelect");
		PlayerPrefs.Save();

		ScreenTransitionController.Instance.InScreen(showLevelSelect ? ScreenTransitionController.eScreen.LEVEL_SELECT : ScreenTransitionController.eScreen.MAIN_MENU);
	}

	public void FadeToBlack()
	{
		m_BlackLayer.gameObject.SetActive(true);
		m_BlackLayer.DOKill();
		m_BlackLayer.DOFade(1f, 1f);
	}
}
