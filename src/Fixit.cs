using UnityEngine;
using System.Collections;

public class Fixit : Spells
{

	public float m_HealTimer = 0.1f;

	// Use this for initialization
	public override void Start ()
	{
		base.Start ();

		StartCoroutine(Healer());
	}

	IEnumerator Healer()
	{
		Vehicle vehicle = FindObjectOfType<Vehicle>();
		
		while (true)
		{
			m_Damage = true;
			vehicle.AddHealth (10);
			yield return new WaitForSeconds(m_HealTimer);
			m_Damage = false;
		}

	}

	// Update is called once per frame
	void Update () {
	
	}
}
