/*
 * Records each distinct ID-carded object that enters a trigger range and raises a static event for
 * it. ScaleUp empties the list and grows the range from zero back to its scene scale, so objects
 * inside are met again as the range expands.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class EnemyDetector : MonoBehaviour
{
	public delegate void ObjectAddHandler(ObjectIDCard newObject);
	/// <summary>
	/// Static, so every listener hears about objects from every detector.
	/// </summary>
	public static event ObjectAddHandler On_ObjectAddNew;

	public float m_ScaleTime = 1f;
	public List<ObjectIDCard> m_Objects = new List<ObjectIDCard>();

	/// <summary>
	/// Scene scale captured at Awake; ScaleUp grows back to it.
	/// </summary>
	private Vector3 m_Scale;

	void Awake()
	{
		m_Scale = transform.localScale;
	}

	// A fresh sweep: the range grows from nothing and reports again what it meets.
	public void ScaleUp()
	{
		m_Objects.Clear();
		transform.DOKill();
		transform.localScale = Vector3.zero;
		transform.DOScale(m_Scale, m_ScaleTime);
	}

	public void ClearObjects()
	{
		m_Objects.Clear();
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		// Searches upward too, so a hit on a child collider counts its owner only once.
		ObjectIDCard idCard = other.GetComponentInParent<ObjectIDCard>();
		if (idCard == null || m_Objects.Contains(idCard))
		{
			return;
		}

		m_Objects.Add(idCard);
		if (On_ObjectAddNew != null)
		{
			On_ObjectAddNew(idCard);
		}
	}
}
