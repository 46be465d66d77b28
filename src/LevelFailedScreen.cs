/*
 * Runs the screen shown when a level is failed. Show fades in every child image, fills in the
 * lives widget and the preview of the player vehicle's last damager, and shows the caption and
 * progress bar that fit the failed level. Hide fades the images out and unloads the screen. The
 * Home and Retry buttons lead back to the main menu or into a fresh attempt. Retry also steps a
 * shared ad counter stored in PlayerPrefs and falls back to the store when no lives are left.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LevelFailedScreen : Screens
{
    public int m_CurrentLevelIndex;
    public LevelSelect.eLevels m_CurrentLevel = LevelSelect.eLevels.LEVEL_TOWN;
    public Image m_BossIcon;
    public LanguageChanger[] m_LevelText;
    public Image m_PreviewWindow;
    public Image m_PreviewImage;
    public Image m_BossPreviewImage;
    public Image m_RedGlow;
    public LivesWidget m_LivesWidget;
    public GameObject m_ProgressBar;
    public Text m_ProgressText;
    public Image m_MainProgressBar;

    public GameObject m_BossProgressBar;
    public Text m_BossProgressText;
    public Image m_BossMainProgressBar;

    Image[] m_ChildImages;
    public Image m_BrokenAuto;

    
    /// <summary>
    /// Reads the level and its index from Game.Instance again on every call, so the screen always
    /// reflects the run that just failed.
    /// </summary>
    public override void Show()
    {
        base.Show();
        m_BrokenAuto.gameObject.SetActive(false);
        m_LivesWidget.Show();
        // The child images are gathered once, inactive ones included, and then reused by both Show
        // and Hide.
        if (m_ChildImages == null)
        {
            m_ChildImages = GetComponentsInChildren<Image>(true);
        }

        if (m_ChildImages != null)
        {
            for (int i = 0, cnt = m_ChildImages.Length; i < cnt; i++)
            {
                // Killing the running tweens first keeps a fade left over from Hide from fighting
                // this fade-in. SetUpdate(true) lets the fade run even if the time scale is zero.
                m_ChildImages[i].DOKill();
                m_ChildImages[i].DOFade(1.0f, 0.5f).SetEase(Ease.InQuad).SetUpdate<Tweener>(true);
            }
        }
        m_LivesWidget.SetLives();
        m_PreviewImage.sprite = DynamicLoader.Instance.GetPreviewImage(Game.Instance.m_PlayerVehicle.m_LastDamager);    
        m_BossPreviewImage.sprite = m_PreviewImage.sprite; 
        m_CurrentLevel = Game.Instance.m_Level;
        m_CurrentLevelIndex = Game.Instance.m_CurrentLevelIndex;
        // Caption slots 0 to 4 match LEVEL_TOWN (1) through LEVEL_SKY (5), so enum value minus one
        // picks the slot. LEVEL_OCEAN (2), for example, shows slot 1.
        for (int i = 0; i < 5; i++)
        {
            m_LevelText[i].gameObject.SetActive(((int)Game.Instance.m_Level-1) == i);
        }
        // OnEnable is called by hand so the newly shown caption refreshes its text right away.
        m_LevelText[(int)Game.Instance.m_Level-1].OnEnable();
        SoundManager.Instance.PlayClip(SoundManager.eSounds.SOUND_LEVEL_FAILED);
        
        // Level index 7 gets the boss bar, filled from the stored BOSS_HEALTH value. Every other
        // index gets the normal bar, filled from the game's level progress.
        m_ProgressBar.gameObject.SetActive(!(Game.Instance.m_CurrentLevelIndex == 7));
        m_BossProgressBar.gameObject.SetActive(Game.Instance.m_CurrentLevelIndex == 7);
        if (Game.Instance.m_CurrentLevelIndex != 7)
        {
            Progress(Game.Instance.GetLevelProgress()); 
        }
        else
        {   
            float progress = PlayerPrefs.GetFloat("BOSS_HEALTH");
            BossProgress(progress); 
        }
    }

    void Progress(float progress)
    {
        // Truncates rather than rounds the value: 0.437 becomes 43.7, which shows as "43%".
        m_ProgressText.text = ((int)(progress*100))+"%";
        m_MainProgressBar.fillAmount = progress;
    }

    void BossProgress(float progress)
    {    
        // Same truncation as Progress, but the boss bar shows no percent sign.
        m_BossProgressText.text = ((int)(progress*100))+"";
        m_BossMainProgressBar.fillAmount = progress;
    }
    public override void Hide()
    {
        base.Hide();

        m_LivesWidget.Hide();
        if (m_ChildImages == null)
        {
            m_ChildImages = GetComponentsInChildren<Image>(true);
        }

        if (m_ChildImages != null)
        {
            for (int i = 0, cnt = m_ChildImages.Length; i < cnt; i++)
            {
                m_ChildImages[i].DOKill();
                m_ChildImages[i].DOFade(0.0f, 0.5f).SetEase(Ease.InQuad).SetUpdate<Tweener>(true);
            }
        }
        // The screen is only unloaded through the transition controller while a game is running.
        if (Game.Instance != null)
        {
            ScreenTransitionController.Instance.UnloadScreen(ScreenTransitionController.eScreen.LEVEL_FAILED);
        }
    }
    public void HomeClicked()
    {
        AnalyticsManager.Instance.HomeAfterDeath();
        SoundManager.Instance.PlayClip(SoundManager.eSounds.SOUND_BUTTON_CLICK);
        // In endless mode no flag is set, so the main menu opens without being told to show level
        // select.
        if (!Game.Instance.m_Endless)
        {
            PlayerPrefs.SetInt("ShowLevelSelect", 1);
            PlayerPrefs.Save();
        }
        Application.LoadLevel("Main Menu");
    }
    public void RetryClicked()
    {
        // Ads run only while DISABLED_ADS is 0. The counter counts down one retry at a time; when
        // it reaches 0 an ad plays and the counter resets to the configured interval. With an
        // interval of 3, for example, the counter goes 0 (ad) → 3 → 2 → 1 → 0 (ad), so an ad plays
        // on every fourth retry.
        bool adFlag = PlayerPrefs.GetInt("DISABLED_ADS", 0) == 0;
        if (adFlag)
        {
            int counter = PlayerPrefs.GetInt("LevelCompleteAdCounter", 0);
            if (counter == 0)
            {
                // The first town level skips the ad but still resets the counter.
                if ((m_CurrentLevel == LevelSelect.eLevels.LEVEL_TOWN) && m_CurrentLevelIndex == 0)
                {

                }
                else
                {
                    Game.Instance.PlayAd();
                }
                int interval = Config.Instance.GetIntValue("ads_interval", "interval");
                PlayerPrefs.SetInt("LevelCompleteAdCounter", interval);
                PlayerPrefs.Save();
            }
            else
            {
                PlayerPrefs.SetInt("LevelCompleteAdCounter", --counter);
                PlayerPrefs.Save();
            }
        }

        SoundManager.Instance.PlayClip(SoundManager.eSounds.SOUND_BUTTON_CLICK);
        int lives = LivesManager.GetLives();
        // Cancelling before Invoke means repeated taps schedule only one retry, 0.5 s later. With
        // no lives and no unlimited charge, the store opens instead.
        if (lives > 0 || LivesManager.isChargeUnlimited())
        {
            CancelInvoke("LateRetry");
            Invoke("LateRetry", 0.5f);
        }
        else
        {
            ScreenTransitionController.Instance.InScreen(ScreenTransitionController.eScreen.STORE);
        }
     }

    void LateRetry()
    {
        Game.Instance.Retry();
    }
}
