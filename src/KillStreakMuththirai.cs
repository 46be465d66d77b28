/*
 * Holds the sprites and text of a kill-streak badge and switches its look instantly, without
 * tweening. FadeOut hides the glow and makes the text, badge and spinner fully transparent. FadeIn
 * shows the glow, sets the text to opaque white and sets the badge and spinner to white at 30%
 * alpha.
 */
using UnityEngine;

public class KillStreakMuththirai : MonoBehaviour {

    public SpriteRenderer m_Badge;
    public SpriteRenderer m_Glow;
    public SpriteRenderer m_Spinner;

    public TextMesh m_XText;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SetText(string text)
    {
        m_XText.text = text;
    }

    public void FadeOut()
    {
        Color transparent = Color.white;
        transparent.a = 0;

        m_Glow.gameObject.SetActive(false);
        m_XText.color = transparent;
        m_Badge.color = transparent;
        m_Spinner.color = transparent;
    }

    public void FadeIn()
    {
        m_Glow.gameObject.SetActive(true);
        m_XText.color = Color.white;

        Color transparent = Color.white;
        transparent.a = 0.3f;

        

        m_Badge.color = transparent;
        m_Spinner.color = transparent;
    }
}
