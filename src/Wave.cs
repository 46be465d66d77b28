/*
 * A damaging trigger. Entry is forwarded to the stay handler, so the effect repeats every physics
 * step while overlapping, such as 300 damage to an Enemy. Obstacles-tagged colliders are checked
 * for an Obstacle, a Breaker and a HitBlastObject in turn; Breaker-tagged ones are broken, and
 * enemy bullets are matched by layer rather than tag.
 */
using UnityEngine;

public class Wave : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        OnTriggerStay2D(other);
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.CompareTag("Enemy"))
        {
            Enemy enemy = other.GetComponent<Enemy>();
            if (enemy == null)
            {
                return;
            }
            enemy.TakeDamage(300);
        }
        else if (other.CompareTag("Obstacles"))
        {
            Obstacle obstacle = other.GetComponent<Obstacle>();
            if (obstacle != null)
            {
                if (obstacle.m_Destroyed)
                {
                    // An obstacle that is already destroyed ends the call, so its Breaker and
                    // HitBlastObject parts are skipped too.
                    return;
                }
                obstacle.Hit();
            }
            Breaker breaker = other.GetComponent<Breaker>();
            if (breaker != null)
            {
                breaker.Break();
            }
            HitBlastObject hitBlast = other.GetComponent<HitBlastObject>();
            if (hitBlast != null)
            {
                hitBlast.Hit();
            }
        }
        else if (other.CompareTag("Breaker"))
        {
            Breaker breaker = other.GetComponent<Breaker>();
            if (breaker != null)
            {
                breaker.Break();
            }
        }
        else if(other.gameObject.layer == LayerMask.NameToLayer("EnemyBullet"))
        {
            EnemyBullet enemyBullet = other.GetComponent<EnemyBullet>();
            enemyBullet.ExplodeAndDead();
        }
    }
}
