/*
 * A coroutine started in Start loops forever on a 4-second cycle. It turns emission off and waits
 * 2s, then hops the object up 0.2 units and turns both particle systems on. After 2 more seconds
 * it settles back down.
 */
using UnityEngine;
using System.Collections;

public class SmokeCastle : MonoBehaviour {

	public ParticleSystem m_ParticleSystem1;
	public ParticleSystem m_ParticleSystem2;
	
	void Start () 
	{
		StartCoroutine( Smoker() );
	}

	IEnumerator Smoker()
	{
		while( true )
		{
			m_ParticleSystem1.enableEmission = false;
			m_ParticleSystem2.enableEmission = false;
			
			yield return new WaitForSeconds( 2.0f );
			
			iTween.MoveBy( gameObject, iTween.Hash( "y", 0.2f, "time", 0.2f, "easetype", iTween.EaseType.easeInQuad ) ); 	
			m_ParticleSystem1.enableEmission = true;
			m_ParticleSystem2.enableEmission = true;
			
			yield return new WaitForSeconds( 2.0f );
			
			iTween.MoveBy( gameObject, iTween.Hash( "y", -0.2f, "time", 0.2f, "easetype", iTween.EaseType.easeInQuad ) ); 	
		}	
	}

	void Update () 
	{
		
	}
}
