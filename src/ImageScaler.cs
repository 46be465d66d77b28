/*
 * Tweens this transform's scale to m_Amount over m_Time. It loops forever when m_RepeatCount is -1
 * and otherwise runs the given number of times. The tween pauses while the object is disabled and
 * is killed on destroy.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ImageScaler : MonoBehaviour
{
    public Vector3 m_Amount = Vector3.zero;
    public float m_Time = 1.0f;

    public int m_RepeatCount = -1;

    public Ease m_EaseType = new Ease();
    public LoopType m_LoopType = new LoopType();
    public float m_Delay = 0f;

    public bool m_IgnoreTimeScale = false;

    void Start()
    {
        if (m_RepeatCount == -1)
        {
            transform.DOScale(m_Amount, m_Time).SetEase(m_EaseType).SetLoops(-1, m_LoopType).SetDelay(m_Delay).SetUpdate(m_IgnoreTimeScale);
        }
        else
        {
            // This branch uses the default Restart loop type, so m_LoopType only affects endless
            // loops.
            transform.DOScale(m_Amount, m_Time).SetEase(m_EaseType).SetLoops(m_RepeatCount).SetDelay(m_Delay).SetUpdate(m_IgnoreTimeScale);
        }
    }

    void OnDisable()
    {
        transform.DOPause();
    }

    void OnEnable()
    {
        transform.DOPlay();
    }

    private void OnDestroy()
    {
        transform.DOKill();
    }

    void Update()
    {
    }
}
