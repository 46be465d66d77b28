/*
 * Loading screen shown before a level. Start reads the chosen level from PlayerPrefs, starts the
 * slideshow and begins loading that scene asynchronously with activation held back. Update waits
 * for at least five seconds and for loading to be nearly done, then swaps the loading text for the
 * Let's Go text and the Next button. NextClicked then waits two seconds and lets the loaded scene
 * activate.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;
using DG.Tweening;


public class LevelExplanation : MonoBehaviour
{


	public UnityEngine.UI.Button m_NextButton;
	public Image m_LoadingSprite;

	AsyncOperation m_AsyncSceneLoader = null; 
	bool m_SceneLoading = false;
	float m_Timer = 0.0f;

	public LevelSelect.eLevels m_LevelLoad;

	public GameObject m_ScreenOn;
	public GameObject m_LoadingText;
	public GameObject m_LetsGoText;
	public InbetweenController m_InbetweenController;

	public int GetCurrentLevelIndex()
	{

		return PlayerPrefs.GetInt("LevelIndex", 0);
	}
	// Use this for initialization
	void Start ()
	{
		m_ScreenOn.gameObject.SetActive(false);
		m_NextButton.gameObject.SetActive(false);


		// The saved int is cast straight to eLevels, so it must match the enum's values; a missing
		// key gives 0.
		m_LevelLoad = (LevelSelect.eLevels)PlayerPrefs.GetInt("LevelLoad", 0);
		
		m_InbetweenController.gameObject.SetActive(true);
		m_InbetweenController.StartSlideShow(m_LevelLoad);

		m_LetsGoText.SetActive(false);

		StartLoadingLevel();	  

	}

	void OnDestroy()
	{
		// This kills every DOTween tween in the game, not only this object's.
		DG.Tweening.DOTween.KillAll();
	}

	void StartLoadingLevel()
	{
		string level = string.Empty;
		int index = 0;
		
		
		switch(m_LevelLoad)
		{
		case LevelSelect.eLevels.LEVEL_TOWN:
			level = "Town";
			index = 0;
		break;
		
		case LevelSelect.eLevels.LEVEL_OCEAN:
			level = "Ocean";
			index = 1;
		break;
		
		case LevelSelect.eLevels.LEVEL_FOREST:
			level = "Forest";
			index = 2;  
		break;
		
		case LevelSelect.eLevels.LEVEL_CITY:
			level = "City";
			index = 3;
		break;
		
		case LevelSelect.eLevels.LEVEL_SKY:
			level = "Sky";
			index = 4;
		break;
		
		case LevelSelect.eLevels.LEVEL_ENDLESS:
			level = "Infinite";
			index = 0;
		break;
		}
		
		LoadLevel(level, index);
	}
	// Update is called once per frame
	void Update ()
	{
		if (!m_SceneLoading)
		{
			return;
		}
		
		m_Timer += Time.deltaTime;
		
		// While allowSceneActivation is off, Unity holds progress at 0.9 until activation is
		// allowed, which is why the check uses 0.89.
		if (m_Timer > 5.0f && m_AsyncSceneLoader != null && m_AsyncSceneLoader.progress > 0.89f)
		{
			

			//Next button active			
			m_SceneLoading = false;
			m_LoadingText.SetActive(false);
			m_LetsGoText.SetActive(true);
			m_NextButton.gameObject.SetActive(true); 
			m_LoadingSprite.gameObject.SetActive(false);
		}
		 
	}

	public void NextClicked()
	{
		SoundManager.Instance.PlayClip(SoundManager.eSounds.SOUND_BUTTON_CLICK);

		// Clicks are ignored until Update has cleared m_SceneLoading, which happens when the Next
		// button is shown.
		if (m_SceneLoading == true)
		{
			return;
		}		
		
		m_NextButton.gameObject.SetActive(false);	
		m_LoadingText.gameObject.SetActive(false);

		StartCoroutine(LoadActualLevel());

	}

	public void PlayLevel()
	{
		// LoadSceneAsync must have run first; the scene switches once loading finishes.
		m_AsyncSceneLoader.allowSceneActivation = true;
	}

	IEnumerator LoadActualLevel()
	{	
		yield return new WaitForSeconds(2.0f);

		PlayLevel();
	}			
	public void LoadLevel(string sceneName, int levelIndex)
	{
		m_ScreenOn.gameObject.SetActive(true);

		m_Timer = 0.0f;
		StartCoroutine(LoadSceneAsync(sceneName));		
	}


	
	IEnumerator LoadSceneAsync(string sceneName)
	{	
		m_SceneLoading = true;
		m_AsyncSceneLoader = Application.LoadLevelAsync(sceneName);
		m_AsyncSceneLoader.priority = 100;
		m_AsyncSceneLoader.allowSceneActivation = false;
		yield return m_AsyncSceneLoader;
	}

	



}
