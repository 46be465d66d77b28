// The tutorial of the first Town levels: its hints over the HUD, the full-screen panels that take the finger while a hint is up,
// and the triggers along the road that ask for each step.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Step = Tutorial.eTutorial;

public static partial class Scenes
{
	static void BuildTutorial(string world, Transform canvas)
	{
		if (world != "Town") return;
		Tutorial tutorial = Build.Add<Tutorial>("Tutorial", canvas);
		Transform t = tutorial.transform;
		tutorial.m_CanvasRect = canvas.GetComponent<RectTransform>();
		tutorial.m_TutorialText = Label("Tutorial Text", t, "TUTORIAL");
		tutorial.m_TutorialText.gameObject.SetActive(false);

		Transform lives = Hints(tutorial.m_Level0Tutorials = Build.Object("Lives Tutorial", t), tutorial, null, "HideLivesTutorial");
		tutorial.m_StartLives = Label("Start Lives", lives);
		tutorial.m_LivesTutorialText = Hint("Lives Text", lives, "Your Lives");

		Transform fire = Hints(tutorial.m_Level1Tutorials = Build.Object("Fire Tutorial", t), tutorial, "PointerDown", "PointerUp");
		tutorial.m_CenterLine = Hint("Center Line", fire, "Line");
		tutorial.m_TopArrow = Hint("Top Arrow", fire, "Arrow Up");
		tutorial.m_BottomArrow = Hint("Bottom Arrow", fire, "Arrow Down");
		tutorial.m_Hand = Hint("Hand", fire, "Hand");
		tutorial.m_Ring = Hint("Ring", fire, "Ring");
		tutorial.m_RingRedGlow = Hint("Ring Glow", tutorial.m_Ring.transform, "Red Glow").gameObject;
		tutorial.m_RingRedGlow.SetActive(false);
		tutorial.m_HoldPointerText = Hint("Hold Pointer Text", fire, "Hold To Fire");

		Transform workshop = Hints(tutorial.m_Level2Tutorials = Build.Object("Workshop Tutorial", t), tutorial, null, null);
		tutorial.m_DragAndDropText = Hint("Drag And Drop Text", workshop, "Drag A Spell Into A Slot");
		workshop.gameObject.AddComponent<SpellExplanationAutomater>().m_ArrowBase = Hint("Arrow", workshop, "Arrow Down").gameObject;

		Transform spell = Hints(tutorial.m_UseSpellTutorials = Build.Object("Use Spell Tutorial", t), tutorial, null, null);
		tutorial.m_UseSpellHand = Hint("Hand", spell, "Tap The Spell").rectTransform.gameObject;
		foreach (SpellButton button in canvas.GetComponentsInChildren<SpellButton>(true)) button.gameObject.AddComponent<RectTransform>();

		StepAt(Step.FIRE_DOWN, 0, 30f);
		StepAt(Step.FIRE_UP, 0, 55f);
		StepAt(Step.SWIPE_UP_DOWN, 0, 95f);
		StepAt(Step.LIVES, 0, 140f);
		StepAt(Step.DRAG_DROP_SPELL, 1, 0f);
		StepAt(Step.USE_SPELL, 1, 25f);
	}

	// A container of hints, shown by the tutorial; while shown, a full-screen panel in it passes each press and release to the tutorial.
	static Transform Hints(GameObject hints, Tutorial tutorial, string down, string up)
	{
		hints.AddComponent<RectTransform>();
		hints.SetActive(false);
		if (down == null && up == null) return hints.transform;
		TouchPanel panel = Build.Add<TouchPanel>("Touch Panel", hints.transform);
		if (down != null) panel.m_PointerDown.AddPersistentListener(tutorial, down);
		if (up != null) panel.m_PointerUp.AddPersistentListener(tutorial, up);
		return hints.transform;
	}

	static Image Hint(string name, Transform parent, string art)
	{
		Image image = Build.Add<Image>(name, parent);
		image.sprite = Resources.Load<Sprite>(art);
		return image;
	}

	static void StepAt(Step step, int levelIndex, float x)
	{
		TutorialCheckTrigger trigger = Build.Add<TutorialCheckTrigger>(step + " Tutorial Trigger");
		trigger.transform.position = new Vector3(x, 0f, 0f);
		trigger.m_Tutorial = step;
		trigger.m_Level = LevelSelect.eLevels.LEVEL_TOWN;
		trigger.m_LevelIndex = levelIndex;
		Box(trigger.gameObject, 1f, 100f, true);
	}
}

// A full-screen raycast target with pointer-down and pointer-up events: every touch lands on it while it is shown.
public class TouchPanel : MonoBehaviour
{
	public UnityEvent m_PointerDown = new UnityEvent(), m_PointerUp = new UnityEvent();

	void Update()
	{
		if (Input.touchCount == 0) return;
		TouchPhase phase = Input.GetTouch(0).phase;
		if (phase == TouchPhase.Began) m_PointerDown.Invoke();
		else if (phase == TouchPhase.Ended || phase == TouchPhase.Canceled) m_PointerUp.Invoke();
	}
}
