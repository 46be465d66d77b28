/*
 * Runs a turret companion spell. On Start, a coroutine drops a seat and a falling body in from
 * above with DOTween tweens, then swaps the falling body for the seated body and gun and swings
 * the gun into place. After that it starts endless recoil and sweep tweens and a firing loop. The
 * loop spawns a bullet at the muzzle every 0.1 seconds and flashes the muzzle sprite for 0.05
 * seconds. PackUp stops firing and hides every part, and OnDestroy kills the tweens on them.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class Companion : Spells
{

	public GameObject m_FallBody;
	public GameObject m_Body;
	public GameObject m_Seat;
	public GameObject m_Gun;

	public Transform m_GunFirePosition;
	public SpriteRenderer m_GunFireMuzzle;
	public Bullet m_GunFireBulletPrefab;

	private Vector3 m_BulletLocalScale = new Vector3(1, 1, 1);

	public override void Start ()
	{
		base.Start ();
		
		// The coroutines are started by name so that StopCoroutine with the same string can end
		// them; PackUp uses this to stop "Fire".
		StopCoroutine("StartAnimation");
		StartCoroutine("StartAnimation");
	}
	
	IEnumerator StartAnimation()
	{
		Vector3 target = Vector3.zero;

		m_FallBody.SetActive(true);
		m_Body.SetActive(false);
		m_Gun.SetActive(false);
		m_Seat.SetActive(true);

		target.y = 10;
		m_Seat.transform.localPosition = target;
		m_FallBody.transform.localPosition = target;

		m_Seat.transform.DOLocalMoveY(-0.3f, 0.5f).SetEase(Ease.InOutBounce);
		yield return new WaitForSeconds(0.5f);

		target.x = 0.13f;
		target.y = -0.31f;
		m_FallBody.transform.DOLocalMove(target, 0.5f).SetEase(Ease.InOutBounce);
		yield return new WaitForSeconds(0.5f);
		
		m_FallBody.SetActive(false);
		m_Body.SetActive(true);
		m_Gun.SetActive(true);

		// The gun starts tilted to 105 degrees and springs back to -5 degrees with an elastic
		// ease.
		m_Gun.transform.localRotation = Quaternion.Euler(0, 0, 105);
		
		target.x = target.y = 0;
		target.z = -5;
		m_Gun.transform.DORotate(target, 0.5f, RotateMode.Fast).SetEase(Ease.OutElastic);
		yield return new WaitForSeconds(0.6f);

		// A loop count of -1 repeats forever, so the recoil and the 25-degree sweep run until the
		// tweens are killed.
		m_Gun.transform.DOLocalMoveX(-0.1f, 0.1f).SetEase(Ease.OutQuint).SetLoops(-1, LoopType.Yoyo);
		target.z = 25;
		m_Gun.transform.DORotate(target, 0.8f, RotateMode.Fast).SetEase(Ease.InOutCubic).SetLoops(-1, LoopType.Yoyo);

		StopCoroutine("Fire");
		StartCoroutine("Fire");
		
	}
	
	IEnumerator Fire()
	{
		while (true)
		{
			yield return new WaitForSeconds(0.1f);
			Fire(m_GunFirePosition);
			m_GunFireMuzzle.enabled = true;
			yield return new WaitForSeconds(0.05f);
			m_GunFireMuzzle.enabled = false;
			
		}
	}

	public override void PackUp ()
	{
		base.PackUp ();
		StopCoroutine("Fire");
		
		m_FallBody.SetActive(false);
		m_Body.SetActive(false);
		m_Gun.SetActive(false);
		m_Seat.SetActive(false);
	}

	void OnDestroy()
	{
		m_Seat.transform.DOKill();
		m_FallBody.transform.DOKill();
		m_Body.transform.DOKill();
		m_Gun.transform.DOKill();
	}

	void Fire(Transform firePosition)
	{
		if (!m_GunFireBulletPrefab)
		{
			return;
		}

		Bullet clone = Instantiate(m_GunFireBulletPrefab);
		// Each bullet is removed after 2 seconds whether or not it hits anything.
		Destroy(clone.gameObject, 2);
		// Parenting to the fire point, zeroing the local pose and then unparenting puts the bullet
		// at the muzzle's world position and rotation before it moves on its own.
		clone.transform.parent = firePosition;
		clone.transform.localPosition = Vector3.zero;
		clone.transform.localRotation = Quaternion.identity;
		clone.transform.localScale = m_BulletLocalScale;
		clone.transform.parent = null;
		clone.Zoom(clone.transform.right);
	}

}
