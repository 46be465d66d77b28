/*
 * Activate kills old tweens and, after 0.2 s, closes the upper and lower glass to local y 0.9 and
 * -3 over one second. At 4.3 s the blacker pieces bounce to 1.37 and -4. Release runs only once
 * and drives the blackers out to 3.5 and -7.
 */
using UnityEngine;
using DG.Tweening;

public class OceanGlassDoor : LockReleaseObject
{
	public Transform	m_UpPart;
	public Transform	m_UpBlacker;
	public Transform	m_DownPart;
	public Transform	m_DownBlacker;
	public iTween.EaseType m_MoveEaseType = iTween.EaseType.easeOutExpo;

	public override void Activate()
	{
		// Leftover tweens from an earlier cycle are killed before base activation so they don't
		// overlap the new ones.
		m_DownBlacker.DOKill(false);
		m_UpBlacker.DOKill(false);
		
		m_DownPart.DOKill(false);
		m_UpPart.DOKill(false);

		base.Activate();		

		m_UpPart.DOLocalMoveY(0.9f, 1f).SetEase(Ease.InExpo).SetDelay(0.2f);
		m_DownPart.DOLocalMoveY(-3f, 1f).SetEase(Ease.InExpo).SetDelay(0.2f);

		// The glass finishes at 1.2 s; the blackers start at 4.3 s and settle by 4.6 s.
		m_DownBlacker.DOLocalMoveY(-4f, 0.3f).SetEase(Ease.OutBounce).SetDelay(4.3f);
		m_UpBlacker.DOLocalMoveY(1.37f, 0.3f).SetEase(Ease.OutBounce).SetDelay(4.3f);
	}

	public override void Release()
	{
		// If m_Released is already set, it returns early so a repeat release does not restart the
		// exit motion.
		if(m_Released) {
			return;
		}

		base.Release();

		m_DownBlacker.DOKill(false);
		m_UpBlacker.DOKill(false);
		
		m_DownPart.DOKill(false);
		m_UpPart.DOKill(false);

		iTween.MoveTo(m_DownBlacker.gameObject, iTween.Hash(
			 "y", -7f,
			 "time", 0.2f,
			 "easetype", iTween.EaseType.easeOutBounce,
			 "islocal", true));

		iTween.MoveTo(m_UpBlacker.gameObject, iTween.Hash(
			"y", 3.5f,
			"time", 0.2f,
			"easetype", iTween.EaseType.easeOutBounce,
			"islocal", true));

		
		
		m_DownBlacker.DOLocalMoveY(-7f, 0.3f).SetEase(Ease.OutCirc);
		m_UpBlacker.DOLocalMoveY(3.5f, 0.3f).SetEase(Ease.OutCirc);
	}

	public override void OnDestroy()
	{
		base.OnDestroy();

		m_DownBlacker.DOKill(false);
		m_UpBlacker.DOKill(false);
		
		m_DownPart.DOKill(false);
		m_UpPart.DOKill(false);
	}
}
