/*
 * Drives the level-select map. Level and index are kept in PlayerPrefs: LevelLoad, LevelIndex, and
 * per-level keys such as "LEVEL_OCEAN_2_UNLOCKED" and "LEVEL_OCEAN_2_COMPLETED". Show reads these,
 * marks the current LevelBase active and either snaps to the current level button or, when it is
 * reached from a running game, animates the level indicator along the path of intermediate points
 * to that button. While the indicator moves, swipes are ignored. Halfway through the move it may
 * pause to pop up a newly unlocked spell until ResumeMovement is called. When the move finishes,
 * rings are placed on the button and the GUI controller is asked to load the level. Swipes and
 * FixedUpdate scroll the map horizontally toward a clamped target.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class LevelSelect : Screens
{
    static public LevelSelect Instance = null;
    /// <summary>
    /// The order of these values matters. LEVEL_STORY is 0, and the playable levels TOWN to SKY (1
    /// to 5) map to m_LevelSelectInfos slots by subtracting one.
    /// </summary>
    public enum eLevels
    {
        LEVEL_STORY,
        LEVEL_TOWN,
        LEVEL_OCEAN,
        LEVEL_FOREST,
        LEVEL_CITY,
        LEVEL_SKY,
        LEVEL_ENDLESS
    }

    public LevelBase[] m_LevelSelectInfos;
    public GameObject m_LevelIndicator;
    public GameObject m_LevelRingsPrefab;
    private GameObject m_LevelRings;
    public GameObject m_Path;
    public GameObject m_LevelBase;
    private bool m_LevelIndicatorMoving;
    public int m_CurrentLevelIndex;
    /// <summary>
    /// The map scroll position and its target. y is always kept at -50. FixedUpdate moves the
    /// current position toward the target.
    /// </summary>
    private Vector3 m_TargetPosition = new Vector3(0.0f, -50.0f, 0.0f);
    private Vector3 m_CurrentPosition = new Vector3(0.0f, -50.0f, 0.0f);
    public float m_ScrollSpeed = 2.0f;
    public float m_MoveSpeed = 10.0f;
    public eLevels m_CurrentLevel = eLevels.LEVEL_TOWN;
    public Image[] m_ChildImages;
    public bool m_SwipeDisabled;
    public SpellUnlocked m_SpellUnlocked;
    public Sequence m_Sequence;
    public LanguageChanger m_TaptoContinueText;
    public LivesWidget m_LivesWidget;
    public SpellManager.eSpells m_UnlockedSpell = SpellManager.eSpells.SPELL_TOTAL;
    bool m_ShownUnlock;
    public GameObject[] m_OffingItems;
    /// <summary>
    /// Lets an endless run start with zero lives. It is reset to false only in Awake.
    /// </summary>
    bool clickedEndless = false;
    public static bool m_UnlockAllLevels;
    public Toggle m_DebugUnlockAllLevelsToggle;
    public void Awake()
    {
        // The first instance wins; later ones leave Instance untouched. OnDestroy clears it again.
        if (Instance == null)
        {
            Instance = this;
        }
        clickedEndless = false;
    }
    public override void InitScreen()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    void On_SwipeEnd(Gesture gesture)
    {
    }


    /// <summary>
    /// Event handlers are attached only while the object is enabled, so a hidden level select
    /// ignores touches, swipes and transitions.
    /// </summary>
    private void OnEnable()
    {
        EasyTouch.On_TouchUp += On_TouchUp;
        EasyTouch.On_Swipe += On_Swipe;
        EasyTouch.On_SwipeEnd += On_SwipeEnd;
        MainMenuController.OnKaakaMuttai += HandleOnKaakaMuttai;
        ScreenTransitionController.OnTransition += SceneChanged;
    }

    private void OnDisable()
    {
        EasyTouch.On_TouchUp -= On_TouchUp;
        EasyTouch.On_Swipe -= On_Swipe;
        EasyTouch.On_SwipeEnd -= On_SwipeEnd;
        MainMenuController.OnKaakaMuttai -= HandleOnKaakaMuttai;
        ScreenTransitionController.OnTransition -= SceneChanged;
    }
    void HandleOnKaakaMuttai()
    {
        ResetLevels();
    }

    private void OnDestroy()
    {
        EasyTouch.On_TouchUp -= On_TouchUp;
        EasyTouch.On_Swipe -= On_Swipe;
        EasyTouch.On_SwipeEnd -= On_SwipeEnd;
        Instance = null;
    }
    public void Debug_UnlockAllLevels()
    {
        m_UnlockAllLevels = m_DebugUnlockAllLevelsToggle.isOn;
        Show();
    }

    public void WorkshopClicked()
    {
        if (m_LevelRings != null)
        {
            m_LevelRings.gameObject.SetActive(false);
        }
        SoundManager.Instance.PlayClip(SoundManager.eSounds.SOUND_BUTTON_CLICK);
        ScreenTransitionController.Instance.InScreen(ScreenTransitionController.eScreen.WORK_SHOP);
    }
    public override void Show()
    {

        base.Show();
        m_LivesWidget.Show();
        // LevelLoad holds the level last started. A stored 0 (LEVEL_STORY, also the default when
        // the key is missing) falls back to LEVEL_TOWN.
        m_CurrentLevel = (eLevels)PlayerPrefs.GetInt("LevelLoad");
        m_CurrentLevelIndex = GetCurrentLevelIndex();
        if (m_CurrentLevel == 0)
        {
            m_CurrentLevel = eLevels.LEVEL_TOWN;
        }
        // Index 0 is the first button of a level, so that level's flag is turned grey before the
        // indicator reaches it.
        if (m_CurrentLevelIndex == 0)
        {
            int levelNo = ((int)m_CurrentLevel - 1);
            m_LevelSelectInfos[levelNo].m_LevelSelectFlag.Off();
        }
        // Town level 0 is unlocked again on every Show, so at least one level is always playable.
        UnlockLevel(eLevels.LEVEL_TOWN, 0);
        for (int i = 0; i < m_LevelSelectInfos.Length; i++)
        {
            LevelBase lb = m_LevelSelectInfos[i];
            if (lb.m_Level == m_CurrentLevel)
            {
                lb.SetActive();
            }
            else
            {
                lb.SetInactive();
            }
        }
        if (m_LevelRings != null)
        {
            Destroy(m_LevelRings.gameObject);
            m_LevelRings = null;
        }
        // Swipes are blocked until the indicator settles. If there is no running game, there is no
        // animation, so the flag is cleared straight away and the rings are placed directly.
        m_LevelIndicatorMoving = true;
        FitLevelButton();
        if (Game.Instance != null)
        {
            OffingItems(false);
            CancelInvoke("MoveAutoToCurrentLevel");
            Invoke("MoveAutoToCurrentLevel", 1.0f);
        }
        else
        {
            m_LevelIndicatorMoving = false;
            SetLevelRings();
        }

        m_Path.gameObject.SetActive(true);
        // Each image starts out as fully transparent white and fades in over one second, whatever
        // its earlier colour.
        for (int i = 0, cnt = m_ChildImages.Length; i < cnt; i++)
        {
            Color c = Color.white;
            c.a = 0.0f;
            m_ChildImages[i].color = c;
            m_ChildImages[i].DOKill();
            m_ChildImages[i].DOFade(1.0f, 1.0f).SetEase(Ease.Linear);
        }
    }
    public void OffingItems(bool onoff)
    {
        for (int i = 0; i < m_OffingItems.Length; i++)
        {
            m_OffingItems[i].SetActive(onoff);
        }
    }
    public override void Hide()
    {
        base.Hide();
        // Cancelling the pending invokes stops a delayed indicator move from starting after the
        // screen has gone.
        CancelInvoke("TransitionComplete");
        CancelInvoke("MoveAutoToCurrentLevel");
        m_LivesWidget.Hide();

        m_Path.gameObject.SetActive(false);
        if (m_ChildImages != null)
        {
            for (int i = 0, cnt = m_ChildImages.Length; i < cnt; i++)
            {
                m_ChildImages[i].DOKill();
                m_ChildImages[i].DOFade(0.0f, 0.5f).SetEase(Ease.InQuad);
            }
        }
        for (int i = 0; i < m_LevelSelectInfos.Length; i++)
        {
            LevelBase lb = m_LevelSelectInfos[i];
            lb.FadeDownAllButtons();
        }
    }

    void On_TouchUp(Gesture gesture)
    {

    }

    void On_Swipe(Gesture gesture)
    {
        if (m_SwipeDisabled)
        {
            return;
        }

        if (m_LevelIndicatorMoving)
        {
            return;
        }

        // A swipe of x = 30 from a target of -500 moves the target to -500 + 300 = -200. A swipe
        // of x = 50 would give 0, which the clamp limits to -100.
        float targetX = gesture.swipeVector.x * 10.0f;
        targetX += m_TargetPosition.x;
        targetX = Mathf.Clamp(targetX, -10256.0f, -100.0f);
        m_TargetPosition.x = targetX;
        m_TargetPosition.y = -50.0f;
    }

    public bool isLevelUnlocked(eLevels level, int levelIndex)
    {

        // The key is built from the enum name, the index and a suffix, e.g.
        // "LEVEL_TOWN_0_UNLOCKED". LevelSelectFlag reads the same key.
        return (PlayerPrefs.GetInt(level + "_" + levelIndex + "_UNLOCKED", 0) == 1);
    }

    public void UnlockLevel(eLevels level, int levelIndex)
    {
        PlayerPrefs.SetInt(level + "_" + levelIndex + "_UNLOCKED", 1);
        PlayerPrefs.Save();
    }

    public void LockLevel(eLevels level, int levelIndex)
    {
        PlayerPrefs.SetInt(level + "_" + levelIndex + "_UNLOCKED", 0);
        PlayerPrefs.Save();
    }

    public bool isLevelComplete(eLevels level, int levelIndex)
    {
        return (PlayerPrefs.GetInt(level + "_" + levelIndex + "_COMPLETED", 0) == 1);
    }

    public void UncompleteLevel(eLevels level, int levelIndex)
    {
        PlayerPrefs.SetInt(level + "_" + levelIndex + "_COMPLETED", 0);
        PlayerPrefs.Save();
    }
    public void CompleteLevel(eLevels level, int levelIndex)
    {
        PlayerPrefs.SetInt(level + "_" + levelIndex + "_COMPLETED", 1);
        PlayerPrefs.Save();
    }

    public void ResetLevels()
    {
        // Only town level 0 is unlocked here. Other unlock and completion keys are left as they
        // are.
        UnlockLevel(eLevels.LEVEL_TOWN, 0);

    }

    public int GetCurrentLevelIndex()
    {
        return PlayerPrefs.GetInt("LevelIndex", 0);
    }
    public void SetCurrentLevelIndex(int index)
    {
        PlayerPrefs.SetInt("LevelIndex", index);
        PlayerPrefs.Save();
    }

    public bool isChargeUnlimited()
    {
        return (PlayerPrefs.GetInt("CHARGE_UNLIMITED", 0) == 1);
    }
    void LoadLoadingScreen(eLevels level)
    {
        // Starts the level only if there is a life, unlimited charge, or an endless click.
        // Otherwise the store opens. LevelLoad is written here and read back by Show on the next
        // visit.
        int lives = PlayerPrefs.GetInt("LIVES", 0);
        if (!(lives > 0 || isChargeUnlimited() || clickedEndless))
        {
            ScreenTransitionController.Instance.InScreen(ScreenTransitionController.eScreen.STORE);
        }
        else
        {
            PlayerPrefs.SetInt("LevelLoad", (int)level);
            PlayerPrefs.Save();
            Application.LoadLevel("Loading");
        }
    }
    IEnumerator PlayStreamingVideo(string url)
    {
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();

        Debug.Log("Video playback completed.");
    }


    public void HitStory()
    {
        SoundManager.Instance.PlayClip(SoundManager.eSounds.SOUND_BUTTON_CLICK);
        bool played = (PlayerPrefs.GetInt("Story Played", 0) == 1);
        // The first viewing hides the movie controls. Once Story Played is set, later viewings can
        // be skipped by input.
        FullScreenMovieControlMode controlMode = (played) ? FullScreenMovieControlMode.CancelOnInput : FullScreenMovieControlMode.Hidden;
        Handheld.PlayFullScreenMovie("samosastoryboard.mp4", Color.black, controlMode);
        PlayerPrefs.SetInt("Story Played", 1);
        PlayerPrefs.Save();
        Application.LoadLevel("Inbetweens");
    }
    public void HitEndless(int index)
    {
        clickedEndless = true;
        SoundManager.Instance.PlayClip(SoundManager.eSounds.SOUND_BUTTON_CLICK);
        // Each Hit method stores the button index first, so GetCurrentLevelIndex returns it after
        // the scene reloads.
        SetCurrentLevelIndex(index);
        LoadLoadingScreen(eLevels.LEVEL_ENDLESS);
    }

    public void HitTown(int index)
    {
        SoundManager.Instance.PlayClip(SoundManager.eSounds.SOUND_BUTTON_CLICK);
        SetCurrentLevelIndex(index);
        LoadLoadingScreen(eLevels.LEVEL_TOWN);
    }

    public void HitOcean(int index)
    {
        SoundManager.Instance.PlayClip(SoundManager.eSounds.SOUND_BUTTON_CLICK);
        SetCurrentLevelIndex(index);
        LoadLoadingScreen(eLevels.LEVEL_OCEAN);
    }

    public void HitForest(int index)
    {
        SoundManager.Instance.PlayClip(SoundManager.eSounds.SOUND_BUTTON_CLICK);
        SetCurrentLevelIndex(index);
        LoadLoadingScreen(eLevels.LEVEL_FOREST);
    }

    public void HitCity(int index)
    {
        SoundManager.Instance.PlayClip(SoundManager.eSounds.SOUND_BUTTON_CLICK);
        SetCurrentLevelIndex(index);
        LoadLoadingScreen(eLevels.LEVEL_CITY);
    }

    public void HitSky(int index)
    {
        SoundManager.Instance.PlayClip(SoundManager.eSounds.SOUND_BUTTON_CLICK);
        SetCurrentLevelIndex(index);
        LoadLoadingScreen(eLevels.LEVEL_SKY);
    }

    public bool isFirstTime()
    {
        return (PlayerPrefs.GetInt("FirstTime", 0) == 0);
    }

    void Start()
    {
        // FirstTime is 0 only before the first run, so ResetLevels runs once per install.
        if (isFirstTime())
        {
            PlayerPrefs.SetInt("FirstTime", 1);
            PlayerPrefs.Save();
            ResetLevels();
        }
    }



    public void SettingsClicked()
    {
        if (m_LevelRings != null)
        {
            m_LevelRings.gameObject.SetActive(false);
        }
        SoundManager.Instance.PlayClip(SoundManager.eSounds.SOUND_BUTTON_CLICK);
        ScreenTransitionController.Instance.InScreen(ScreenTransitionController.eScreen.SETTINGS);
    }
    public void SceneChanged(ScreenTransitionController.eScreen screen)
    {
        if (m_LevelRings != null)
        {
            m_LevelRings.gameObject.SetActive(false);
        }

    }
    public void HomeClicked()
    {
        if (m_LevelRings != null)
        {
            m_LevelRings.gameObject.SetActive(false);
        }
        SoundManager.Instance.PlayClip(SoundManager.eSounds.SOUND_BUTTON_CLICK);
        SceneManager.LoadScene("Main Menu");
    }

    public void FitLevelButton()
    {
        int levelNo = (int)m_CurrentLevel - 1;
        LevelBase lbase = m_LevelSelectInfos[levelNo];
        // Setting both the current and target x to the button's view position puts the map
        // straight onto that button, with no scroll from the previous spot.
        m_TargetPosition.x = lbase.m_ConnectionDefines[m_CurrentLevelIndex].m_LevelButtonViewPosition;
        m_TargetPosition.y = -50.0f;
        m_CurrentPosition.x = lbase.m_ConnectionDefines[m_CurrentLevelIndex].m_LevelButtonViewPosition;
        m_CurrentPosition.y = -50.0f;
        m_LevelBase.transform.localPosition = m_CurrentPosition;
    }

    public void MoveAutoToCurrentLevel()
    {
        // The indicator is reparented to the current level's holder and zeroed there. The holder's
        // RectTransform is what actually moves.
        int levelNo = (int)m_CurrentLevel - 1;
        m_LevelIndicator.transform.SetParent(m_LevelSelectInfos[levelNo].m_LevelIndicatorParent);
        m_LevelIndicator.transform.localPosition = Vector3.zero;
        RectTransform rt = m_LevelSelectInfos[levelNo].m_LevelIndicatorParent.GetComponent<RectTransform>();
        m_Sequence = DOTween.Sequence();
        // Start point: for the first town button, the first intermediate point; for a later button
        // in any level, the previous button. For index 0 of a later level, it starts at the world
        // position of button 7 in the previous level's base, which is why that branch sets
        // position and not localPosition.
        if (levelNo == 0)
        {
            if (m_CurrentLevelIndex == 0)
            {
                rt.localPosition = m_LevelSelectInfos[levelNo].m_ConnectionDefines[m_CurrentLevelIndex].m_Intermediates[0].localPosition;
            }
            else
            {
                rt.localPosition = m_LevelSelectInfos[levelNo].m_ConnectionDefines[m_CurrentLevelIndex - 1].m_LevelButton.transform.localPosition;
            }
        }
        else
        {
            if (m_CurrentLevelIndex == 0)
            {
                rt.position = (m_LevelSelectInfos[levelNo-1].m_ConnectionDefines[7].m_LevelButton.transform.position);
            }
            else
            {
                rt.localPosition = m_LevelSelectInfos[levelNo].m_ConnectionDefines[m_CurrentLevelIndex - 1].m_LevelButton.transform.localPosition;
            }
        }

        float dur = 2.0f;
        int intermediateCount = m_LevelSelectInfos[levelNo].m_ConnectionDefines[m_CurrentLevelIndex].m_Intermediates.Length;
        if (intermediateCount != 0)
        {
            dur /= (intermediateCount);
        }
        for (int i = 0, cnt = m_LevelSelectInfos[levelNo].m_ConnectionDefines[m_CurrentLevelIndex].m_Intermediates.Length; i < cnt; i++)
        {
            // SetSpeedBased makes m_MoveSpeed a speed rather than a duration, so a longer path
            // between points takes longer. The points are appended in order, ending at the current
            // button.
            m_Sequence.Append(rt.DOLocalMove((m_LevelSelectInfos[levelNo].m_ConnectionDefines[m_CurrentLevelIndex].m_Intermediates[i].localPosition), m_MoveSpeed, false).SetEase(Ease.Linear).SetSpeedBased(true));
        }
        m_Sequence.Append(rt.DOLocalMove((m_LevelSelectInfos[levelNo].m_ConnectionDefines[m_CurrentLevelIndex].m_LevelButton.transform.localPosition), m_MoveSpeed, false).SetEase(Ease.Linear).SetSpeedBased(true));
        m_Sequence.OnComplete(LevelIndicatorMoveComplete);
        m_Sequence.OnUpdate(LevelIndicatorMoving);
        // The indicator grows from zero to full size over one second while it starts moving.
        rt.localScale = Vector3.zero;
        rt.DOScale(1.0f, 1.0f).SetEase(Ease.OutQuad);
    }

    public void LevelIndicatorMoving()
    {
        if (m_ShownUnlock)
        {
            return;
        }
        // There are eight index slots per level. LEVEL_OCEAN index 3, for example, gives (2 - 1) *
        // 8 + 3 = 11, so the config key is "index_11". A value of -1 means no spell unlocks there.
        int spellIndex = ((int)Game.Instance.m_Level - 1) * 8 + Game.Instance.m_CurrentLevelIndex;
        int spellUnlockIndex = Config.Instance.GetIntValue("unlocks", "index_" + spellIndex);
        if (spellUnlockIndex != -1)
        {
            SpellManager.eSpells spell = (SpellManager.eSpells)spellUnlockIndex;
            // The popup shows only after the move is more than half done, and only once per spell:
            // the _JUST_UNLOCKED key stops it from repeating. m_ShownUnlock stops any further
            // checks for the life of this instance.
            if (m_Sequence.ElapsedPercentage() > 0.5f && !PlayerPrefs.HasKey(spell.ToString()+"_JUST_UNLOCKED"))
            {
                PlayerPrefs.SetInt(spell.ToString()+"_JUST_UNLOCKED",1);
                PlayerPrefs.Save();
                m_ShownUnlock = true;
                // The move stays paused until ResumeMovement plays the sequence again.
                m_Sequence.Pause();
                SoundManager.Instance.PlayClip(SoundManager.eSounds.SOUND_SPELL_UNLOCKED_NOTIFICATION);
                m_TaptoContinueText.gameObject.SetActive(true);
                m_SpellUnlocked.gameObject.SetActive(true);
                m_SpellUnlocked.PopUp(spell);
            }
        }
    }

    public void ResumeMovement()
    {
        m_Sequence.Play();
        m_TaptoContinueText.gameObject.SetActive(false);
    }

    public void LevelIndicatorMoveComplete()
    {        
        // Clearing the flag lets swipes work again. Rings are placed on the reached button, and
        // the level loads two seconds later through the GUI controller, if one exists.
        m_LevelIndicatorMoving = false;
        int levelNo = (int)m_CurrentLevel - 1;
        RectTransform rt = m_LevelSelectInfos[levelNo].m_LevelIndicatorParent.GetComponent<RectTransform>();
        rt.DOScale(0.0f, 1.0f).SetEase(Ease.OutExpo);
        SetLevelRings();
        if (GUIController.Instance != null)
        {
            GUIController.Instance.CancelInvoke("LoadLevel");
            GUIController.Instance.Invoke("LoadLevel", 2.0f);
        }
    }

    public void HideLevelRings()
    {
        if (m_LevelRings != null)
        {
            Destroy(m_LevelRings.gameObject);
        }
    }

    Vector3 m_LevelRingsLocalScale = new Vector3(1.5f, 1.5f, 1.5f);
    public void SetLevelRings()
    {
        if (m_LevelRings == null)
        {
            // The ring object is created once and then reused. Show destroys it and clears the
            // reference, so the next call creates a new one.
            m_LevelRings = Instantiate(m_LevelRingsPrefab);
        }
        int levelNo = (int)m_CurrentLevel - 1;
        // The rings are placed at the button's world position before being parented to it, so they
        // keep that spot. The scale is then set to 1.5 in the button's space.
        m_LevelRings.transform.position = m_LevelSelectInfos[levelNo].m_ConnectionDefines[m_CurrentLevelIndex].m_LevelButton.transform.position;
        m_LevelRings.transform.SetParent(m_LevelSelectInfos[levelNo].m_ConnectionDefines[m_CurrentLevelIndex].m_LevelButton.transform);
        m_LevelRings.transform.localScale = m_LevelRingsLocalScale;
    }
    void FixedUpdate()
    {
        // Vector3.Lerp clamps t to 0..1, so with the default m_ScrollSpeed of 2 the map jumps
        // straight to the target each step. Values below 1 ease toward it.
        m_CurrentPosition = Vector3.Lerp(m_CurrentPosition, m_TargetPosition, m_ScrollSpeed);
        m_LevelBase.transform.localPosition = m_CurrentPosition;

        // Escape returns to the main menu only when no game is running.
        if (Input.GetKeyUp(KeyCode.Escape) && Game.Instance == null)
        {
            HomeClicked();
        }
    }
}
