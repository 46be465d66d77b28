/*
 * Fires an instant-hit enemy laser. Spawn casts a ray 20 units along the object's up direction
 * against the Auto layer. On a hit it places an explosion effect at the hit point and damages the
 * player vehicle unless the wave spell is on. Respawn activates the bullet and restarts a
 * one-second timer that calls Destroy, which stops the timer and deactivates the bullet.
 */
using UnityEngine;
using System.Collections;

public class LaserBullet : EnemyBullet
{

    public LaserEffect[] m_LaserEffects;

    public override void InitBullet()
    {
        base.InitBullet();
    }

    IEnumerator TimerDestroy()
    {
        yield return new WaitForSeconds(1.0f);
        Destroy();
    }

    public override void Respawn()
    {
        base.Respawn();
        this.gameObject.SetActive(true);

        // Stopping first keeps a single timer running when Respawn is called again within the
        // second.
        StopCoroutine("TimerDestroy");
        StartCoroutine("TimerDestroy");
    }

    public void Spawn()
    {
        int mask = 1 << LayerMask.NameToLayer("Auto");
        RaycastHit2D rayHit = Physics2D.Raycast(transform.position, transform.up, 20, mask);

        // A miss leaves fraction at 0, so only hits beyond the ray origin count.
        if (rayHit.fraction > 0)
        {
            Vector3 point = rayHit.point;
            // Puts the effect at z 2 regardless of the hit depth.
            point.z = 2;
            ExplosionEffect exp = BulletsCollector.Instance.GetExplosionEffect(m_ExplosionEffect);
            if (exp != null)
            {
                exp.transform.position = point;
                exp.transform.rotation = Quaternion.identity;
                exp.Emit(10);
            }

            if (!SpellManager.Instance.isSpellOn(SpellManager.eSpells.SPELL_WAVE))
            {
                Game.Instance.m_PlayerVehicle.TakeDamage(m_Damage, m_Owner);
            }
        }
    }

    public override void Destroy()
    {
        base.Destroy();
        StopCoroutine("TimerDestroy");
        this.gameObject.SetActive(false);
    }

    public override void Update()
    {

    }
}
