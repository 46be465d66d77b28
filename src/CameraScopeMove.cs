/*
 * Shifts this object's local height by the camera's zoom change since Start, scaled by
 * m_HeightChange.
 */
using UnityEngine;

public class CameraScopeMove : MonoBehaviour {

    public float m_HeightChange = 1.0f;
    private float m_StartZoom = 8.0f;

    public Camera m_MainCamera;
    float m_StartHeight;

    void Start() {
        m_StartHeight = transform.localPosition.y;
        m_StartZoom = m_MainCamera.orthographicSize;
    }

	// Update is called once per frame
	void Update () {
        // Example: size 8 becomes 10 with factor 0.5, so the height rises 1 above its start.
        float diff = m_MainCamera.orthographicSize - m_StartZoom;
        float newHeight = (m_StartHeight + (diff * m_HeightChange));
        Vector3 pos = transform.localPosition;
        pos.y = newHeight;
        transform.localPosition = pos;

	}
}
