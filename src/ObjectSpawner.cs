/*
 * Holds a spawn description (object type, position, scale, rotation, level) and reports it once to
 * DynamicLoader.ObjectHit when a collider tagged "Auto" enters its trigger. In endless mode the
 * stored x is first rebuilt from the spawner's own x plus 40. Any EndlessGeneratorRecursive on the
 * same object is advanced on every such entry, even after the report has been sent.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectSpawner : MonoBehaviour {
	public bool	m_Activated;
	public DynamicLoader.eObjectName		  m_Object;

	public class ChildInfo
	{
		public DynamicLoader.eObjectName m_ObjectName;
		public Vector3 m_Position;
		public Vector3 m_LocalScale;
		public Quaternion m_Rotation;
	}


	public List<ChildInfo> m_ChildInfos;
	public Vector3	m_Position = Vector3.zero;
	public Vector3	m_LocalScale = Vector3.zero;
	public Quaternion m_Rotation = Quaternion.identity;
	public int		m_CurrentLevel = -1;

	public float	m_ExpireTime = 10f;


	private void OnTriggerEnter2D(Collider2D collider)
	{
		if(collider.gameObject.CompareTag("Auto")) {
			if(Game.Instance.m_Endless) {
				SetEndlessPositions();
			}

			EndlessGeneratorRecursive generator = GetComponent<EndlessGeneratorRecursive>();

			if(generator) {				
				generator.SetNextActive();
			}
			// While m_Activated is true, further Auto entries never reach ObjectHit.
			if(!m_Activated) {
				m_Activated = true;
				DynamicLoader.Instance.ObjectHit(this);
			}
		}
	}

	private void SetEndlessPositions()
	{
		m_Position.x = gameObject.transform.position.x;
		m_Position.x += 40f;		
	}

	public void SetObjectSpawner(float spawnDistance, 
		DynamicLoader.eObjectName objectType, 
		Vector3 position, 
		Quaternion rotation, 
		Vector3 localScale, 
		int currentLevel)
	{
		m_Object = objectType;
		m_Position = position;
		m_LocalScale = localScale;
		m_Rotation = rotation;
		m_CurrentLevel = currentLevel;

		Vector3 localPosition = position;
		// The spawner sits spawnDistance to the left of the target, so it is reached first:
		// position.x 50 with spawnDistance 20 puts it at local x 30.
		localPosition.x -= spawnDistance;
		transform.localPosition = localPosition;
	}
}
