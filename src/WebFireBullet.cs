/*
 * Runs an enemy web projectile that respawns at zero scale and, once fired, grows to three times
 * its size over one second while dropping 15 units with a bounce over two seconds. The iTween
 * calls drive both motions, and every reset path stops them first. While not destroyed, it damages
 * the player's vehicle on touching an "Auto"-tagged collider.
 */
using UnityEngine;

public class WebFireBullet : EnemyBullet
{
    public override void InitBullet()
    {
        base.InitBullet();
    }

    //_____________________________________
    public override void Destroy()
    {
        m_Fired = false;
        base.Destroy();
    }

    //_____________________________________
    public override void Respawn()
    {
        base.Respawn();

        // Stops a tween left over from the previous life so it cannot move or regrow the bullet
        // after respawn.
        iTween.Stop(gameObject);

        m_Fired = false;
        transform.localScale = Vector3.zero;
    }

    //_____________________________________
    public override void Fire(Vector3 dir)
    {
        m_Fired = true;

        iTween.Stop(gameObject);
        iTween.ScaleTo(gameObject, iTween.Hash("scale", new Vector3(3f, 3f, 3f), "time", 1.0f));
        iTween.MoveBy(gameObject, iTween.Hash("y", -15f, "time", 2f, "easetype", iTween.EaseType.easeOutBounce));
    }

    //_____________________________________
    public override void OnTriggerEnter2D(Collider2D other)
    {
        if (m_Destroyed == true)
            return;

        if (other.CompareTag("Auto"))
        {
            // The bullet is not destroyed here, so each new trigger entry deals damage again.
            Game.Instance.m_PlayerVehicle.TakeDamage(m_Damage, m_Owner);
        }
    }

    //_____________________________________
    public override void ExplodeAndDead()
    {
        iTween.Stop(gameObject);

        Destroy();
    }

    public bool m_Fired;
}
