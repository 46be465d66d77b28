/*
 * Each time the object is enabled, swaps this Image's sprite for the current language and resizes
 * the image to the sprite's native size. The collection entry is indexed by the language's enum
 * value. It uses that entry's fixed m_MatterItem, or, with m_Randomiser, a random sprite from
 * m_MatterItems.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class LanguageChanger : MonoBehaviour {

    [System.Serializable]
    public struct MatterItemsCollection
    {
        public LocalisationManager.eLanguages m_Langugage;
        public Sprite[] m_MatterItems;
        public Sprite m_MatterItem;
    }

    private Image m_Image;
    public MatterItemsCollection[] m_MatterItemsCollection;
    public bool m_Randomiser = false;

    public int m_Min = 1, m_Max = 10;

    void Awake()
    {
        m_Image = GetComponent<Image>();
    }

	public void OnEnable () {

        // Does nothing until localisation exists and Awake has cached the Image; this method is
        // public, so other code can call it directly to refresh.
        if (LocalisationManager.Instance == null) return;
        if (m_Image == null) return;

        if (!m_Randomiser)
        {
            // The collection must be ordered like the language enum, because the enum value is the
            // index.
            m_Image.sprite = m_MatterItemsCollection[(int)LocalisationManager.Instance.m_CurrentLanguage].m_MatterItem;
            m_Image.SetNativeSize();
        }
        else
        {
            Random.seed = System.Environment.TickCount;
            // The integer Random.Range excludes the maximum: with m_Min 1 and m_Max 10 it picks 1
            // to 9, so m_MatterItems needs at least m_Max entries.
            int selection = Random.Range(m_Min, m_Max);
            m_Image.sprite = m_MatterItemsCollection[(int)LocalisationManager.Instance.m_CurrentLanguage].m_MatterItems[selection];
            m_Image.SetNativeSize();
        }
    }

    void OnDestroy()
    {
        m_Image.DOKill();
    }
}
