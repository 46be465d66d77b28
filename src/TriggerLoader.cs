/*
 * Spawns a prefab from Resources the first time a collider tagged Auto enters, places it under
 * this object's grandparent at the set local position and rotation, then unloads unused assets.
 */
using UnityEngine;

public class TriggerLoader : MonoBehaviour
{
	public bool m_Activated;

	public string m_ResourceName = string.Empty;

	public Vector3 m_Position = Vector3.zero;

	public Vector3 m_EulerAngles = Vector3.zero;

	private void Start()
	{
	}

	private void OnTriggerEnter2D(Collider2D collider)
	{
		if (collider.gameObject.CompareTag("Auto") && !m_Activated)
		{
			// Set even if the load fails, so a missing resource is not retried on later entries.
			m_Activated = true;
			GameObject prefab = Resources.Load(m_ResourceName) as GameObject;
			if (prefab != null)
			{
				GameObject instance = Object.Instantiate<GameObject>(prefab);
				// Requires this object to have a parent and a grandparent; position and rotation
				// below are relative to the grandparent.
				instance.transform.parent = transform.parent.parent;
				instance.transform.localPosition = m_Position;
				instance.transform.localRotation = Quaternion.Euler(m_EulerAngles);
			}
			prefab = null;
			Resources.UnloadUnusedAssets();
		}
	}

	private void Update()
	{
	}
}
