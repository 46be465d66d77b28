/*
 * Holds ordered stones; a hit on one releases every stone from index 0 through its id.
 */
using UnityEngine;

public class Stones : Obstacle 
{
	public Stone[] m_StoneOrder;

	void Deactivate()
	{
		// Gives each stone its array index as id and this group as parent, which StoneHit and
		// Stone rely on.
		int size = m_StoneOrder.Length;
		for(int i=0; i < size; i++)
		{
			Stone stone = m_StoneOrder[i];
			stone.m_Id = i;
			stone.m_StonesParent = this;
		}
	}

	public void StoneHit(int id)
	{
		for(int i=0; i <= id;i++)
		{
			Stone stone = m_StoneOrder[i];
			stone.gameObject.layer = LayerMask.NameToLayer("Decoration");
			stone.GetComponent<Rigidbody2D>().isKinematic = false;
			stone.GetComponent<Collider2D>().isTrigger = false;
			Destroy(stone.gameObject,5f);
		}
	}

	public void Activate()
	{
		
	}

	public override void Update ()
	{
	
	}
}
