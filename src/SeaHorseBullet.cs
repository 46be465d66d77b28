/*
 * A physics projectile held kinematic and motionless until Fire, which makes it dynamic, grows it
 * to scale 3 over 0.3 s regardless of timeScale, detaches it and pushes it along its negative x
 * with a force of 2200.
 */
using UnityEngine;

public class SeaHorseBullet : EnemyBullet
{
    public override void InitBullet()
    {
        base.InitBullet();
    }

    public override void Respawn()
    {
        base.Respawn();
        // Woken, then zeroed, so a reused bullet starts still.
        GetComponent<Rigidbody2D>().WakeUp();
        GetComponent<Rigidbody2D>().isKinematic = true;
        GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        GetComponent<Rigidbody2D>().angularVelocity = 0f;
    }

    public override void Fire(Vector3 dir)
    {
        GetComponent<Rigidbody2D>().isKinematic = false;
        iTween.ScaleTo(gameObject, iTween.Hash("x", 3f, "y", 3f, "z", 3f, "islocal", true, "time", 0.3f, "ignoretimescale", true));
        transform.parent = null;
        GetComponent<Rigidbody2D>().AddForce(-transform.right * 2200f);
    }

    public override void Destroy()
    {
        base.Destroy();
        GetComponent<Rigidbody2D>().Sleep();
    }

    // Update is called once per frame
    public override void Update()
    {
    }
}
