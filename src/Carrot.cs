/*
 * Replaces this carrot, 0.3 seconds after StartCarroting runs with m_Duplicate set, with three
 * mini carrot prefab copies scattered nearby that keep its rotation and its linear and angular
 * velocity, then destroys it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Carrot : MonoBehaviour {

    public GameObject m_MiniCarrotPrefab;

    public bool m_Duplicate = true;

    private Vector3 m_CarrotSpawnPosition = new Vector3();

    public void StartCarroting()
    {
        if (m_Duplicate)
            StartCoroutine(SpawnChildren());
    }

    System.Collections.IEnumerator SpawnChildren()
    {
        yield return new WaitForSeconds(0.3f);
        for (int i = 0; i < 3; i++)
        {
            GameObject miniCarrot;
            miniCarrot = Instantiate(m_MiniCarrotPrefab);
            // Each axis gets a fresh offset within ±0.6 units, and z stays zero, so the copies
            // share the original's depth.
            m_CarrotSpawnPosition.x = UnityEngine.Random.Range(-0.6f, 0.6f);
            m_CarrotSpawnPosition.y = UnityEngine.Random.Range(-0.6f, 0.6f);
            miniCarrot.transform.position = transform.position + m_CarrotSpawnPosition;
            miniCarrot.transform.rotation = transform.rotation;
            miniCarrot.GetComponent<Rigidbody2D>().velocity = GetComponent<Rigidbody2D>().velocity;
            miniCarrot.GetComponent<Rigidbody2D>().angularVelocity = GetComponent<Rigidbody2D>().angularVelocity;
        }
        Destroy(gameObject);
    }
}
