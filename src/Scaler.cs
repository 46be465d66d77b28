/*
 * Runs once at Start. It multiplies the current scale by the screen aspect over
 * m_NativeAspectRatio, adding 0.1 on x; 1920×1080 gives about 1.43 on x and 1.33 on y, with z set
 * to 1.
 */
using UnityEngine;

public class Scaler : MonoBehaviour
{
    Vector3 m_LocalScale;

    public float m_NativeAspectRatio = 1.333f;

    void Start()
    {
        SetScale();
    }

    void SetScale()
    {
        float aspectRatio = (float)Screen.width / Screen.height;
        float scaleFactor = aspectRatio / m_NativeAspectRatio;
        float x = (scaleFactor + 0.1f) * transform.localScale.x;
        float y = scaleFactor * transform.localScale.y;

        m_LocalScale.x = x;
        m_LocalScale.y = y;
        m_LocalScale.z = 1;
        transform.localScale = m_LocalScale;
    }
}
