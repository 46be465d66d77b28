/*
 * A sprite effect that, once Animate is called, slides along its right axis while fading to
 * transparent, then destroys itself. Touching a Collectables- or Enemy-tagged collider destroys it
 * early.
 */
using System.Collections;
using UnityEngine;

public class RunFire : MonoBehaviour
{

    public SpriteRenderer m_Image;
    public float m_MoveBy = 1.0f;
    public float m_MoveSpeed = 2.0f;
    public int m_Damage = 30;

    void Start()
    {
        m_Image = GetComponent<SpriteRenderer>();
    }

    public void Animate()
    {
        StartCoroutine(Animator());
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Collectables") || other.CompareTag("Enemy"))
        {
            SelfDestroy();
        }
    }

    IEnumerator Animator()
    {
        float distanceMoved = 0;
        var from = Color.white;
        var to = Color.white;
        to.a = 0;

        // Fetched again because Animate may run before Start has set it.
        m_Image = GetComponent<SpriteRenderer>();
        while (distanceMoved < m_MoveBy)
        {
            // Distance grows by speed times frame time, so with m_MoveBy 1 and speed 2 the fade
            // completes after about 0.5 s of summed frame time.
            distanceMoved += m_MoveSpeed * Time.deltaTime;
            Vector3 pos = transform.position;
            pos += transform.right * m_MoveSpeed * Time.deltaTime;
            transform.position = pos;
            m_Image.color = Color.Lerp(from, to, distanceMoved / m_MoveBy);
            yield return new WaitForSeconds(0.01f);
        }

        SelfDestroy();
    }

    public void SelfDestroy()
    {
        Destroy(gameObject);
    }

    void Update()
    {
    }
}
