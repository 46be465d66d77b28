/*
 * Spell that sways its gun back and forth between 15 and -20 degrees on a ping-pong loop. After
 * 0.2 s it fires a bullet with a muzzle flash every 0.2 s until PackUp stops the firing coroutine
 * and hides the body, gun and vehicle.
 */
using UnityEngine;
using System.Collections;

public class Techies : Spells
{
	public GameObject m_Gun;
	public GameObject m_Vehicle;
	public GameObject m_Body;
	public Bullet m_GunFireBulletPrefab;
	public MuzzleFire m_GunMuzzle;
	public Transform m_GunFirePosition;
	

	
	public override void Start()
	{
		base.Start ();
		StopCoroutine("StartAnimation");
		StartCoroutine("StartAnimation");
		iTween.Stop (m_Gun.gameObject);
		m_Gun.transform.localRotation = Quaternion.Euler (0, 0, 15);
		iTween.RotateTo (m_Gun.gameObject, iTween.Hash(
			"z", -20f,
			"time", 0.8f,
			"easetype", iTween.EaseType.easeInOutQuad,
			"looptype",iTween.LoopType.pingPong,
			"islocal", true));
	}
	IEnumerator StartAnimation()
	{
		yield return new WaitForSeconds (0.2f);
		StopCoroutine("Fire");
		StartCoroutine ("Fire");



	}
	IEnumerator Fire()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.2f);
			Fire (m_GunFirePosition);
			m_GunMuzzle.Muzzle();
		}
	}
	public override void PackUp()
	{
		base.PackUp();
		StopCoroutine("Fire");
		m_Body.SetActive (false);
		m_Gun.SetActive (false);
		m_Vehicle.SetActive (false);
	}
	void Fire(Transform firePosition)
	{
		if (m_GunFireBulletPrefab == null)
						return;
		Bullet b = Instantiate (m_GunFireBulletPrefab);
		Destroy (b.gameObject, 2f);
		// Parenting to the fire point and then unparenting puts the bullet at the muzzle's world
		// position and rotation. That makes b.transform.right the muzzle's facing when it is
		// passed to Zoom.
		b.transform.parent = firePosition;
		b.transform.localPosition = Vector3.zero;
		b.transform.localRotation = Quaternion.identity;
		b.transform.parent = null;
		b.Zoom (b.transform.right);
		


	}
}
