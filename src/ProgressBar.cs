using UnityEngine;

public class ProgressBar : MonoBehaviour
{
    float m_InitialScale;

    void Awake()
    {
        m_InitialScale = transform.localScale.y;

    }

    public void UpdateBar(float val)
    {
        val = Mathf.Clamp(val, 0, 1);
        Vector3 scale = transform.localScale;
        scale.y = m_InitialScale * val;
        transform.localScale = scale;
    }

    void Update()
    {
    }
}
