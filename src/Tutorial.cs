/*
 * Runs one in-game tutorial at a time. ShowTutorial records which tutorial is active, freezes
 * play, hides the pause button and fades in that tutorial's hint graphics. The EasyTouch callbacks
 * and the PointerDown/PointerUp pair then watch for the expected input, and HideTutorial restores
 * the UI and fades the hints out. m_CurrentTutorial routes every input event and is NONE outside a
 * tutorial, so the handlers then do nothing. m_AutoReleased stops a tutorial that has already been
 * released from being released again.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour {


	public GameObject m_Level0Tutorials, m_Level1Tutorials, m_Level2Tutorials, m_UseSpellTutorials, m_UseSpellHand;
	public GameObject m_RingRedGlow;

	public bool m_TutorialRunning = false;

	public Image m_CenterLine, m_TopArrow, m_BottomArrow, m_Hand, m_Ring;
	public RectTransform m_CanvasRect;

	public enum eTutorial
	{
		NONE,
		LIVES,
		FIRE_DOWN,
		FIRE_UP,
		SWIPE_UP_DOWN,
		DRAG_DROP_SPELL,
		USE_SPELL,
	}
	/// <summary>
	/// Starts as FIRE_DOWN rather than NONE, so touch events use the hold check before ShowTutorial
	/// is first called; that check still needs a press registered through PointerDown.
	/// </summary>
	public eTutorial m_CurrentTutorial = eTutorial.FIRE_DOWN;

	bool m_AutoReleased = false;
	/// <summary>
	/// Total swipe length gathered since the SWIPE_UP_DOWN tutorial began; ShowTutorial resets it
	/// to zero.
	/// </summary>
	float m_SwipeDistance = 0;

	/// <summary>
	/// Time.time of the current press, or -1 when nothing is held; every hold check requires it to
	/// be above zero.
	/// </summary>
	public float m_PointerDownTime = -1;

	public Text m_TutorialText;
	public Image m_LivesTutorialText;
	public Image m_HoldPointerText;
	public Image m_DragAndDropText;

	public Text m_StartLives;

	Vector2 m_RingRectAnchoredPosition = Vector2.zero;

	void OnEnable()
	{
		EasyTouch.On_TouchDown += HandleOn_TouchDown;
		EasyTouch.On_Swipe += HandleOn_Swipe;
	}

	void HandleOn_Swipe (Gesture gesture)
	{
		switch(m_CurrentTutorial)
		{
		case eTutorial.SWIPE_UP_DOWN:
			{
				// The distance adds up across swipes: three swipes of 150 give 450, which passes
				// 400 on the third. HideTutorial then sets NONE, so later swipes are ignored.
				m_SwipeDistance += gesture.swipeVector.magnitude;
				if(m_SwipeDistance > 400)
				{
					Game.Instance.Run();
					m_AutoReleased = true;
					HideTutorial();
				}
			}
			break;
		}
	}

	public void HideLivesTutorial()
	{
		if(!m_AutoReleased)
		{
			// BringInLives sets the press time to 1, so this passes without a real press once
			// Time.time exceeds 2.
			if(m_PointerDownTime > 0)
			{
				if((Time.time-m_PointerDownTime) > 1)
				{
					HideTutorial();
				}
			}
		}
	}


	void HandleOn_TouchDown (Gesture gesture)
	{
		switch(m_CurrentTutorial)
		{
		case eTutorial.LIVES:
			{
			}
			break;
		case eTutorial.FIRE_DOWN:
			{
				// EasyTouch raises touch-down repeatedly while a finger stays down, so this flag
				// keeps Run and HideTutorial to one call per tutorial.
				if(!m_AutoReleased)
				{
					if(m_PointerDownTime > 0)
					{
						// The press must have been held longer than 0.5 s here; FIRE_UP below
						// needs more than 1 s.
						if((Time.time-m_PointerDownTime) > 0.5f)
						{
							HideTutorial();
							Game.Instance.Run();
							m_AutoReleased = true;
						}
					}
				}
			}
			break;
		case eTutorial.FIRE_UP:
			{
				if(!m_AutoReleased)
				{
					if(m_PointerDownTime > 0)
					{
						if((Time.time-m_PointerDownTime) > 1)
						{
							HideTutorial();
							Game.Instance.Run();
							m_AutoReleased = true;
						}
					}
				}
			}
			break;
		}
	}


	void OnDisable()
	{
		EasyTouch.On_TouchDown -= HandleOn_TouchDown;
		EasyTouch.On_Swipe -= HandleOn_Swipe;
	}

	public void PointerDown()
	{
		m_RingRedGlow.gameObject.SetActive(true);
		// Starts the hold timer that the fire and lives checks compare against Time.time.
		m_PointerDownTime = Time.time;
	}

	public void PointerUp()
	{
		m_RingRedGlow.gameObject.SetActive(false);
		m_PointerDownTime = -1;
	}

	// Use this for initialization
	void Start () {

				
	}

	public void BringInLives()
	{

		m_Level0Tutorials.gameObject.SetActive(true);
		// Stops fades still running so the alpha reset below is not overwritten by an earlier
		// tween.
		m_StartLives.DOKill();
		m_LivesTutorialText.DOKill();
		Color _color = Color.white;
		_color.a = 0;
		m_StartLives.text = LivesManager.GetLives().ToString();
		m_StartLives.color = _color;
		
		// Each element fades in over 0.5 s after a 0.2 s delay.
		m_StartLives.DOFade(1, 0.5f).SetDelay(0.2f);

		m_LivesTutorialText.color = _color;
		m_LivesTutorialText.DOFade(1, 0.5f).SetDelay(0.2f);


		m_PointerDownTime = 1;		
	}


	public void BringInFireDown()
	{
		m_Level1Tutorials.gameObject.SetActive(true);

		Color _color = Color.white;
		_color.a = 0;

		// The Fire, Swipe and Fire Up tutorials share these graphics, so any fade still running
		// from a previous showing is killed first.
		m_TopArrow.DOKill();
		m_BottomArrow.DOKill();
		m_CenterLine.DOKill();
		m_Hand.DOKill();
		m_Ring.DOKill();
		m_HoldPointerText.DOKill();

		m_TopArrow.color = _color;
		m_TopArrow.DOFade(1f, 1).SetEase(Ease.InOutQuad);
		m_BottomArrow.color = _color;
		m_BottomArrow.DOFade(1f, 1).SetEase(Ease.InOutQuad);
		m_CenterLine.color = _color;
		m_CenterLine.DOFade(1f, 1).SetEase(Ease.InOutQuad);
		m_Hand.color = _color;
		m_Hand.DOFade(1, 1).SetEase(Ease.InOutQuad);
		m_Ring.color = _color;
		m_Ring.DOFade(1, 1).SetEase(Ease.InOutQuad);
		m_HoldPointerText.color = _color;
		m_HoldPointerText.DOFade(1, 1).SetEase(Ease.InOutQuad);

	}

	public void BringOutFireDown()
	{

		m_TopArrow.DOKill();
		m_BottomArrow.DOKill();
		m_CenterLine.DOKill();
		m_Hand.DOKill();
		m_Ring.DOKill();
		m_HoldPointerText.DOKill();

		m_HoldPointerText.DOFade(0, 1).SetEase(Ease.InOutQuad);

		m_TopArrow.DOFade(0f, 1).SetEase(Ease.InOutQuad);
		m_BottomArrow.DOFade(0f, 1).SetEase(Ease.InOutQuad);
		m_CenterLine.DOFade(0f, 1).SetEase(Ease.InOutQuad);
		m_Hand.DOFade(0, 1).SetEase(Ease.InOutQuad);
		// The ring fades over 2 s, longer than the others, so the Level 1 container is turned off
		// only after every fade has finished.
		m_Ring.DOFade(0f, 2).SetEase(Ease.InOutQuad).OnComplete(Level1TutorialsOff);

	}
	
	public void Level0TutorialsOff()
	{
		m_Level0Tutorials.gameObject.SetActive(false);
	}
	
	
	public void Level1TutorialsOff()
	{
		m_Level1Tutorials.gameObject.SetActive(false);
	}

	public void Level1TutorialsOn()
	{
		m_Level1Tutorials.gameObject.SetActive(true);
	}

	public void Level2TutorialsOff()
	{
		m_Level2Tutorials.gameObject.SetActive(false);
	}

	public void Level2TutorialsOn()
	{
		m_Level2Tutorials.gameObject.SetActive(true);
	}

	public void ShowTutorial(eTutorial tutorial)
	{
		print("Tutorial Shown " + tutorial);

		// These managers may not exist in every scene, so each is used only when its instance is
		// present.
		if (AspectRatioFixer.Instance != null) {
			AspectRatioFixer.Instance.Pause();
		}
		if (GUIController.Instance != null) {
			GUIController.Instance.HidePauseButton();
		}

		m_TutorialText.gameObject.SetActive(true);
		m_TutorialRunning = true;

		m_CurrentTutorial = tutorial;

		// Clears any press made before this tutorial, so an earlier hold cannot release it.
		m_PointerDownTime = -1;

		Game.Instance.StopAllMotion();
		Game.Instance.StopCountDown();


		switch(m_CurrentTutorial)
		{
		case eTutorial.LIVES:
			{
				Game.Instance.StopCountDown();

				Game.Instance.Stop();

				m_TutorialText.text = string.Empty;
				BringInLives();
				m_AutoReleased = false;
			}
			break;
		case eTutorial.FIRE_DOWN:
			{
				Game.Instance.StopCountDown();

				Game.Instance.Stop();

				m_AutoReleased = false;

				m_RingRectAnchoredPosition.x = -530;
				m_RingRectAnchoredPosition.y = -120;
				m_Ring.rectTransform.anchoredPosition = m_RingRectAnchoredPosition;

				BringInFireDown();
			}
			break;
		// Unlike FIRE_DOWN, this case does not call Game.Stop; motion and the countdown were
		// already stopped above.
		case eTutorial.FIRE_UP:
			{
				m_AutoReleased = false;

				// Turns the glow off and clears the press, so the player has to press again and
				// hold for over 1 s.
				PointerUp();
				BringInFireDown();

				m_RingRectAnchoredPosition.x = -530;
				m_RingRectAnchoredPosition.y = -50;
				m_Ring.rectTransform.anchoredPosition = m_RingRectAnchoredPosition;

			}
			break;
		case eTutorial.SWIPE_UP_DOWN:
			{
				m_SwipeDistance = 0;
				m_AutoReleased = false;

				// Kills any earlier position loop before the ring is placed at its start point.
				m_Ring.rectTransform.DOKill();
				m_RingRectAnchoredPosition.x = -530;
				m_RingRectAnchoredPosition.y = -200;
				m_Ring.rectTransform.anchoredPosition = m_RingRectAnchoredPosition;

				m_RingRectAnchoredPosition.y = (200);
				// The ring moves between y -200 and 200 over 2 s and reverses endlessly (loops -1,
				// Yoyo) until its tweens are killed.
				m_Ring.rectTransform.DOAnchorPos(m_RingRectAnchoredPosition, 2).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);

				BringInFireDown();



			}
			break;

		case eTutorial.DRAG_DROP_SPELL:
			{
				m_AutoReleased = false;
				BringInWorkshopTutorial();
			}
			break;

		case eTutorial.USE_SPELL:
			{
				Game.Instance.StopCountDown();
				Game.Instance.Stop();

				m_AutoReleased = false;
				BringInUseSpellTutorial();
			}
			break;

		}
	}

	public void ResumeMovement(float delay)
	{
		// Cancels any pending calls first, so repeated calls leave only one scheduled
		// ResumeAllMotion and one scheduled Run.
		Game.Instance.CancelInvoke("ResumeAllMotion");
		Game.Instance.Invoke("ResumeAllMotion", delay);
		Game.Instance.CancelInvoke("Run");
		Game.Instance.Invoke("Run", delay);
	}

	public void HideTutorial()
	{
		if (SmoothFollow2DInGame.Instance != null) {
			SmoothFollow2DInGame.Instance.Resume ();
		}

		m_TutorialText.gameObject.SetActive(false);

		if (GUIController.Instance != null) {
			GUIController.Instance.ResumeAppear ();
			GUIController.Instance.ShowPauseButton ();
		}

		if (AspectRatioFixer.Instance != null) {
			AspectRatioFixer.Instance.Resume();
		}

		m_TutorialRunning = false;
		switch(m_CurrentTutorial)
		{
		// Only the lives tutorial resumes the countdown and motion here; the fire, swipe and spell
		// paths call Game.Run where they release.
		case eTutorial.LIVES:
			{
				BringOutLives();
				Game.Instance.ResumeCountDown();
				ResumeMovement(0);
			}
			break;
		case eTutorial.FIRE_DOWN:
			{
				BringOutFireDown();

			}
			break;
		case eTutorial.FIRE_UP:
			{
				BringOutFireDown();
			}
			break;
		case eTutorial.SWIPE_UP_DOWN:
			{	
				m_Ring.rectTransform.DOKill();
				BringOutFireDown();
			}
			break;

		case eTutorial.DRAG_DROP_SPELL:
			{
				if(CraftingLab.Instance != null)
				{
					CraftingLab.Instance.EnableScroll();
				}

				BringOutWorkshopTutorial();
			}
			break;

		case eTutorial.USE_SPELL:
			{
				BringOutUseSpellTutorial();
			}
			break;

		}

		// Set last, because the switch above needs the old value; NONE then makes the input
		// handlers ignore further events.
		m_CurrentTutorial = eTutorial.NONE;

	}

	private void BringInWorkshopTutorial()
	{
		m_Level2Tutorials.gameObject.SetActive(true);

		m_DragAndDropText.DOKill();
		m_DragAndDropText.color = new Color(1,1,1, 0);
		m_DragAndDropText.DOFade(1, 1).SetEase(Ease.InOutQuad);

		if(CraftingLab.Instance != null)
		{
			CraftingLab.Instance.DisableScroll();
		}
	}

	private void BringOutWorkshopTutorial()
	{
		// Marks the tutorial as released so the hold checks cannot release it a second time.
		m_AutoReleased = true;
		
		m_DragAndDropText.DOKill();
		m_DragAndDropText.DOFade(0, 1).SetEase(Ease.InOutQuad).OnComplete(Level2TutorialsOff);
	}

	private void BringInUseSpellTutorial()
	{
		m_UseSpellTutorials.gameObject.SetActive(true);

		RectTransform _handUITransform = m_UseSpellHand.GetComponent<RectTransform>();
		if(_handUITransform != null && SpellManager.Instance != null)
		{
			SpellButton _spellButton = SpellManager.Instance.GetFirstOccupiedSpellButton();

			RectTransform _spellButtonTransform = _spellButton.GetComponent<RectTransform>();
			if(_spellButtonTransform != null)
			{
				// Parents the hand to the first occupied spell button and zeroes its anchored
				// position, so it points at that button.
				_handUITransform.parent = _spellButtonTransform;
				_handUITransform.anchoredPosition = Vector2.zero;
			}
		}
	}

	private void BringOutUseSpellTutorial()
	{
		Game.Instance.Run();
		m_AutoReleased = true;
		
		RectTransform _handUITransform = m_UseSpellHand.GetComponent<RectTransform>();
		if(_handUITransform != null && SpellManager.Instance != null)
		{
			// Puts the hand back under the tutorial container, ready for the next time this
			// tutorial is shown.
			_handUITransform.parent = m_UseSpellTutorials.transform;
			_handUITransform.anchoredPosition = Vector2.zero;
		}

		m_UseSpellTutorials.gameObject.SetActive(false);
		
		// Records that this tutorial has been shown and saves it right away, so the flag survives
		// a quit.
		PlayerPrefs.SetInt("SPELL_USE_TUTORIAL_SHOWN", 1);
		PlayerPrefs.Save();
	}
	
	private void BringOutLives()
	{
		// The lives container is turned off only when this 1 s fade completes.
		m_LivesTutorialText.DOFade(0, 1).OnComplete(Level0TutorialsOff);
		
		m_AutoReleased = true;
		
	}
}
