/*
 * A punch hitbox that extends along x from scale 0 to 1 and retracts, hitting what it touches only
 * while m_Punching is set. Punch starts the extend tween, PunchComplete chains the retract and
 * FinishPunch clears the flag, so a new punch is refused until both tweens finish.
 */
using UnityEngine;

public class SinglePunch : MonoBehaviour
{
    public bool m_Punching;
    public float m_PunchTime = 0.5f;
    public float m_RelaxTime = 0.3f;

    public iTween.EaseType m_PunchEaseType = iTween.EaseType.punch;

    // Use this for initialization
    private void Start()
    {
        // Starts collapsed to zero width.
        ScalePunch(0f);
    }

    public void Punch()
    {
        if (m_Punching)
            return;
        m_Punching = true;
        // Stopping existing tweens first leaves only this ValueTo driving the scale.
        iTween.Stop(gameObject);
        iTween.ValueTo(gameObject, iTween.Hash("from", transform.localScale.x, "to", 1.0f,
        "time", m_PunchTime,
        "easetype", m_PunchEaseType,
        "oncomplete", "PunchComplete",
        "onupdate", "ScalePunch"));
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (!m_Punching)
            return;

        if (other.CompareTag("Obstacles"))
        {
            Obstacle obstacle = other.GetComponent<Obstacle>();
            obstacle.Hit();
        }

        if (other.CompareTag("Triggers"))
        {
            // Only LockRelease is checked for null; Obstacles and Enemy objects must carry their
            // component.
            LockRelease triggerObject = other.GetComponent<LockRelease>();
            if(triggerObject != null)
                triggerObject.Release();
        }

        if (other.CompareTag("Enemy"))
        {
            Enemy enemy = other.GetComponent<Enemy>();
            // -dir points from the enemy back toward the hitbox, and the strength passed is the
            // current x scale at contact.
            Vector2 dir = (enemy.transform.position - transform.position).normalized;
            enemy.Punch(transform.localScale.x, -dir);
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (!m_Punching)
            return;

        if (collision.gameObject.CompareTag("Enemy"))
        {
            Enemy enemy = collision.gameObject.GetComponent<Enemy>();
            enemy.Punch(transform.localScale.x, collision.contacts[0].normal);
        }
    }

    private void ScalePunch(float scale)
    {
        // Z scale is 0 and y is fixed at 1; only x is animated.
        transform.localScale = new Vector3(scale, 1f, 0f);
    }

    private void PunchComplete()
    {
        iTween.ValueTo(gameObject, iTween.Hash("from", transform.localScale.x, "to", 0f,
        "time", m_RelaxTime,
        "oncomplete", "FinishPunch",
        "onupdate", "ScalePunch"));
    }

    private void FinishPunch()
    {
        m_Punching = false;
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
