/*
 * Loops a colour tween from m_ColorFrom to m_ColorTo on whichever of Image, Text and
 * SpriteRenderer sit on this object, with the set ease, loop type and start delay. Start looks the
 * components up once and then starts the tweens. Disabling pauses the tweens, enabling resumes
 * them and destruction kills them. StartAction and StopAction share m_Running, so tweens are built
 * only once per run.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ImageColorer : MonoBehaviour
{
    public Color m_ColorFrom = Color.white;
    public Color m_ColorTo = Color.white;

    public float m_Time = 1f;
    public Ease m_EaseType = new Ease();
    public LoopType m_LoopType = new LoopType();
    public float m_Delay = 0f;

    public bool m_IgnoreTimeScale = false;

    private SpriteRenderer m_SpriteRenderer;
    private Image m_Image;
    private Text m_Text;

    private bool m_Running = false;

    private void Start()
    {
        m_Image = GetComponent<Image>();
        m_Text = GetComponent<Text>();
        m_SpriteRenderer = GetComponent<SpriteRenderer>();

        StartAction();
    }

    /// <summary>
    /// On first activation OnEnable runs before Start, while the component fields are still null.
    /// Because of that, it only resumes tweens on later re-enables.
    /// </summary>
    public void OnEnable()
    {
        if(m_Image != null)
        {
            m_Image.DOPlay();
        }
        if (m_Text != null)
        {
            m_Text.DOPlay();
        }
        if (m_SpriteRenderer != null)
        {
            m_SpriteRenderer.DOPlay();
        }
    }

    private void OnDisable()
    {
        if (m_Image != null)
        {
            m_Image.DOPause();
        }
        if (m_Text != null)
        {
            m_Text.DOPause();
        }
        if (m_SpriteRenderer != null)
        {
            m_SpriteRenderer.DOPause();
        }
    }

    private void OnDestroy()
    {
        if (m_Image != null)
        {
            m_Image.DOKill();
        }
        if (m_Text != null)
        {
            m_Text.DOKill();
        }
        if (m_SpriteRenderer != null)
        {
            m_SpriteRenderer.DOKill();
        }
    }

    public void StartAction()
    {
        if(m_Running == true)
        {
            return;
        }

        m_Running = true;

        if(m_Image != null)
        {
            m_Image.color = m_ColorFrom;

            // A loop count of -1 repeats forever. With Yoyo the colour swings back and forth, and
            // with Restart it jumps back to m_ColorFrom each cycle.
            m_Image.DOColor(m_ColorTo, m_Time).SetLoops(-1, m_LoopType).SetEase(m_EaseType).SetDelay(m_Delay);
        }

        if(m_Text != null)
        {
            m_Text.color = m_ColorFrom;

            m_Text.DOColor(m_ColorTo, m_Time).SetLoops(-1, m_LoopType).SetEase(m_EaseType).SetDelay(m_Delay);
        }

        if(m_SpriteRenderer != null)
        {
            m_SpriteRenderer.color = m_ColorFrom;

            m_SpriteRenderer.DOColor(m_ColorTo, m_Time).SetLoops(-1, m_LoopType).SetEase(m_EaseType).SetDelay(m_Delay);
        }
    }

    /// <summary>
    /// Clearing m_Running lets a later StartAction reset the start colour and build new tweens.
    /// </summary>
    public void StopAction()
    {
        m_Running = false;

        if(m_Image != null)
        {
            m_Image.DOKill();
        }

        if (m_Text != null)
        {
            m_Text.DOKill();
        }

        if (m_SpriteRenderer != null)
        {
            m_SpriteRenderer.DOKill();
        }
    }
}
