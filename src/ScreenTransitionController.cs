/*
 * Switches between screen objects listed in m_Screens, keyed by eScreen, with a history stack for
 * going back. InScreen hides the current screen, pushes it, makes the target current and schedules
 * LateIn after m_TransitionDelay. LateIn recentres that screen, plays the entry sound, applies its
 * tutorial flag, schedules its Show and raises OnTransition. ShowPreviousScreen pops the stack and
 * reaches LateIn the same way. Lookups scan m_Screens and use the first matching entry.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScreenTransitionController : MonoBehaviour
{
    /// <summary>
    /// One inspector entry binding a screen type to its object and to the resource name that Load
    /// instantiates.
    /// </summary>
    [System.Serializable]
    public class ScreensMap
    {
        public eScreen        m_ScreenType;
        public string         m_ScreenName;
        public GameObject     m_Screen;
        public eStartPosition m_StartPosition = eStartPosition.START_RIGHT;
        public bool           m_ShowTutorial;
        public Vector3        m_Scale         = new Vector3(1f, 1f, 1f);
        public float          m_UnloadDelay;

        public void Unload()
        {
        }

        public void JustInit()
        {
            Screens screen = m_Screen.GetComponent<Screens>();
            screen.InitScreen();
        }

        public void Load()
        {
            Unload();
            print(m_ScreenName);
            // Replaces m_Screen with a fresh instance of the prefab named m_ScreenName under
            // Resources, then initialises it.
            m_Screen = Instantiate(Resources.Load(m_ScreenName, typeof(GameObject))) as GameObject;
            Resources.UnloadUnusedAssets();
            JustInit();
        }
    }

    public enum eScreen
    {
        NONE = 0,
        MAIN_MENU,
        LEVEL_SELECT,
        SETTINGS,
        PAUSE_MENU,
        STORE,
        WORK_SHOP,
        LEVEL_FAILED,
        LEVEL_COMPLETE,
        CREDITS
    };

    public enum eStartPosition
    {
        START_TOP = 0,
        START_RIGHT = 1,
        START_LEFT = 2,
        START_BOTTOM = 3,
    };

    public delegate void TransitionAction(eScreen screen);

    /// <summary>
    /// Raised from LateIn with the screen that has just become current.
    /// </summary>
    public static event TransitionAction OnTransition;

    public static ScreenTransitionController Instance = null;

    public ScreensMap[]    m_Screens;
    public eScreen         m_CurrentScreen = eScreen.MAIN_MENU;
    public eScreen         m_PreviousScreen;
    /// <summary>
    /// History stack; its last element is the screen ShowPreviousScreen returns to.
    /// </summary>
    public List<eScreen>   m_PreviousScreens;
    public float           m_TransitionDelay;

    private void Awake()
    {
        Application.targetFrameRate = 60; // Default for now
        if (Instance == null)
            Instance = this;
    }

    // Use this for initialization
    private void Start()
    {
        // Requires each entry's m_Screen to be set and to carry a Screens component.
        for (int x = 0, len = m_Screens.Length; x < len; ++x)
        {
            m_Screens[x].JustInit();
        }
    }

    private void OnDestroy()
    {
        Instance = null;
    }

    public void ShowTutorial(eScreen screen)
    {
        for (int x = 0, len = m_Screens.Length; x < len; ++x)
        {
            if (m_Screens[x].m_ScreenType == screen)
            {
                m_Screens[x].m_ShowTutorial = true;
                break;
            }
        }
    }

    public void HideTutorial(eScreen screen)
    {
        for (int x = 0, len = m_Screens.Length; x < len; ++x)
        {
            if (m_Screens[x].m_ScreenType == screen)
            {
                m_Screens[x].m_ShowTutorial = false;
                break;
            }
        }
    }

    private bool GetShowTutorial(eScreen screen)
    {
        for (int x = 0, len = m_Screens.Length; x < len; ++x)
        {
            if (m_Screens[x].m_ScreenType == screen)
                return m_Screens[x].m_ShowTutorial;
        }
        return false;
    }

    private GameObject GetScreen(eScreen screen)
    {
        for (int x = 0, len = m_Screens.Length; x < len; ++x)
        {
            if (m_Screens[x].m_ScreenType == screen)
                return m_Screens[x].m_Screen;
        }
        // Null when no entry matches; LateIn tolerates that, while OutScreen needs a match for any
        // type other than NONE.
        return null;
    }

    public void UnloadScreen(eScreen screen)
    {
        // Unlike the other lookups this keeps scanning, so every matching entry is unloaded.
        for (int x = 0, len = m_Screens.Length; x < len; ++x)
        {
            if (m_Screens[x].m_ScreenType == screen)
                m_Screens[x].Unload();
        }
    }

    public void LateIn()
    {
        GameObject inScreen = GetScreen(m_CurrentScreen);

        if (inScreen != null)
        {
            inScreen.transform.localPosition = Vector3.zero;
            SoundManager.Instance.PlayClip(SoundManager.eSounds.SOUND_TRANSITION_IN);
            Screens screens = inScreen.GetComponent<Screens>();

            if (GetShowTutorial(m_CurrentScreen))
            {
                screens.ShowTutorial();
            }
            else
            {
                screens.HideTutorial();
            }

            // Cancelling first leaves one pending Show even if LateIn runs again before the delay
            // ends.
            screens.CancelInvoke("Show");
            screens.Invoke("Show", screens.m_ShowDelay);

            if (OnTransition != null)
            {
                OnTransition(m_CurrentScreen);
            }
        }
    }

    public void InScreen(eScreen screen)
    {
        print("Current Screen: " + m_CurrentScreen);
        print("Previous Screen: " + m_PreviousScreen);
        m_PreviousScreen = m_CurrentScreen;
        OutScreen(m_CurrentScreen);
        // The push must come before m_CurrentScreen changes so the stack gets the screen being
        // left; a NONE current screen is skipped by OutScreen but still pushed.
        PushPreviousScreen();
        m_CurrentScreen = screen;

        // Only the last request within the delay survives, and LateIn reads m_CurrentScreen when
        // it fires.
        CancelInvoke("LateIn");
        Invoke("LateIn", m_TransitionDelay);
    }

    public void OutScreen(eScreen screen)
    {
        if (screen == eScreen.NONE)
            return;
        SoundManager.Instance.PlayClip(SoundManager.eSounds.SOUND_TRANSITION_OUT);
        GameObject outScreen = GetScreen(screen);

        outScreen.transform.localPosition = Vector3.zero;
        Screens screens = outScreen.GetComponent<Screens>();
        screens.Hide();
    }

    private void PopPreviousScreen()
    {
        // Empty history gives NONE, which ShowPreviousScreen treats as nowhere to go.
        if (m_PreviousScreens.Count == 0)
            m_PreviousScreen = eScreen.NONE;
        else
        {
            m_PreviousScreen = m_PreviousScreens[m_PreviousScreens.Count - 1];
            m_PreviousScreens.RemoveAt(m_PreviousScreens.Count - 1);
        }
    }

    private void PushPreviousScreen()
    {
        m_PreviousScreens.Add(m_CurrentScreen);
    }

    public void ShowPreviousScreen()
    {
        PopPreviousScreen();

        OutScreen(m_CurrentScreen);
        // E.g. history [MAIN_MENU, LEVEL_SELECT] with SETTINGS current pops LEVEL_SELECT, hides
        // SETTINGS and shows LEVEL_SELECT; the screen left is not pushed, and with nothing valid
        // to return to, the current screen stays hidden and current.
        if (m_PreviousScreen != eScreen.NONE
            && m_PreviousScreen != m_CurrentScreen)
        {
            m_CurrentScreen = m_PreviousScreen;
            CancelInvoke("LateIn");
            Invoke("LateIn", m_TransitionDelay);
        }
    }
}
