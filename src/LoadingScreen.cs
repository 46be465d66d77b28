/*
 * Drives the level loading screen. LoadLevel reveals the loading widgets, plays a level's intro
 * movie once, starts an asynchronous scene load held before activation, and starts the BulbGlow
 * flicker coroutine. Update polls the load. Once it nears completion, Update hides the loading
 * widgets, ends the flicker, and after 2 seconds lets the new scene activate through PlayLevel.
 * m_SceneLoading stops a second load from starting while one is pending, and m_Loaded makes the
 * completion step run once.
 */
using UnityEngine;
using System.Collections;
using System;
public class LoadingScreen : MonoBehaviour {

	public static LoadingScreen Instance = null;


	public Sprite[] m_TopLogoImages;
	public string[] m_TopLogoTexts;
	public LevelSelect.eLevels m_CurrentLevel;
	public SpriteRenderer m_TopLogoImage;
	public TextMesh m_TopLogoText;
	public bool m_SceneLoading;
	AsyncOperation m_AsyncSceneLoader;
	 public GameObject m_Next;
	 public GameObject m_LoadingText;
	 public GameObject m_LoadingAnimator;
	 public GameObject m_Tips;
	 public ColorBlender m_BlackDim;
	 public ColorBlender m_BulbGlow;
	 bool m_BulbGlowOn;
	 bool m_Loaded;
	public LevelSelect m_LevelSelectInstance;
	void Awake()
	{
		// Only the first LoadingScreen to wake claims Instance.
		if (Instance == null)
		{
			Instance = this;
		}
		
		// The loading widgets start hidden and are only shown by LoadLevel.
		m_Next.SetActive(false);
		m_LoadingAnimator.SetActive(false);
		m_LoadingText.SetActive(false);
		m_Tips.SetActive(false);
	}

	void OnDestroy()
	{
		Instance = null;
	}

	public void LoadLevel(LevelSelect.eLevels level)
	{
		m_Next.SetActive(false);
		m_LoadingAnimator.SetActive(true);
		m_LoadingText.SetActive(true);
		m_Tips.SetActive(true);
		
		SetLoadLevel(level);

		m_BulbGlowOn = true;
		StartCoroutine(BulbGlow());
	}

