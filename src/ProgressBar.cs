/*
 * Scales the object's y between zero and the y scale captured in Awake; progress is clamped to
 * 0–1, so 0.5 gives half height.
 */
using UnityEngine;

public class ProgressBar : MonoBehaviour
{
    float m_InitialScale;

    void Awake()
    {
        m_InitialScale = transform.localScale.y;

    }

    public void UpdateBar(float progress)
    {
        progress = Mathf.Clamp(progress, 0, 1);
        Vector3 scale = transform.localScale;
        scale.y = m_InitialScale * progress;
        transform.localScale = scale;
    }

    void Update()
    {
    }
}
