/*
 * Builds a level preview texture: it copies a slide sprite's texture from Resources, then
 * alpha-blends the level text image and the current language's title image into fixed pixel
 * rectangles of that copy.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenshotMaker : MonoBehaviour
{
    [System.Serializable]
    public class BaseImageInfo
    {
        public LevelSelect.eLevels m_Level;
        public string              m_SlideName;
        public Texture2D[]         m_LanguageTitles;

        public Sprite GetSlideSprite()
        {
            Sprite slide = Instantiate(Resources.Load("ScreenShots/" + m_SlideName, typeof(Sprite))) as Sprite;
            Resources.UnloadUnusedAssets();
            return slide;
        }

        public Texture2D GetLanguageTitle()
        {
            // The array must be ordered like the language enum, since the enum's integer value is
            // the index.
            return m_LanguageTitles[(int)LocalisationManager.Instance.m_CurrentLanguage];
        }
    }

    public BaseImageInfo[] m_BaseImagesInfo;
    public Texture2D[]     m_LevelTextImages;
    public Image           m_Image;

    public LevelSelect.eLevels m_Level;
    public int                 m_LevelIndex;

    private void Start()
    {
        if (m_Image == null)
            m_Image = GetComponent<Image>();
    }

    public void CombineTexture(int x, int y, int blockWidth, int blockHeight, Texture2D texture, Texture2D targetTexture)
    {
        for (int xp = 0; xp < blockWidth; ++xp)
        {
            for (int yp = 0; yp < blockHeight; ++yp)
            {
                // The source is read from its own origin and the target at the offset; both
                // textures must be readable and the block must fit inside them.
                Color bgColor   = (targetTexture.GetPixel(x + xp, y + yp));
                Color addColor  = (texture.GetPixel(xp, yp));
                Color finalColor = Color.white;
                // The background is weighted by its own alpha and by what the overlay leaves; e.g.
                // bg (1,0,0,1) under add (0,0,1,0.5) gives r 0.5 and b 0.5, and every result pixel
                // is opaque.
                finalColor.r = bgColor.r * bgColor.a * (1f - addColor.a) + addColor.r * addColor.a;
                finalColor.g = bgColor.g * bgColor.a * (1f - addColor.a) + addColor.g * addColor.a;
                finalColor.b = bgColor.b * bgColor.a * (1f - addColor.a) + addColor.b * addColor.a;
                finalColor.a = 1f;
                targetTexture.SetPixel(x + xp, y + yp, finalColor);
            }
        }
        targetTexture.Apply();
    }

    public Texture2D SetScreenShotTexture(LevelSelect.eLevels level, int levelIndex)
    {
        m_Level      = level;
        m_LevelIndex = levelIndex;

        // Entry 0 serves the level whose enum value is 1.
        Sprite baseImage = m_BaseImagesInfo[(int)m_Level - 1].GetSlideSprite();
        // The blends write into this instantiated texture, not into baseImage.texture.
        Texture2D texture = Instantiate(baseImage.texture);
        CombineTexture(437, 545, 466, 47, m_LevelTextImages[levelIndex], texture);
        CombineTexture(35, 505, 323, 111, m_BaseImagesInfo[(int)m_Level - 1].GetLanguageTitle(), texture);
        return texture;
    }
}
