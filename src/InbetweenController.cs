/*
 * Runs a looping slideshow for one level. StartSlideShow picks the InbetweenImageInfo entry whose
 * level matches and loads every slide of it into m_LoadedLevelSprites. It then schedules
 * ShowCurrent every 3 seconds from time 0 and Next every 3 seconds from 1.5 seconds. ShowCurrent
 * drops the current sprite in from above and bobs the head and body, and Next advances the shared
 * index and slides the photo down. The index and the sprite array are shared by all these methods,
 * so StartSlideShow must run before the repeating calls use them.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class InbetweenController : MonoBehaviour
{
    [System.Serializable]
    public class InbetweenImageInfo
    {
        public LevelSelect.eLevels m_Level;
        public string[] m_SlideNames;

        /// <summary>
        /// Tells whether the index is a valid slide; with 3 slide names, index 2 gives true and
        /// index 3 gives false.
        /// </summary>
        public bool NextExists(int currentInbetweenIndex)
        {
            return (currentInbetweenIndex < m_SlideNames.Length);
        }

        public Sprite GetSprite(int index)
        {
            // Loads the named sprite from the Inbetweens folder under Resources and returns an
            // instantiated copy, then asks Unity to unload assets nothing references any more.
            Sprite mySprite = Instantiate(Resources.Load("Inbetweens/" + m_SlideNames[index], typeof(Sprite))) as Sprite;
            Resources.UnloadUnusedAssets();
            return mySprite;
        }
    }

    public Image m_Photo1;
    RectTransform m_Photo1RectTransform;

    int m_SelectedLevelIndex;
    int m_CurrentInbetweenIndex;

    Sprite[] m_LoadedLevelSprites;

    public RectTransform m_OsaHead;
    public RectTransform m_OsaBody;

    public InbetweenImageInfo[] m_InbetweenImageInfo;

  

    public void StartSlideShow(LevelSelect.eLevels level)
    {

        // If no entry matches the level, m_SelectedLevelIndex keeps its previous value, which is 0
        // on first use.
        for (int a = 0; a < m_InbetweenImageInfo.Length; a++)
        {
            if (m_InbetweenImageInfo[a].m_Level == level)
            {
                m_SelectedLevelIndex = a;
                break;
            }
        }

        m_LoadedLevelSprites = new Sprite[m_InbetweenImageInfo[m_SelectedLevelIndex].m_SlideNames.Length];
        for (int a = 0; a < m_LoadedLevelSprites.Length; a++)
        {
            m_LoadedLevelSprites[a] = m_InbetweenImageInfo[m_SelectedLevelIndex].GetSprite(a);
        }
        m_CurrentInbetweenIndex = 0;
        
        // Cancelling before InvokeRepeating stops repeated calls to StartSlideShow from stacking
        // schedules.
        CancelInvoke("ShowCurrent");
        InvokeRepeating("ShowCurrent", 0.0f, 3f);

        CancelInvoke("Next");
        // The 1.5 second offset splits each 3 second cycle: a slide shows at t and hides at t +
        // 1.5, and the next slide shows at t + 3.
        InvokeRepeating("Next", 1.5f, 3f);
    }


    public void ShowCurrent()
    {
        Vector3 moveAmount = Vector3.zero;

        m_Photo1.sprite = (m_LoadedLevelSprites[m_CurrentInbetweenIndex]);
        m_Photo1RectTransform = m_Photo1.GetComponent<RectTransform>();
        // The photo starts 700 units above centre and eases to local Y 0 over 1 second; DOKill
        // first stops any running hide tween on it.
        m_Photo1RectTransform.anchoredPosition = new Vector2(0.0f, +700);
        m_Photo1RectTransform.DOKill();
        m_Photo1RectTransform.DOLocalMoveY(0.0f, 1.0f).SetEase(Ease.OutExpo);

        // The body moves down 15 and comes back up 15 after 0.1 seconds, for a net move of zero;
        // blendable tweens add together rather than override each other.
        moveAmount.y = -15;
        m_OsaBody.DOBlendableLocalMoveBy(moveAmount, 0.1f);
        moveAmount.y = 15;
        m_OsaBody.DOBlendableLocalMoveBy(moveAmount, 0.1f).SetDelay(0.1f);

        moveAmount.y = -10;
        m_OsaHead.DOBlendableLocalMoveBy(moveAmount, 0.1f);
        moveAmount.y = 10;
        m_OsaHead.DOBlendableLocalMoveBy(moveAmount, 0.1f).SetDelay(0.1f);

    }

    void OnDestroy()
    {
        // Kills the running tweens so none keep driving these transforms after this component is
        // destroyed.
        m_Photo1.rectTransform.DOKill();
        m_OsaBody.DOKill();
        m_OsaHead.DOKill();
    }

    public void HideCurrent()
    {
        // kill current tweening
        m_Photo1RectTransform = m_Photo1.GetComponent<RectTransform>();
        m_Photo1RectTransform.DOKill();
        m_Photo1RectTransform.DOLocalMoveY(-300.0f, 1.0f).SetEase(Ease.InSine);
    }

    public void Next()
    {
        m_CurrentInbetweenIndex++;
        // Wraps the index; with 3 sprites, index 2 becomes 3 and is reset to 0.
        if (m_CurrentInbetweenIndex == m_LoadedLevelSprites.Length) m_CurrentInbetweenIndex = 0;
        HideCurrent();
    }

}
