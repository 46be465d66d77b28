/*
 * On Start, parents this object to m_MainCamera at its origin so it moves with the camera.
 */
using UnityEngine;

public class XFollow : MonoBehaviour
{
    public Camera m_MainCamera;

    //_____________________________________
    void Start()
    {
        transform.parent = m_MainCamera.transform;
        transform.localPosition = Vector3.zero;
    }
}
