/*
 * Runs a story slideshow from an array of scene prefabs. Start instantiates the starting scene as
 * a child. NextScene and PreviousScene step the index within the array's bounds and call
 * MoveScene, which instances the stepped-to scene beside the current one, slides both sideways
 * with iTween and fades out the previous
 * one. The buttons are hidden while a slide runs and shown again when the tween calls
 * MoveComplete. Stepping past the last scene sets PlayerPrefs so the main menu opens level select
 * at level 1, then loads it.
 */
using UnityEngine;

public class StoryboardManager : MonoBehaviour
{
	public Scene[] m_Scenes;
	public int m_CurrentScene=0;
	public SpriteButton m_PreviousButton =null;
	public SpriteButton m_NextButton = null;
	bool m_Moving = false;
	
	public Scene m_PreviousSceneInstance;
	public Scene m_CurrentSceneInstance;
	void Start()
	{
		InstanceScene (m_CurrentScene, Vector3.zero);
	}
	void InstanceScene(int scene, Vector3 position)
	{

		if(m_CurrentSceneInstance!=null)
		{
			m_PreviousSceneInstance = m_CurrentSceneInstance ;
		}

		m_CurrentSceneInstance = Instantiate(m_Scenes[scene]);
		m_CurrentSceneInstance.transform.parent = transform;
		m_CurrentSceneInstance.transform.localPosition = position;
	}
	public void NextScene()
	{

		int newScene = m_CurrentScene + 1;
		// With 5 scenes at index 4, newScene is 5, which equals Length, so the menu loads. The
		// clamp then gives 4, which equals the current index, so no slide starts.
		if(newScene == m_Scenes.Length)
		{
			PlayerPrefs.SetInt("ShowLevelSelect",1);
			PlayerPrefs.Save();		
			PlayerPrefs.SetInt ("CurrentSelectedLevel", 1);
			PlayerPrefs.Save();
			Application.LoadLevel("Main Menu");
		}
		newScene = Mathf.Clamp (newScene, 0, m_Scenes.Length - 1);

		if(newScene == m_CurrentScene)
		{
			return;
		}
		m_CurrentScene = newScene;

		// Negative x slides scenes left for forward steps; PreviousScene uses +20.
		MoveScene (-20f);

	}
	public void PreviousScene()
	{
		
		int newScene = m_CurrentScene - 1;
		newScene = Mathf.Clamp (newScene, 0, m_Scenes.Length-1);
		if(newScene == m_CurrentScene)
		{
			return;
		}
		m_CurrentScene = newScene;
		MoveScene (20f);
	}
	public void MoveScene(float amount)
	{
		m_Moving = true;
		m_PreviousButton.gameObject.SetActive (false);
		m_NextButton.gameObject.SetActive (false);
		InstanceScene (m_CurrentScene, m_CurrentSceneInstance.transform.localPosition - new Vector3 (amount, 0f, 0f));

		if(m_PreviousSceneInstance!=null)
		{
			iTween.MoveBy(m_PreviousSceneInstance.gameObject, iTween.Hash("x",amount,
			                                                              "time", 1f,
			                                                              "easetype", iTween.EaseType.easeOutExpo,
			                                                              "oncomplete","MoveComplete",
			                                                              "oncompletetarget", gameObject
			                                                              ));
			m_PreviousSceneInstance.FadeDestroy();
		}
		
		iTween.MoveBy( m_CurrentSceneInstance.gameObject, iTween.Hash("x",amount,
		                                                              "time", 1f,
		                                                              "easetype", iTween.EaseType.easeOutExpo,
		                                                              "oncomplete","MoveComplete",
		                                                              "oncompletetarget", gameObject
		                                                              ));

	}
	void MoveComplete()
	{
		m_Moving = false;
		m_PreviousButton.gameObject.SetActive (true);
		m_NextButton.gameObject.SetActive (true);

	}
	// Update is called once per frame
	void Update () {
		// While a slide runs this is skipped, so the previous button stays hidden until
		// MoveComplete. On the first scene it stays hidden.
		if (m_Moving==false) {
			m_PreviousButton.gameObject.SetActive (m_CurrentScene > 0);
		}

	}
}
