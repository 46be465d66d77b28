/*
 * Animates a main menu screen in and out with DOTween, and starts the first story run from it.
 * Show makes most of the images transparent and fades them in, fills a white line and a red line,
 * and slides and scales two indicators in from off-screen. When each line finishes filling,
 * LightSamSide or LightOsaSide starts endless pulses on that side's images, and the red side also
 * starts the Flicker coroutine. Hide stops Flicker and fades everything out. Each animated image
 * gets DOKill before a new tween, so repeated Show or Hide calls don't stack competing tweens on
 * the same image.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;

public class MainMenu : Screens {

	public DG.Tweening.Ease m_CurrentInEase = Ease.InOutExpo;

    private Dictionary<string, bool> m_ItemsAffordability;
	/// <summary>
	/// Set to true by onSoomlaProfileInitialized; the store flag below is set by
	/// onSoomlaStoreInitialized.
	/// </summary>
	public bool m_SoomlaProfileInitialized;
	public bool m_SoomlaStoreInitialized;

	//	Image Components

	public Image[] m_SamImages;
	public Image m_SamLine;

	public Image[] m_OsaImages;
	public Image m_OsaLine;

	public Image m_LineBot;

	public Image m_PlayButton;
	public Image m_PlayRing;

	public Image m_StoryButton;
	public Image m_StoryImage;

	public Image m_EndlessButton;
	public Image m_EndlessImage;

	public Image m_VideoButton;
	public Image m_VideoButtonRing;

	public Image m_CloseButton;
	public Image m_CloseRing;

	public Image m_SettingsButton;
	public Image m_SettingsRing;

	public Image m_RightIndicator;
	public Image m_LeftInficator;
	public MainMenuController m_MainMenuController;
	void Awake()
	{
	}

	public override void Show()
	{
		base.Show();
		SoundManager.Instance.PlayBGM();
		// Flicker writes colours on every blink, which would fight the new fade tweens;
		// LightOsaSide restarts it once the red line has filled.
		StopCoroutine("Flicker");

		// White with zero alpha, so each image starts invisible and DOFade, which changes only
		// alpha, fades it in from 0.
		Color LineColor = Color.white;
		LineColor.a = 0.0f;

		m_SamLine.DOKill();
        m_SamLine.color = Color.white;
        m_SamLine.fillAmount = 0;
        // Fills over 2 s after a 1 s delay, so LightSamSide starts at about 3 s and replaces the
        // fade tweens with its own.
        m_SamLine.DOFillAmount(1.0f, 2.0f).SetDelay(1.0f).SetEase(m_CurrentInEase).OnComplete(LightSamSide);
		float delayOffset = 0.1f;

		int count = m_SamImages.Length;
		for(int i=0;i<count;i++)
		{
			m_SamImages[i].DOKill();
            m_SamImages[i].color = LineColor;
            m_SamImages[i].DOFade(0.4f, 1.0f).SetEase(Ease.Linear).SetDelay(delayOffset);
			// Staggers the fades: element i starts at 0.1 + 0.05·i s, so element 2 starts at 0.2
			// s.
			delayOffset += 0.05f;
		}

		m_LineBot.DOKill();
        m_LineBot.color = LineColor;
        m_LineBot.DOFade(0.4f, 1.0f).SetEase(Ease.Linear);

		m_PlayButton.DOKill();
        m_PlayButton.color = LineColor;
        m_PlayButton.DOFade(1.0f, 1.0f).SetEase(Ease.Linear);

		m_PlayRing.DOKill();
        m_PlayRing.color = LineColor;
        m_PlayRing.DOFade(1.0f, 1.0f).SetEase(Ease.Linear);
		
		//------------------
		// Close button
		//------------------
		m_CloseButton.gameObject.SetActive(true);
		m_CloseButton.DOKill();
        m_CloseButton.color = LineColor;
        m_CloseButton.DOFade(1.0f, 1.0f).SetEase(Ease.Linear);
		
		m_CloseRing.DOKill();
        m_CloseRing.color = LineColor;
        m_CloseRing.DOFade(1.0f, 1.0f).SetEase(Ease.Linear);
		
		//------------------
		// Video button
		//------------------
		bool storyPlayed = (PlayerPrefs.GetInt("Story Played",0) == 1);
		m_VideoButton.gameObject.SetActive(storyPlayed);
		m_VideoButtonRing.gameObject.SetActive(storyPlayed);
		m_VideoButton.DOKill();
        m_VideoButton.color = LineColor;
		m_VideoButton.DOFade(1.0f, 1.0f).SetEase(Ease.Linear);
		
		m_VideoButtonRing.DOKill();
        m_VideoButtonRing.color = LineColor;
        m_VideoButtonRing.DOFade(1.0f, 1.0f).SetEase(Ease.Linear);
		
		//------------------
		// Settings button
		//------------------
		
		m_SettingsButton.DOKill();
        m_SettingsButton.color = LineColor;
        m_SettingsButton.DOFade(1.0f, 1.0f).SetEase(Ease.Linear);
		
		m_SettingsRing.DOKill();
        m_SettingsRing.color = LineColor;
		m_SettingsRing.DOFade(1.0f, 1.0f).SetEase(Ease.Linear);

		//------------------
		// Osa lines
		//------------------
		LineColor = Color.red;
		LineColor.a = 0.0f;

		m_OsaLine.DOKill();
        m_OsaLine.color = Color.red;
		m_OsaLine.fillAmount = 0;
		m_OsaLine.DOFillAmount(1.0f, 2.0f).SetDelay(1.0f).SetEase(m_CurrentInEase).OnComplete(LightOsaSide);
		
		delayOffset = 0.1f;
		
		count = m_OsaImages.Length;
		for(int i=0;i<count;i++)
		{
            m_OsaImages[i].color = LineColor;
            m_OsaImages[i].DOKill();
			m_OsaImages[i].DOFade(0.4f, 1.0f).SetEase(Ease.Linear).SetDelay(delayOffset);
			delayOffset += 0.05f;
		}

		
		//--------------------
		// Indicators
		//--------------------
		LineColor = Color.white;
		LineColor.a = 0.0f;
		
		// Left indicator white, right indicator red, both starting transparent.
		m_LeftInficator.color = LineColor;
		LineColor = Color.red;
		LineColor.a = 0.0f;
		m_RightIndicator.color = LineColor;
		
		m_LeftInficator.DOKill();
		m_RightIndicator.DOKill();
		
		// Each indicator fades in over 0.2 s after 1 s, then the fade queued below takes it back
		// to 0 from 2 s to 3 s, so it is fully visible only from about 1.2 s to 2 s.
		m_LeftInficator.DOFade(1.0f, 0.2f).SetDelay(1.0f);
		m_RightIndicator.DOFade(1.0f, 0.2f).SetDelay(1.0f);


		Vector3 pos = Vector3.zero;
		m_LeftInficator.rectTransform.DOKill();
		m_RightIndicator.rectTransform.DOKill();

		// Starts the indicators 1500 units left and right of their anchor, then slides both to the
		// anchor origin over 2 s.
		pos.x = -1500.0f;
		m_LeftInficator.rectTransform.anchoredPosition = pos;
		pos.x = 1500.0f;
		m_RightIndicator.rectTransform.anchoredPosition = pos;


		m_RightIndicator.rectTransform.DOAnchorPos(Vector2.zero, 2.0f).SetEase(m_CurrentInEase).SetDelay(1.0f);
		m_LeftInficator.rectTransform.DOAnchorPos(Vector2.zero, 2.0f).SetEase(m_CurrentInEase).SetDelay(1.0f);


		// pos is reused as a uniform scale of 5, which shrinks to 1 while the indicators slide in.
		pos.x = 5.0f;
		pos.y = 5.0f;
		pos.z = 5.0f;

        m_RightIndicator.rectTransform.localScale = pos;
        m_LeftInficator.rectTransform.localScale = pos;

        m_RightIndicator.rectTransform.DOScale(1.0f, 2.0f).SetEase(Ease.OutExpo).SetDelay(1.0f);
		m_LeftInficator.rectTransform.DOScale(1.0f, 2.0f).SetEase(Ease.OutExpo).SetDelay(1.0f);

		m_LeftInficator.DOFade(0.0f, 1.0f).SetDelay(2.0f);
		m_RightIndicator.DOFade(0.0f, 1.0f).SetDelay(2.0f);

		m_StoryButton.gameObject.SetActive(true);
		m_EndlessButton.gameObject.SetActive(true);
	}

	/// <summary>
	/// Loops until stopped. Each burst toggles elements 1 to 3 of both arrays between alpha 1.0 and
	/// 0.4 five times, halving the wait each time (0.1, 0.05, 0.025, 0.0125, 0.00625 s, about 0.19
	/// s in all), then pauses for 1 s. Five toggles is odd, so hideshow carries over and the next
	/// burst starts at the opposite alpha.
	/// </summary>
	IEnumerator Flicker() {
		
		Color colorWhite = Color.white;
		Color colorRed = Color.red;
		
		// Kills any tweens on these six images when the coroutine starts, so only the coroutine
		// sets their colour while the other elements keep pulsing.
		m_SamImages[1].DOKill();
		m_SamImages[2].DOKill();
		m_SamImages[3].DOKill();
		
		m_OsaImages[1].DOKill();
		m_OsaImages[2].DOKill();
		m_OsaImages[3].DOKill();

		bool hideshow = false;
		
		while (true) {

			float blinkDelay = 0.1f;
			
			for (int i = 0; i < 5; i++) {
				
				// change the colors
				
				float alpha = (hideshow)? 0.4f : 1.0f;
				hideshow = !hideshow;
				
				colorWhite.a = alpha;
				colorRed.a = alpha;

				m_SamImages[1].color = colorWhite;
				m_SamImages[2].color = colorWhite;
				m_SamImages[3].color = colorWhite;
				
				m_OsaImages[1].color = colorRed;
				m_OsaImages[2].color = colorRed;
				m_OsaImages[3].color = colorRed;
				
				// wait ..
				yield return new WaitForSeconds(blinkDelay);
				
				// next blink faster
				blinkDelay *= 0.5f;
			}
			
			// wait
			yield return new WaitForSeconds(1.0f);
		}
	}

	/// <summary>
	/// Each image yoyos forever (-1 loops) between its alpha when the tween starts, 0.4 once the
	/// Show fade is done, and 1 over 0.3 s.
	/// </summary>
	void LightSamSide()
	{
		int count = m_SamImages.Length;
		for(int i=0;i<count;i++)
		{
			m_SamImages[i].DOKill();	
			
			m_SamImages[i].DOFade(1.0f, 0.3f).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
		}
	}

	void LightOsaSide()
	{
		int count = m_OsaImages.Length;
		for(int i=0;i<count;i++)
		{
			m_OsaImages[i].DOKill();	
			
			m_OsaImages[i].DOFade(1.0f, 0.3f).SetEase(Ease.InOutQuad).SetLoops(-1, LoopType.Yoyo);
		}
		// Started only from the red side, but it drives images on both sides.
		StartCoroutine("Flicker");
	}

	public override void Hide()
	{
		//	Kills
		base.Hide();
		// Stopped first so that a blink after this point can't bring alpha back up during the
		// fade-out.
		StopCoroutine("Flicker");

		m_SamLine.DOKill();
		m_SamLine.DOFade(0.0f, 1.0f).SetEase(Ease.Linear);

		int count = m_SamImages.Length;

		for(int i=0;i<count;i++)
		{
			m_SamImages[i].DOKill();
			m_SamImages[i].DOFade(0.0f, 1.0f).SetEase(Ease.Linear);
		}

		m_LineBot.DOKill();
		m_LineBot.DOFade(0.0f, 1.0f).SetEase(Ease.Linear);

		//------------------
		// Play button
		//------------------
		m_PlayButton.DOKill();
		m_PlayButton.DOFade(0.0f, 1.0f).SetEase(Ease.Linear);
		
		m_PlayRing.DOKill();
		m_PlayRing.DOFade(0.0f, 1.0f).SetEase(Ease.Linear);


		//------------------
		// Close button
		//------------------
		m_CloseButton.gameObject.SetActive(true);
		m_CloseButton.DOKill();
		m_CloseButton.DOFade(0.0f, 1.0f).SetEase(Ease.Linear);
		
		m_CloseRing.DOKill();
		m_CloseRing.DOFade(0.0f, 1.0f).SetEase(Ease.Linear);
		
		//------------------
		// Video button
		//------------------
		bool storyPlayed = (PlayerPrefs.GetInt("Story Played",0) == 1);
		m_VideoButton.gameObject.SetActive(storyPlayed);
		m_VideoButtonRing.gameObject.SetActive(storyPlayed);
		m_VideoButton.DOKill();
		m_VideoButton.DOFade(0.0f, 1.0f).SetEase(Ease.Linear);
		
		m_VideoButtonRing.DOKill();
		m_VideoButtonRing.DOFade(0.0f, 1.0f).SetEase(Ease.Linear);
		
		//------------------
		// Settings button
		//------------------
		
		m_SettingsButton.DOKill();
		m_SettingsButton.DOFade(0.0f, 1.0f).SetEase(Ease.Linear);
		
		m_SettingsRing.DOKill();
		m_SettingsRing.DOFade(0.0f, 1.0f).SetEase(Ease.Linear);

		//------------------
		// Osa lines
		//------------------
		m_OsaLine.DOKill();
		m_OsaLine.DOFade(0.0f, 1.0f).SetEase(Ease.Linear);
		
		count = m_OsaImages.Length;
		for(int i=0;i<count;i++)
		{
			m_OsaImages[i].DOKill();	
			m_OsaImages[i].DOFade(0.0f, 1.0f).SetEase(Ease.Linear);
		}

		// Story and Endless buttons are switched off at once rather than faded.
		m_StoryButton.gameObject.SetActive(false);
		m_EndlessButton.gameObject.SetActive(false);
	}

	public void StoryVideoButtonClicked()
	{
		SoundManager.Instance.PlayClip(SoundManager.eSounds.SOUND_BUTTON_CLICK);
		// CancelOnInput lets the player skip the movie with a tap.
		Handheld.PlayFullScreenMovie("samosastoryboard.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
	}

	/// <summary>
	/// True while "FirstTime" is 0 or was never stored; nothing in this class writes that key.
	/// </summary>
	public bool isFirstTime(){
		return (PlayerPrefs.GetInt("FirstTime", 0) == 0);
	}

	/// <summary>
	/// Does nothing unless isFirstTime is true. Otherwise it fades to black, hides this menu,
	/// primes the ad counter, resets lives, plays the story movie if it hasn't been played yet, and
	/// loads the "Loading" scene starting at level 0.
	/// </summary>
	public void PlayStoryVideo(){
		if(isFirstTime () == true){
			m_MainMenuController.FadeToBlack();
			this.gameObject.SetActive(false);
			// The ad counter starts at the configured interval.
			int interval = Config.Instance.GetIntValue ("ads_interval", "interval");
			PlayerPrefs.SetInt("LevelCompleteAdCounter", interval);
			PlayerPrefs.Save();
			LivesManager.ResetLives();
			bool storyPlayed = (PlayerPrefs.GetInt("Story Played",0) == 1);

			if (!storyPlayed)
			{
				// Inside this branch storyPlayed is false, so the mode is always Hidden and this
				// first viewing can't be skipped.
				FullScreenMovieControlMode mode = storyPlayed ? FullScreenMovieControlMode.CancelOnInput : FullScreenMovieControlMode.Hidden;
				Handheld.PlayFullScreenMovie("samosastoryboard.mp4", Color.black, mode);
				
				// Stored right after the movie call, so the next Show displays the replay button.
				PlayerPrefs.SetInt("Story Played", 1);
				PlayerPrefs.Save();
			}

			// Start Game
			PlayerPrefs.SetInt("LevelIndex", 0);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("LevelLoad", 1);
			PlayerPrefs.Save();
			Application.LoadLevel("Loading");
		}
	}

	public void OnClickInfiniteRunner(){
		SoundManager.Instance.PlayClip(SoundManager.eSounds.SOUND_BUTTON_CLICK);
	}

	public void PlayClicked()
	{
		SoundManager.Instance.PlayClip(SoundManager.eSounds.SOUND_BUTTON_CLICK);
		// When this isn't the first run, PlayStoryVideo returns at once and only the level-select
		// transition happens.
		PlayStoryVideo();
		ScreenTransitionController.Instance.InScreen(ScreenTransitionController.eScreen.LEVEL_SELECT);
	}
	
	public void CloseClicked()
	{
		SoundManager.Instance.PlayClip(SoundManager.eSounds.SOUND_BUTTON_CLICK);
		// Application.Quit has no effect in the Unity editor.
		Application.Quit();
	}

	void OnEnable()
	{
	}
	
	void OnDisable()
	{
	}

	//	Soomla Callbacks

	void onSoomlaStoreInitialized()
	{
		// Records that the store is ready before SetupItemsAffordability is called.
		m_SoomlaStoreInitialized = true;
		SetupItemsAffordability();
	}

	public void SetupItemsAffordability() {
	}

    public void onSoomlaProfileInitialized()
    {
		print ("On Soomla Profile Initialized");
        m_SoomlaProfileInitialized = true;
    }

	void Start () {
    }

	void OnGUI () {
	}
}
