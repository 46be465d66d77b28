/*
 * On Start it swims 0.55 units left in local space over 2 s at linear speed, then ping-pongs back.
 * FishDirectionChange, its oncomplete callback, mirrors the fish by negating localScale.x.
 */
using UnityEngine;

public class OceanGlassFish : MonoBehaviour
{
	public GameObject	m_Head;
	public GameObject	m_Tail;
	public GameObject	m_FinDown1;
	public GameObject	m_FinDown2;
	public GameObject	m_FinTop;

	private void Start()
	{
		FishMove();        
	}

	void FishMove()
	{
		iTween.MoveBy(gameObject, iTween.Hash(
			"x", -0.55f,
			"time", 2f,
			"easetype", iTween.EaseType.linear,
			"oncomplete", "FishDirectionChange",
			"islocal", true,
			"looptype",
			iTween.LoopType.pingPong));
	}

	void FishDirectionChange()
	{
		Vector3 ls = transform.localScale;
		ls.x *= -1f;
		transform.localScale = ls;
	}

	private void Update()
	{
		
	}
}
