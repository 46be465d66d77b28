/*
 * Drives the in-game HUD. Each frame it updates the level progress bar and its percentage, and in
 * endless mode it shows the distance taken from the auto's x. It shows, hides and fades the HUD
 * and the pause controls, and fades skip the health border, whose alpha follows health instead.
 * TutorialCheck uses PlayerPrefs flags to decide whether to show a tutorial. LoadLevel goes to the
 * loading scene or to the store, depending on the lives left.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class GUIController : MonoBehaviour
{
	public static GUIController Instance = null;

	public GameObject m_GUI;

	public GameObject m_PauseButton;

	public Image m_MenuBG;

	public Image m_HealthBorder;

	public Text m_LevelText;

	public Text m_MetersCovered;

	public ProgressBar m_LevelProgressBar;

	public Text m_ProgressText;

	private float m_Meters;

	public float metersCovered
	{
		get { return m_Meters; }
	}

	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
		}
	}

	void OnDestroy()
	{
		// Cleared whether or not this instance holds it.
		Instance = null;
	}

	void Update()
	{
		Game game = Game.Instance;
		if (game == null || game.m_GameOver || game.m_PlayerVehicle == null)
		{
			return;
		}

		if (m_LevelProgressBar.gameObject.activeSelf)
		{
			m_LevelProgressBar.UpdateBar(game.GetLevelProgress());
			// The percentage is clamped and truncated, so 0.456 shows 45% and anything over 1
			// shows 100%; the bar gets the raw value.
			m_ProgressText.text = (int)(Mathf.Clamp01(game.GetLevelProgress()) * 100) + "%";
		}

		if (game.m_Endless)
		{
			// Distance is the auto's x with a floor of zero, so a run starting left of the origin
			// shows 0m.
			m_Meters = Mathf.Max(0f, game.m_PlayerVehicle.transform.position.x);
			m_MetersCovered.text = (int)m_Meters + "m";
		}
	}

	public void ShowGUI()
	{
		m_GUI.SetActive(true);
	}

	public void HideGUI()
	{
		m_GUI.SetActive(false);
	}

	public void DisappearGUI()
	{
		FadeGUI(0f);
	}

	public void AppearGUI()
	{
		FadeGUI(1f);
	}

	public void ResumeAppear()
	{
		// Drops any AppearGUI scheduled by Invoke before fading in right away.
		CancelInvoke("AppearGUI");
		AppearGUI();
	}

	private void FadeGUI(float alpha)
	{
		// Includes inactive children, so hidden parts already have the right alpha when shown.
		Image[] images = m_GUI.GetComponentsInChildren<Image>(true);
		for (int i = 0; i < images.Length; i++)
		{
			if (images[i] == m_HealthBorder)
			{
				continue;
			}
			images[i].DOKill();
			images[i].DOFade(alpha, 0.5f);
		}

		Text[] texts = m_GUI.GetComponentsInChildren<Text>(true);
		for (int i = 0; i < texts.Length; i++)
		{
			texts[i].DOKill();
			texts[i].DOFade(alpha, 0.5f);
		}
	}

	public void MenuBGFade(float alpha, float time)
	{
		m_MenuBG.DOKill();
		// SetUpdate(true) runs the fade on unscaled time, so it still plays while the game is
		// paused.
		m_MenuBG.DOFade(alpha, time).SetUpdate(true);
	}

	public void ShowPauseMenu()
	{
		Game game = Game.Instance;
		// Returns early when already paused or over, so repeated presses open only one menu.
		if (game.m_Paused || game.m_GameOver)
		{
			return;
		}

		game.Pause();
		game.StopCountDown();
		HideGUI();
		ScreenTransitionController.Instance.InScreen(ScreenTransitionController.eScreen.PAUSE_MENU);
	}

	public void ShowPauseButton()
	{
		m_PauseButton.SetActive(true);
	}

	public void HidePauseButton()
	{
		m_PauseButton.SetActive(false);
	}

	public void SetLevelText()
	{
		Game game = Game.Instance;
		if (game.m_Level == LevelSelect.eLevels.LEVEL_ENDLESS)
		{
			m_LevelText.text = string.Empty;
		}
		else
		{
			// The shown number is one-based: index 0 reads, for example, TOWN 1.
			m_LevelText.text = game.GetLevelName().ToUpper() + " " + (game.m_CurrentLevelIndex + 1);
		}
	}

	public void UpdateHealthBorder(float health)
	{
		Color color = m_HealthBorder.color;
		// Border opacity rises as health falls: health 0.25 gives alpha 0.75, and values outside
		// 0..1 are clamped.
		color.a = 1f - Mathf.Clamp01(health);
		m_HealthBorder.color = color;
	}

	public void ShowLevelProgressBar()
	{
		m_LevelProgressBar.gameObject.SetActive(true);
	}

	public void HideLevelProgressBar()
	{
		m_LevelProgressBar.gameObject.SetActive(false);
	}

	public void TutorialCheck(Tutorial.eTutorial tutorial)
	{
		Tutorial tut = Game.Instance.m_Tutorial;
		// Nothing is shown while another tutorial runs or while the tutorial object is inactive.
		if (tut == null || !tut.gameObject.activeInHierarchy || tut.m_TutorialRunning)
		{
			return;
		}

		// Each tutorial is shown once; the workshop one only when there is a spell to drag, the spell one only when a spell sits
		// on a button, and that one counts as shown when it is done.
		string key = tutorial == Tutorial.eTutorial.USE_SPELL ? "SPELL_USE_TUTORIAL_SHOWN" : tutorial + "_TUTORIAL_SHOWN";
		// USE_SPELL reads SPELL_USE_TUTORIAL_SHOWN and the others read their enum name plus
		// _TUTORIAL_SHOWN, e.g. DRAG_DROP_SPELL_TUTORIAL_SHOWN. Because && binds before ||, the
		// spell check applies only to the drag tutorial.
		if (PlayerPrefs.GetInt(key, 0) == 1 || tutorial == Tutorial.eTutorial.DRAG_DROP_SPELL && !SpellToDrag())
		{
			return;
		}

		if (tutorial == Tutorial.eTutorial.USE_SPELL)
		{
			if (SpellManager.Instance.GetFirstOccupiedSpellButton() == null)
			{
				return;
			}
		}
		else
		{
			// Saved at once, so the mark holds even if the game quits during the tutorial.
			PlayerPrefs.SetInt(key, 1);
			PlayerPrefs.Save();
		}

		tut.ShowTutorial(tutorial);
	}

	static bool SpellToDrag()
	{
		// One spell that is unlocked or just unlocked is enough.
		for (SpellManager.eSpells spell = 0; spell < SpellManager.eSpells.SPELL_TOTAL; spell++)
		{
			if (PlayerPrefs.GetInt(spell + "_UNLOCKED", 0) == 1 || PlayerPrefs.HasKey(spell + "_JUST_UNLOCKED"))
			{
				return true;
			}
		}
		return false;
	}

	public void LoadLevel()
	{
		// Unlimited charge allows play at zero lives; otherwise the store screen opens.
		if (LivesManager.GetLives() > 0 || LivesManager.isChargeUnlimited())
		{
			Application.LoadLevel("Loading");
		}
		else
		{
			ScreenTransitionController.Instance.InScreen(ScreenTransitionController.eScreen.STORE);
		}
	}
}
