/*
 * Obstacle that starts falling when it enters a "StartAction" trigger, damages the player vehicle
 * on contact with an "Auto"-tagged collider, and then breaks apart. Contact calls TakeDamage and
 * then Hit, which marks the coconut destroyed so later contacts do nothing, spawns a splash and
 * scatters the bodies in m_CoconutSet. Landing on "Ground" starts a one-second timer, after which
 * continued ground contact freezes the body and turns its collider into a trigger.
 */
using UnityEngine;
using System.Collections;

public class Coconut : Obstacle {
    public Rigidbody2D[] m_CoconutSet;

    public GameObject m_SplashPrefab;

    private bool m_TakeRest;

    private Vector2 m_Force = new Vector2();

    private void Start() {
    }
    
    public override void Hit() {
        if (!m_Active) {
            return;
        }

        if (m_Destroyed) {
            return;
        }

        // The death is recorded at the coconut's position before it is marked destroyed.
        KillStreak.Instance.AddDeath(this.transform.position);

        m_Destroyed = true;

        Instantiate(m_SplashPrefab, this.transform.position, Quaternion.identity);

        if (Game.Instance.m_PlayerVehicle == null) {
            return;
        }

        // Each body becomes dynamic and gets a random push of -200 to 200 on each axis plus a
        // torque of -200 to 250. With no player vehicle the method returns before this scatter and
        // before the delayed Destroy.
        int count = m_CoconutSet.Length;
        for (int i = 0; i < count; i++) {
            Rigidbody2D rb2d     = m_CoconutSet[i];
            rb2d.isKinematic     = false;
            m_Force.x            = Random.Range(-200f, 200f);
            m_Force.y            = Random.Range(-200f, 200f);
            rb2d.AddForce(m_Force);
            rb2d.AddTorque(Random.Range(-200f, 250f));
        }

        Destroy(this.gameObject, 3f);
    }

    private void OnCollisionStay2D(Collision2D coll) {
        if (coll.collider.CompareTag("Ground")) {
            // m_TakeRest is set only by Rester, one second after a ground hit, so the coconut can
            // still bounce before it is frozen in place.
            if (m_TakeRest) {
                GetComponent<Rigidbody2D>().isKinematic     = true;
                GetComponent<Collider2D>().isTrigger        = true;
            }
        }
    }

    private void OnCollisionEnter2D(Collision2D coll) {
        if (coll.collider.CompareTag("Ground")) {
            StartCoroutine(Rester());
        }

        if (coll.collider.CompareTag("Auto")) {
            // m_Destroyed stops a second contact from dealing damage again. TakeDamage runs before
            // Hit's own checks.
            if (!m_Destroyed) {
                ObjectIDCard idCard = GetComponent<ObjectIDCard>();

                Game.Instance.m_PlayerVehicle.TakeDamage(m_Damage, idCard.m_ObjectID);

                Hit();
            }
        }
    }

    IEnumerator FallDown() {
        // Waits a random 0.1 to 0.25 seconds, then makes the body dynamic and gives it a rightward
        // push of 100.
        float delay = Random.Range(0.1f, 0.25f);
        yield return new WaitForSeconds(delay);
        GetComponent<Rigidbody2D>().isKinematic = false;
        GetComponent<Rigidbody2D>().AddForce(Vector3.right*100);
    }

    IEnumerator Rester() {
        yield return new WaitForSeconds(1);
        m_TakeRest = true;
    }

    private void OnTriggerEnter2D(Collider2D other) {
        if (other.CompareTag("StartAction") == true) {
            StartCoroutine(FallDown());
            m_Active = true;
        }

        if (other.CompareTag("EndAction") == true) {
            Destroy(this.gameObject);
        }

        if (other.CompareTag("Auto")) {
            if (!m_Destroyed) {
                ObjectIDCard idCard = GetComponent<ObjectIDCard>();

                Game.Instance.m_PlayerVehicle.TakeDamage(m_Damage, idCard.m_ObjectID);

                Hit();
            }
        }
    }
}
