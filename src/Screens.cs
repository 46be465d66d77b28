/*
 * Base for menu screens: Show activates the object and enables its buttons, Hide disables them at
 * once and deactivates the object after m_HideDelay.
 */
using UnityEngine;
using UnityEngine.UI;

public class Screens : MonoBehaviour
{
    protected bool m_ShowTutorial;
    public float m_ShowDelay;
    public float m_HideDelay;

    public void ShowTutorial()
    {
        m_ShowTutorial = true;
    }

    public void HideTutorial()
    {
        m_ShowTutorial = false;
    }

    public virtual void InitScreen()
    {
    }

    public virtual void Show()
    {
        gameObject.SetActive(true);
        // Drops a pending deactivation so a screen that is hidden and quickly reshown stays
        // active.
        CancelInvoke("SlowHide");
        UnityEngine.UI.Button[] buttons = GetComponentsInChildren<UnityEngine.UI.Button>();

        for (int x = 0, len = buttons.Length; x < len; ++x)
            buttons[x].interactable = true;
    }

    public void SlowHide()
    {
        gameObject.SetActive(false);
    }

    public virtual void Hide()
    {
        CancelInvoke("SlowHide");
        // Invoke runs on scaled time, so multiplying by timeScale keeps the wait near m_HideDelay
        // real seconds for any constant non-zero timeScale.
        Invoke("SlowHide", m_HideDelay * Time.timeScale);

        UnityEngine.UI.Button[] buttons = GetComponentsInChildren<UnityEngine.UI.Button>();
        for (int x = 0, len = buttons.Length; x < len; ++x)
            buttons[x].interactable = false;
    }
}
