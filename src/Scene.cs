/*
 * Fades child sprites and a subtitle out over two seconds, then destroys the object: FadeDestroy
 * tweens 1 to 0, iTween calls Fade each step and SelfDestroy at the end.
 */
using UnityEngine;

public class Scene : MonoBehaviour
{
    private SpriteRenderer[] m_ChildSprites;
    public TextMesh m_Subtitle;

    // Use this for initialization
    private void Start()
    {
        m_Subtitle = GetComponentInChildren<TextMesh>();
        m_ChildSprites = GetComponentsInChildren<SpriteRenderer>();
    }

    public void FadeDestroy()
    {
        iTween.ValueTo(gameObject, iTween.Hash("from", 1f, "to", 0f, "onupdate", "Fade", "time", 2f, "oncomplete", "SelfDestroy"));
    }

    private void SelfDestroy()
    {
        Destroy(gameObject);
    }

    // Change sprite alpha
    private void Fade(float alpha)
    {
        // The subtitle is forced to white at 5 percent of alpha, so alpha 1 draws it at 0.05 while
        // the sprites are fully opaque.
        m_Subtitle.color = new Color(1f, 1f, 1f, alpha * 0.05f);
        for (int x = 0, len = m_ChildSprites.Length; x < len; ++x)
        {
            SpriteRenderer child = m_ChildSprites[x];
            Color childColor = child.color;
            childColor.a = alpha;
            child.color = childColor;
        }
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
