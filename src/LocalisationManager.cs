/*
 * Holds the current language as an enum plus a lowercase name, in a single persistent instance.
 * The language is read from the "LANGUAGE" PlayerPrefs key on Start, and the name is derived by
 * removing the 9-character "LANGUAGE_" prefix. For example, LANGUAGE_TAMIL becomes "tamil".
 */
using UnityEngine;

public class LocalisationManager : MonoBehaviour 
{	
	public static LocalisationManager Instance = null;
	
	[System.Serializable]
	public enum eLanguages
	{
		LANGUAGE_ENGLISH = 0,
		LANGUAGE_TAMIL,
		LANGUAGE_TELUGU,
		LANGUAGE_HINDI,
		LANGUAGE_MALAYALAM,
		LANGUAGE_TOTAL,
	};
	
	public eLanguages m_CurrentLanguage;
	public string m_CurrentLanguageString = string.Empty;
	// Use this for initialization
	void Awake ()
	{
		if (Instance == null)
		{
			Instance = this;
		}
		
		DontDestroyOnLoad (transform.gameObject);
	}
	
	void OnDestroy()
	{
		Instance = null;
	}
	
	void Start ()
	{
		RefreshCurrentLanguage();
	}
	
	public void RefreshCurrentLanguage()
	{
		m_CurrentLanguage = (eLanguages)PlayerPrefs.GetInt("LANGUAGE", 0);		
		m_CurrentLanguageString = m_CurrentLanguage.ToString();
		m_CurrentLanguageString = m_CurrentLanguageString.Substring(9); //remove LANGUAGE_
		m_CurrentLanguageString = m_CurrentLanguageString.ToLower();
	}
	
	/// <summary>
	/// This changes only the in-memory language. A later RefreshCurrentLanguage call reloads the
	/// stored PlayerPrefs value.
	/// </summary>
	public void SetCurrentLanguage(eLanguages language)
	{
		m_CurrentLanguage = language;
		m_CurrentLanguageString = m_CurrentLanguage.ToString();
		m_CurrentLanguageString = m_CurrentLanguageString.Substring(9); //remove LANGUAGE_
		m_CurrentLanguageString = m_CurrentLanguageString.ToLower();
	}
}
