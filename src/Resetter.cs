/*
 * Awake records the local position, rotation and scale, plus the kinematic flag when a Rigidbody2D
 * exists; Resete puts them all back.
 */
using UnityEngine;

public class Resetter : MonoBehaviour
{
    public Vector3 m_StartPosition;
    public Quaternion m_StartRotation;
    public Vector3 m_StartScale;
    public bool m_InitialRigidBodyKinematic;

    void Awake()
    {
        // Local values are used, so the reset is relative to the parent.
        m_StartPosition = transform.localPosition;
        m_StartRotation = transform.localRotation;
        m_StartScale = transform.localScale;
        if (GetComponent<Rigidbody2D>() != null)
        {
            m_InitialRigidBodyKinematic = GetComponent<Rigidbody2D>().isKinematic;
        }
    }

    public void Resete()
    {
        transform.localPosition = m_StartPosition;
        transform.localRotation = m_StartRotation;
        transform.localScale = m_StartScale;
        if (GetComponent<Rigidbody2D>() != null)
        {
            // Velocities are zeroed so the restored object does not keep the motion it had before
            // the reset.
            GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            GetComponent<Rigidbody2D>().angularVelocity = 0;
            GetComponent<Rigidbody2D>().isKinematic = m_InitialRigidBodyKinematic;
        }
    }
}
