/*
 * Pushes the leaf's Rigidbody2D in a random direction once a second for as long as the object
 * lives.
 */
using UnityEngine;
using System.Collections;

public class Leaf : MonoBehaviour
{

	Vector2 m_Force = Vector2.zero;
	// Use this for initialization
	void Start ()
	{

		StartCoroutine (LeafAnimation ());
	}


	
	IEnumerator LeafAnimation()
	{

		while(true)
		{

			m_Force.x = Random.Range(-5.0f, 5.0f);
			// y is never negative, so a push never points down.
			m_Force.y = Random.Range(0 , 5.0f);

			GetComponent<Rigidbody2D>().AddForce(m_Force);

			yield return new WaitForSeconds(1.0f);
		}
	}
}
