/*
 * A settings screen that fades its images and texts in on Show and out on Hide, and edits two
 * saved preferences. Show loads the SOUND value and the current language and applies both;
 * ToggleSound and the language buttons change a field, then the Set methods apply it to the UI,
 * the AudioListener or LocalisationManager and save it through PlayerPrefs. Hide reports to
 * analytics when the language at close differs from the one shown at open.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Settings : Screens
{
    private bool        m_SoundOn = true;
    private Image[]     m_ChildImages;
    private Text[]      m_ChildTexts;
    public Image        m_SoundImage;
    public Sprite       m_MuteIcon;
    public Sprite       m_UnmuteIcon;

    public LocalisationManager.eLanguages m_CurrentLanguage;
    private LocalisationManager.eLanguages m_ShownLanguage;
    public Transform    m_OnText;
    public Transform    m_OffText;
    public Image        m_Language;
    public Sprite[]     m_LanguageImages;

    public override void Show()
    {
        base.Show();
        if (m_ChildImages == null)
        {
            // The true argument includes inactive children; the arrays are fetched once and reused
            // by Show and Hide.
            m_ChildImages = GetComponentsInChildren<Image>(true);
        }

        if (m_ChildTexts == null)
        {
            m_ChildTexts = GetComponentsInChildren<Text>(true);
        }

        float showTime = 0.1f;
        if (m_ChildImages != null)
        {
            for (int x = 0, len = m_ChildImages.Length; x < len; ++x)
            {
                Color color = Color.white;
                color.a = 0f;
                m_ChildImages[x].color = color;
                // Stops any running fade without completing it, so the alpha 0 just set stays as
                // the new tween's start.
                m_ChildImages[x].DOKill(false);
                // Each child starts 0.1 s after the previous one (the first at 0.1 s, the tenth at
                // 1.0 s), each takes 1 s, and SetUpdate(true) runs it independent of timeScale.
                m_ChildImages[x].DOColor(Color.white, 1f).SetEase(Ease.Linear).SetDelay(showTime).SetUpdate(true);
                showTime += 0.1f;
            }
        }

        // Texts restart the stagger, so they run alongside the images.
        showTime = 0.1f;
        if (m_ChildTexts != null)
        {
            for (int x = 0, len = m_ChildTexts.Length; x < len; ++x)
            {
                Color color = Color.white;
                color.a = 0f;
                m_ChildTexts[x].color = color;
                m_ChildTexts[x].DOKill(false);
                m_ChildTexts[x].DOColor(Color.white, 1f).SetEase(Ease.Linear).SetDelay(showTime).SetUpdate(true);
                showTime += 0.1f;
            }
        }
        
        LoadValues();
    }

    private void LoadValues()
    {
        // When SOUND was never saved, the field's current value is the default, which is true on
        // first open.
        int sound = PlayerPrefs.GetInt("SOUND", m_SoundOn ? 1 : 0);
        m_SoundOn = sound == 1;

        LocalisationManager.Instance.RefreshCurrentLanguage();
        m_CurrentLanguage = LocalisationManager.Instance.m_CurrentLanguage;
        // Kept to compare against in Hide.
        m_ShownLanguage = m_CurrentLanguage;
        SetSound();
        SetCurrentLanguage();
    }

    private void SetSound()
    {
        m_OffText.gameObject.SetActive(!m_SoundOn);
        m_OnText.gameObject.SetActive(m_SoundOn);

        m_SoundImage.sprite = m_SoundOn ? m_UnmuteIcon : m_MuteIcon;

        AudioListener.volume = m_SoundOn ? 1.0f : 0f;

        PlayerPrefs.SetInt("SOUND", m_SoundOn ? 1 : 0);
        PlayerPrefs.Save();
    }

    public void CreditsClicked()
    {
        SoundManager.Instance.PlayClip(SoundManager.eSounds.SOUND_BUTTON_CLICK);
        ScreenTransitionController.Instance.InScreen(ScreenTransitionController.eScreen.CREDITS);
    }

    public void CloseClicked()
    {
        SoundManager.Instance.PlayClip(SoundManager.eSounds.SOUND_BUTTON_CLICK);
        // Only acts while Settings is current, so a second press during the transition does not
        // pop the history again.
        if (ScreenTransitionController.Instance.m_CurrentScreen == ScreenTransitionController.eScreen.SETTINGS)
            ScreenTransitionController.Instance.ShowPreviousScreen();
    }

    private void SetCurrentLanguage()
    {
        // The pref is written before the manager refreshes, and the sprite array must follow the
        // language enum order.
        PlayerPrefs.SetInt("LANGUAGE", (int)m_CurrentLanguage);
        PlayerPrefs.Save();

        LocalisationManager.Instance.RefreshCurrentLanguage();

        m_Language.sprite = m_LanguageImages[(int)m_CurrentLanguage];
    }

    public void NextLanguage()
    {
        m_CurrentLanguage = (LocalisationManager.eLanguages)((int)m_CurrentLanguage + 1);

        // Stepping past the last language reaches LANGUAGE_TOTAL, which wraps to 0.
        m_CurrentLanguage = (m_CurrentLanguage == LocalisationManager.eLanguages.LANGUAGE_TOTAL ? 0 :
                m_CurrentLanguage);

        SetCurrentLanguage();
        RefreshLanguages();
    }

    public void PreviousLanguage()
    {
        m_CurrentLanguage = (LocalisationManager.eLanguages)((int)m_CurrentLanguage - 1);

        // Stepping below 0 wraps to LANGUAGE_MALAYALAM.
        m_CurrentLanguage = (m_CurrentLanguage < 0 ? LocalisationManager.eLanguages.LANGUAGE_MALAYALAM :
                m_CurrentLanguage);

        SetCurrentLanguage();
        RefreshLanguages();
    }

    public void RefreshLanguages()
    {
        // Without true only active children are found; calling OnEnable directly reruns their
        // enable logic without deactivating them.
        LanguageChanger[] changers = GetComponentsInChildren<LanguageChanger>();
        for (int x = 0, len = changers.Length; x < len; ++x)
        {
            changers[x].OnEnable();
        }
    }

    public void ToggleSound()
    {
        m_SoundOn = !m_SoundOn;
        print("Sound is " + m_SoundOn);
        SetSound();
    }

    public override void Hide()
    {
        base.Hide();

        LocalisationManager.Instance.RefreshCurrentLanguage();
        LocalisationManager.eLanguages currLanguage =
            LocalisationManager.Instance.m_CurrentLanguage;

        if (currLanguage != m_ShownLanguage)
        {
            string stringLang = currLanguage.ToString();
            // Drops the first nine characters of the enum name, so LANGUAGE_MALAYALAM is reported
            // as MALAYALAM.
            stringLang = stringLang.Substring(9, stringLang.Length - 9);
            AnalyticsManager.Instance.LanguageUsed(stringLang);
        }

        if (m_ChildImages == null)
        {
            m_ChildImages = GetComponentsInChildren<Image>(true);
        }

        if (m_ChildImages != null)
        {
            for (int x = 0, len = m_ChildImages.Length; x < len; ++x)
            {
                m_ChildImages[x].DOKill(false);
                // A half-second fade with no stagger, independent of timeScale; base.Hide
                // deactivates the object after m_HideDelay.
                m_ChildImages[x].DOFade(0f, 0.5f).SetEase(Ease.InQuad).SetUpdate(true);
            }
        }

        if (m_ChildTexts == null)
        {
            m_ChildTexts = GetComponentsInChildren<Text>(true);
        }

        if (m_ChildTexts != null)
        {
            for (int x = 0, len = m_ChildTexts.Length; x < len; ++x)
            {
                m_ChildTexts[x].DOKill(false);
                m_ChildTexts[x].DOFade(0f, 0.5f).SetEase(Ease.InQuad).SetUpdate(true);
            }
        }
    }
}
