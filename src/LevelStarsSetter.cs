/*
 * Colours three child star sprites by the score saved for m_LevelId. Earned stars are opaque white
 * and the rest are faint.
 */
using UnityEngine;

public class LevelStarsSetter : MonoBehaviour
{
    public int m_LevelId;
    SpriteRenderer[] m_EndStars;
    // Use this for initialization
    void Start()
    {
        m_EndStars = new SpriteRenderer[3];
        // Child objects named "star 1" to "star 3" must exist, or these lookups fail.
        m_EndStars[0] = transform.Find("star 1").GetComponent<SpriteRenderer>();
        m_EndStars[1] = transform.Find("star 2").GetComponent<SpriteRenderer>();
        m_EndStars[2] = transform.Find("star 3").GetComponent<SpriteRenderer>();
        Stars();
    }

    public void HideAllStars()
    {
        // The stars are looked up in Start, so this only works after Start has run.
        for (int i = 0; i < 3; i++)
        {
            m_EndStars[i].gameObject.SetActive(false);
        }
    }

    void Stars()
    {
        // A stored score of 2, for example, makes stars 1 and 2 white, while star 3 stays at alpha
        // 0.1. Scores of 3 or more light all three.
        int numStars = PlayerPrefs.GetInt(m_LevelId + "_score", 0);

        Color unearned = Color.white;
        unearned.a = 0.1f;
        for (int i = 0; i < 3; i++)
        {
            if (numStars > i)
            {
                m_EndStars[i].color = Color.white;
            }
            else
            {
                m_EndStars[i].color = unearned;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
