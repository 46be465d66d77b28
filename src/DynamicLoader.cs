using System.Collections.Generic;
using UnityEngine;

public class DynamicLoader : MonoBehaviour
{
	public enum eObjectName
	{
		O_BOSS_SEA_HORSE,
		O_TOTAL
	}

	public static DynamicLoader Instance = null;

	public int m_CurrentLoadIndex;

	private bool m_Spawn = true;

	void Awake()
	{
		if (Instance == null)
		{
			Instance = this;
		}
	}

	public void Parse()
	{
	}

	public void FillObjectPool()
	{
	}

	public void ObjectHit(ObjectSpawner spawner)
	{
		if (!m_Spawn)
		{
			return;
		}
	}

	public void YesSpawn()
	{
		m_Spawn = true;
	}

	public void NoSpawn()
	{
		m_Spawn = false;
	}

	public void Reset()
	{
		ObjectSpawner[] spawners = FindObjectsOfType<ObjectSpawner>();
		for (int i = 0; i < spawners.Length; i++)
		{
			spawners[i].m_Activated = false;
		}
	}

	public void DestroyAll()
	{
		List<GameObject> children = new List<GameObject>();
		foreach (Transform child in transform)
		{
			children.Add(child.gameObject);
		}
		for (int i = 0; i < children.Count; i++)
		{
			Destroy(children[i]);
		}
	}

	public Sprite GetPreviewImage(eObjectName objectName)
	{
		return null;
	}
}