	public void PlayMovie(string movieName)
	{
		Handheld.PlayFullScreenMovie (movieName + ".mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
	}

	// Use this for initialization
	public void Start () {
	}

	public void SetLoadLevel(LevelSelect.eLevels level)
	{
		Application.backgroundLoadingPriority = ThreadPriority.High;
		
		if (m_TopLogoImage != null) {
			// Both logo arrays are indexed by m_CurrentLevel as an int, so each needs an entry for
			// every level value used.
			m_TopLogoImage.sprite = m_TopLogoImages [(int)m_CurrentLevel];
		}
		
		if (m_TopLogoText != null) {
			m_TopLogoText.text = m_TopLogoTexts [(int)m_CurrentLevel];
		}
		
		string movieName = string.Empty;
		string sectorName = string.Empty;
		
		// Levels not listed here leave movieName empty, which skips the intro movie.
		switch (level) {
		case LevelSelect.eLevels.LEVEL_STORY:
			movieName = "samosafull";
			sectorName = "Story Board";
			break;
		case LevelSelect.eLevels.LEVEL_TOWN:
			movieName = "town";
			sectorName = "Town";
			break;
		case LevelSelect.eLevels.LEVEL_FOREST:
			movieName = "forest";
			sectorName = "Forest";
			break;
		case LevelSelect.eLevels.LEVEL_CITY:
			movieName = "city";
			sectorName = "City";
			break;
		case LevelSelect.eLevels.LEVEL_OCEAN:
			movieName = "ocean";
			sectorName = "Ocean";
			break;
		case LevelSelect.eLevels.LEVEL_SKY:
			movieName = "sky";
			sectorName = "Sky";
			break;
		}
		
		if (movieName.Length > 0)
		{
			// The played flag is stored per movie name. For example, the first LEVEL_TOWN load
			// reads "town_Intro" as 0, plays town.mp4 and stores 1, so later Town loads skip the
			// movie.
			int played = PlayerPrefs.GetInt(movieName + "_Intro", 0);
			
			if (played == 0)
			{
				PlayMovie(movieName);
				PlayerPrefs.SetInt(movieName + "_Intro", 1);
				PlayerPrefs.Save();
			}
		}
		
		// m_SceneLoading is set inside LoadSceneAsync and cleared in Update, so calls made while a
		// load is pending do not start another one.
		if (!m_SceneLoading)
		{
			print (sectorName);
			StartCoroutine(LoadSceneAsync(sectorName));
		}
	}


	IEnumerator LoadSceneAsync(string sceneName)
	{    
		m_SceneLoading = true;

		m_LevelSelectInstance.enabled = false;
		m_AsyncSceneLoader = Application.LoadLevelAsync(sceneName);
		m_AsyncSceneLoader.priority = 100;
		// With activation held, the load stops near 0.9 progress, and the new scene does not
		// replace the current one until PlayLevel allows it.
		m_AsyncSceneLoader.allowSceneActivation = false;	
		yield return m_AsyncSceneLoader;
	}
	
	IEnumerator BulbGlow()
	{
		while (m_BulbGlowOn)
		{
			// The two halves of each flicker swap values. With randomAlpha = 0.8, the glow blends
			// to 0.2 and then to 0.8, each over a random short time.
			float randomTime = UnityEngine.Random.Range(0.03f, 0.1f);
			float randomAlpha = UnityEngine.Random.Range(0.7f, 0.9f);		
			m_BlackDim.ColorBlend(randomAlpha - 0.3f, randomTime, false, 0, DG.Tweening.LoopType.Yoyo);
			m_BulbGlow.ColorBlend(1 - randomAlpha, randomTime, false, 0, DG.Tweening.LoopType.Yoyo);
			yield return new WaitForSeconds(randomTime);
			
			randomTime = UnityEngine.Random.Range(0.08f, 0.15f);
			m_BlackDim.ColorBlend(1 - randomAlpha - 0.3f, randomTime, false, 0, DG.Tweening.LoopType.Yoyo);
			m_BulbGlow.ColorBlend(randomAlpha, randomTime, false, 0, DG.Tweening.LoopType.Yoyo);
			yield return new WaitForSeconds(randomTime);
			
		}
		
		// After Update clears m_BulbGlowOn, the loop ends and both blenders settle on fixed
		// values.
		m_BlackDim.ColorBlend(0.6f, 0.2f, true, 0, DG.Tweening.LoopType.Yoyo);
		
		m_BulbGlow.ColorBlend(0.9f, 0.2f, true, 0, DG.Tweening.LoopType.Yoyo);
		
	}
	
	void PlacePlayer()
	{
	}
	
	void FinishedRespawn()
	{
	}

	public void PlayLevel()
	{
		// This needs LoadSceneAsync to have run first, because m_AsyncSceneLoader is only set
		// there.
		m_AsyncSceneLoader.allowSceneActivation = true;
	}

	IEnumerator LoadActualLevel()
	{
		yield return new WaitForSeconds(2f);        
		PlayLevel();
	}
	
	void Update()
	{
		if (m_Loaded)
		{
			return;
		}

		// The threshold sits just under 0.9 because a load held from activation does not get past
		// that progress.
		if (m_AsyncSceneLoader != null && m_AsyncSceneLoader.progress > 0.89f)
		{
			m_LoadingText.SetActive(false);
			m_LoadingAnimator.SetActive(false);
			m_SceneLoading = false;
			m_BulbGlowOn = false;
			StartCoroutine(LoadActualLevel());
			// Setting m_Loaded makes Update return early from now on, so LoadActualLevel starts
			// only once.
			m_Loaded = true;
		}
	}
}
