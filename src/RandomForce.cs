/*
 * Every 2 s pushes the Rigidbody2D along -x by a random amount between m_Force1 and m_Force2; the
 * defaults give a shove of up to 10 either way.
 */
using UnityEngine;
using System.Collections;

public class RandomForce : MonoBehaviour
{
    public float m_Force1 = -10f;
    public float m_Force2 = 10f;

    void Start()
    {
        StartCoroutine(RandomForceCoroutine());
    }

    IEnumerator RandomForceCoroutine()
    {
        while (true)
        {
            GetComponent<Rigidbody2D>().AddForce(-Vector2.right * Random.Range(m_Force1, m_Force2));
            yield return new WaitForSeconds(2f);
        }
    }
    void Update()
    {
    }
}
