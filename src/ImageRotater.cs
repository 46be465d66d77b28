/*
 * Spins this transform toward m_TargetAngle over m_Time with an endlessly looping tween, in local
 * or world space and optionally ignoring time scale. All its tweens are killed on destroy.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ImageRotater : MonoBehaviour
{
    public Vector3 m_TargetAngle = Vector3.zero;
    public float m_Time = 1.0f;

    public Ease m_EaseType = new Ease();
    public LoopType m_LoopType = new LoopType();
    public float m_Delay = 0f;

    public bool m_IgnoreTimeScale = false;

    public bool m_isLocal = true;

    void Start()
    {
        if(m_isLocal)
        {
            // FastBeyond360 keeps angles past 360 as full turns, so a target of 0,0,360 gives one
            // full spin per loop instead of none.
            transform.DOLocalRotate(m_TargetAngle, m_Time, RotateMode.FastBeyond360).SetEase(m_EaseType).SetLoops(-1, m_LoopType).SetDelay(m_Delay).SetUpdate(m_IgnoreTimeScale);
        }
        else
        {
            transform.DORotate(m_TargetAngle, m_Time, RotateMode.FastBeyond360).SetEase(m_EaseType).SetLoops(-1, m_LoopType).SetDelay(m_Delay).SetUpdate(m_IgnoreTimeScale);
        }
    }

    private void OnDestroy()
    {
        transform.DOKill();
    }
}
