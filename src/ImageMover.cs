/*
 * Moves this transform by m_Amount in world or local space with an endlessly looping tween, and
 * kills that tween when the object is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ImageMover : MonoBehaviour
{
    public Vector3 m_Amount = Vector3.zero;
    public float m_Time = 1.0f;

    public Ease m_EaseType = new Ease();
    public LoopType m_LoopType = new LoopType();
    public float m_Delay = 0f;

    public bool m_isLocal = false;

    private Tweener m_Tweener = null;

    void Start ()
    {
        if (m_Tweener != null)
        {
            m_Tweener.Kill();
            m_Tweener = null;
        }

        if (m_isLocal)
        {
            // The blendable variant adds an offset instead of aiming at a fixed position, so it
            // can run alongside other move tweens on the same transform.
            m_Tweener = transform.DOBlendableLocalMoveBy(m_Amount, m_Time).SetEase(m_EaseType).SetLoops(-1, m_LoopType).SetDelay(m_Delay);
        }
        else
        {
            m_Tweener = transform.DOBlendableMoveBy(m_Amount, m_Time).SetEase(m_EaseType).SetLoops(-1, m_LoopType).SetDelay(m_Delay);
        }
    }

    private void OnDestroy()
    {
        if (m_Tweener != null)
        {
            m_Tweener.Kill();
            m_Tweener = null;
        }
    }
}
