/*
 * Tweens the color of whichever SpriteRenderer, UI Image or TextMesh sits on the same object, each
 * cached once in Awake. The alpha overload copies the current color, replaces only its alpha and
 * hands off to the color overload. That overload first kills running tweens, then either sets the
 * color at once or starts a linear DOTween fade with optional delay and time-scale independence.
 */
using UnityEngine;
using DG.Tweening;

public class ColorBlender : MonoBehaviour {
    private SpriteRenderer  m_Image;
    private TextMesh        m_TextMesh;
    private UnityEngine.UI.Image m_ImageRenderer;

    void Awake() {
        m_Image     = GetComponent<SpriteRenderer>();
        m_TextMesh  = GetComponent<TextMesh>();
        m_ImageRenderer = GetComponent<UnityEngine.UI.Image>();
    }

    public void ColorBlend(float alpha, float time, bool immediate = false, float delay = 0, LoopType looptype = LoopType.Yoyo, bool ignoreTimeScale = false) {
        Color to = Color.white;
        // The sprite wins over the UI Image, which wins over the TextMesh. With none present the
        // target starts from white.
        if (m_Image != null) {
            to              = m_Image.color;
        }else
        if (m_ImageRenderer != null) {
            to              = m_ImageRenderer.color;
        }else
        if (m_TextMesh != null) {
            to              = m_TextMesh.color;
        }
        to.a            = alpha;

        ColorBlend(to, time, immediate, delay, looptype,ignoreTimeScale);
    }

    public void ColorBlend(Color to, float time, bool immediate = false, float delay = 0, LoopType looptype = LoopType.Yoyo, bool ignoreTimeScale = false) {
        Stop();
        // Only the sprite and the UI Image are changed here and below; a TextMesh just supplies
        // the starting color.
        if (immediate == true) {
            if (m_Image != null) {
                m_Image.color = to;
            }

            if (m_ImageRenderer != null) {
                m_ImageRenderer.color = to;
            }
        }else {
            if (m_Image != null) {
                // Incremental is used as the single-run mode and any other loop type repeats
                // forever. For example, ColorBlend(0f, 0.5f) pulses to transparent and back until
                // Stop is called.
                if (looptype == LoopType.Incremental) {
                    m_Image.DOColor(to, time).SetEase(Ease.Linear).SetDelay(delay).SetUpdate(ignoreTimeScale);
                }else {
                    m_Image.DOColor(to, time).SetLoops(-1, looptype).SetEase(Ease.Linear).SetDelay(delay).SetUpdate(ignoreTimeScale);
                }
                
            }

            if (m_ImageRenderer != null) {
                if (looptype == LoopType.Incremental) {
                    m_ImageRenderer.DOColor(to, time).SetEase(Ease.Linear).SetDelay(delay).SetUpdate(ignoreTimeScale);
                }else {
                    m_ImageRenderer.DOColor(to, time).SetLoops(-1, looptype).SetEase(Ease.Linear).SetDelay(delay).SetUpdate(ignoreTimeScale);
                }
            }
        }
    }

    public void Stop() {
        if (m_Image != null) {
            m_Image.DOKill();
        }

        if (m_ImageRenderer != null) {
            m_ImageRenderer.DOKill();
        }
    }
}
