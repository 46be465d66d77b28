/*
 * Drives the first-run language picker. NextLanguage and PreviousLanguage step m_CurrentLanguage,
 * and SetCurrentLanguage reports it to analytics and saves it in PlayerPrefs under LANGUAGE. It
 * then refreshes localisation, slides the m_Languages strip and highlights the chosen entry. Hide
 * fades every child image and text once, and StartGame runs 2 seconds later to activate and
 * initialise the main menu and deactivate this object.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class InitialLanguagePick : MonoBehaviour {

    public MainMenuController m_MainMenuController;

    bool m_Closed = false;

    public LocalisationManager.eLanguages m_CurrentLanguage;

    public RectTransform m_Languages;
    public Image[] m_LangaugesList;

    public LanguageChanger m_Title;

    public void Hide()
    {
        // m_Closed makes Hide act only once, so StartGame is not scheduled twice.
        if (m_Closed) return;

        m_Closed = true;

        Image[] images = GetComponentsInChildren<Image>();
        int count = images.Length;
        for (int i = 0; i < count; i++)
        {
            images[i].DOKill();
            // SetUpdate(true) runs the fade on unscaled time, so it still plays when the time
            // scale is zero.
            images[i].DOFade(0, 1.0f).SetEase(Ease.InOutQuad).SetUpdate(true);
        }

        Text[] texts = GetComponentsInChildren<Text>();
        count = texts.Length;
        for (int i = 0; i < count; i++)
        {
            texts[i].DOKill();
            texts[i].DOFade(0, 1.0f).SetEase(Ease.InOutQuad).SetUpdate(true);
        }

        CancelInvoke("StartGame");
        Invoke("StartGame", 2.0f);
    }

    public void StartGame()
    {
        m_MainMenuController.gameObject.SetActive(true);
        m_MainMenuController.Init();
        this.gameObject.SetActive(false);
    }

    void SetCurrentLanguage()
    {
        string language = m_CurrentLanguage.ToString();
        // Drops the first 9 characters of the enum name before reporting it; a name shorter than 9
        // characters makes Substring throw.
        language = language.Substring(9, language.Length-9);
        AnalyticsManager.Instance.LanguageUsed(language);

        PlayerPrefs.SetInt("LANGUAGE", (int)m_CurrentLanguage);
        PlayerPrefs.Save();
        LocalisationManager.Instance.RefreshCurrentLanguage();

        m_Languages.DOKill();
        // The entries sit 370 units apart, so language index 2 moves the strip to local x -740.
        m_Languages.DOLocalMoveX((int)m_CurrentLanguage * -370.0f, 0.5f).SetEase(Ease.InOutQuad).SetUpdate(true);

        m_Title.OnEnable();

        FadeInSelected();
    }

    public void FadeInSelected()
    {
        int count = 0;
        int selected = (int)m_CurrentLanguage;

        for (int i = 0; i < m_LangaugesList.Length; i++)
        {
            m_LangaugesList[i].DOKill();
            // count advances in step with i, so only the entry at the selected index fades to full
            // opacity and all others fade to 0.2.
            if (count == selected)
            {
                m_LangaugesList[i].DOFade(1.0f, 0.5f).SetEase(Ease.InOutQuad).SetUpdate(true);
            }
            else
            {
                m_LangaugesList[i].DOFade(0.2f, 0.5f).SetEase(Ease.InOutQuad).SetUpdate(true);
            }
            count++;
        }
    }

    public void NextLanguage()
    {
        m_CurrentLanguage += 1;
        // Stepping past the last language wraps back to the first.
        m_CurrentLanguage = (m_CurrentLanguage == LocalisationManager.eLanguages.LANGUAGE_TOTAL ? 0: m_CurrentLanguage);
        SetCurrentLanguage();
    }

    public void PreviousLanguage()
    {
        m_CurrentLanguage -= 1;
        // Stepping before the first language stays on the first and does not wrap.
        m_CurrentLanguage = (m_CurrentLanguage < 0 ? 0 : m_CurrentLanguage);
        SetCurrentLanguage();
    }
}
