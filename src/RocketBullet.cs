/*
 * A bullet whose Reset only makes its rigidbody kinematic; Ress simply calls Respawn.
 */
using UnityEngine;

public class RocketBullet : Bullet
{
    public void Ress()
    {
        Respawn();
    }

    public override void Reset()
    {
        if(m_RigidBody != null)
        {
            m_RigidBody.isKinematic = true;
        }
    }
}
