/*
 * Each frame casts a ray down onto the Ground layer within m_DistancetoGround and turns the object
 * so its up axis matches the normal of the surface it hits.
 */
using UnityEngine;

public class StraightUpGround : MonoBehaviour
{

	public Transform m_RayCastPosition = null;
	public float m_DistancetoGround;

	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		RaycastHit2D hit = Physics2D.Raycast(m_RayCastPosition.position, -Vector2.up, m_DistancetoGround, 1<<LayerMask.NameToLayer("Ground"));
						
		if(hit.collider!=null)
		{
			transform.up = hit.normal;
		}
	}
}
