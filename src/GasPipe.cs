using UnityEngine;
using System.Collections;

public class GasPipe : Spells
{

	public float m_DamageTimer = 0.1f;

	// Use this for initialization
	public override void Start ()
	{
		base.Start ();

		StartCoroutine(Damager());
	}

	IEnumerator Damager()
	{
		while (true)
		{
			m_Damage = true;
			yield return new WaitForSeconds(m_DamageTimer);
			m_Damage = false;
		}

	}

	// Update is called once per frame
	void Update () {
	
	}
}
