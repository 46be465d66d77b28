using UnityEngine;

public class Localiser : MonoBehaviour
{
	public enum eLanguages
	{
		LANGUAGE_ENGLISH = 0,
		LANGUAGE_JAPANESE = 1,
		LANGUAGE_CHINESE = 2,
		LANGUAGE_GERMAN = 3,
		LANGUAGE_FRENCH = 4,
		LANGUAGE_RUSSIAN = 5,
		LANGUAGE_KOREAN = 6,
		LANGUAGE_HINDI = 7,
		LANGUAGE_TAMIL = 8,
	};
	
	public eLanguages m_CurrentLanguage;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
