/*
 * Store screen that fills in each pack's lives count from Config. On Show it fades all child
 * images and texts in with a staggered delay, and on Hide it fades them out. It hides
 * m_AnyPurchase when the DISABLED_ADS pref is nonzero. Buttons send pack choices to IAPManager and
 * the video offer to AdManager. Closing only returns to the previous screen while the store is the
 * current screen.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Store : Screens
{
	UnityEngine.UI.Image[] m_ChildImages;
	UnityEngine.UI.Text[] m_ChildTexts;

	public UnityEngine.UI.Text m_SmallPackLivesText;
	public UnityEngine.UI.Text m_MediumPackLivesText;
	public UnityEngine.UI.Text m_AdsLivesText;
	public UnityEngine.UI.Image m_AnyPurchase;

	Vector3 m_ShakeMagnitude = new Vector3(0f, 0f, 4f);

	public enum eChargePacks
	{
		CHARGE_PACK_50,
		CHARGE_PACK_100,
		CHARGE_PACK_UNLIMITED
	}

	public override void Show()
	{
		base.Show();

		int lives = Config.Instance.GetIntValue("iap_small_pack_lives","lives");
		m_SmallPackLivesText.text = lives.ToString();

		lives = Config.Instance.GetIntValue("iap_medium_pack_lives","lives");
		m_MediumPackLivesText.text = lives.ToString();

		lives = Config.Instance.GetIntValue("free_video_lives","lives");
		m_AdsLivesText.text = lives.ToString();

		if(m_ChildImages == null)
		{
			// These are collected once, inactive children included, and reused on later shows and
			// hides.
			m_ChildImages = GetComponentsInChildren<UnityEngine.UI.Image>(true);
		}


		if(m_ChildTexts == null)
		{
			m_ChildTexts = GetComponentsInChildren<UnityEngine.UI.Text>(true);
		}

		// Each element starts 0.05 seconds after the one before, so the third image begins at 0.2
		// seconds; the texts start the stagger again at 0.1.
		float timeDelay = 0.1f;

		if(m_ChildImages != null)
		{
			int size = m_ChildImages.Length;
			for(int i=0; i < size; i++)
			{
				Color color = m_ChildImages[i].color;
				color.a = 0;
				m_ChildImages[i].color = color;
			
				color.a = 1f;
				// Killing running tweens first stops a fade-out from Hide fighting this fade-in,
				// and SetUpdate(true) keeps the fade running when Time.timeScale is 0.
				m_ChildImages[i].DOKill();
				m_ChildImages[i].DOColor(color,1f).SetEase(Ease.Linear).SetDelay(timeDelay).SetUpdate(true);
				timeDelay += 0.05f;
			}
		}

		timeDelay = 0.1f;

		if(m_ChildTexts != null)
		{
			int size = m_ChildTexts.Length;
			for(int i=0; i < size; i++)
			{
				Color color = m_ChildTexts[i].color;
				color.a = 0;
				m_ChildTexts[i].color = color;
				
				color.a = 1f;
				m_ChildTexts[i].DOKill();
				m_ChildTexts[i].DOColor(color,1f).SetEase(Ease.Linear).SetDelay(timeDelay).SetUpdate(true);
				timeDelay += 0.05f;
			}
		}

		bool disabledAds = PlayerPrefs.GetInt("DISABLED_ADS",0) != 0;

		m_AnyPurchase.gameObject.SetActive(!disabledAds);
	}
	
	public void CloseClicked()
	{
		if(ScreenTransitionController.Instance.m_CurrentScreen == ScreenTransitionController.eScreen.STORE)
		{
			ScreenTransitionController.Instance.ShowPreviousScreen();
		}
	}

	public void ChargePack(int chargePack)
	{
		// The int comes from a button: 0, 1 and 2 map to the three enum values, and any other
		// value does nothing.
		switch ((eChargePacks)chargePack)
		{
			case eChargePacks.CHARGE_PACK_50:
				IAPManager.Instance.Charge50Clicked();
				break;
			case eChargePacks.CHARGE_PACK_100:
				IAPManager.Instance.Charge100Clicked();
				break;
			case eChargePacks.CHARGE_PACK_UNLIMITED:
				IAPManager.Instance.ChargeUnlimited();
				break;
		}
	}

	public void WatchVideoAd()
	{
		AdManager.Instance.ShowRewardedVideoAd();
	}

	public override void Hide()
	{
		base.Hide();
		
		if(m_ChildImages == null)
		{
			m_ChildImages = GetComponentsInChildren<UnityEngine.UI.Image>(true);
		}
		
		if(m_ChildImages != null)
		{
			int size = m_ChildImages.Length;
			for(int i=0; i < size; i++)
			{
				m_ChildImages[i].DOKill();
				// Fades to zero alpha over 0.5 seconds, with no stagger.
				m_ChildImages[i].DOFade(0,0.5f).SetEase(Ease.InQuad).SetUpdate(true);
			}
		}
		
		if(m_ChildTexts == null)
		{
			m_ChildTexts = GetComponentsInChildren<UnityEngine.UI.Text>(true);
		}
		
		if(m_ChildTexts != null)
		{
			int size = m_ChildTexts.Length;
			for(int i=0; i < size; i++)
			{
				m_ChildTexts[i].DOKill();
				m_ChildTexts[i].DOFade(0,0.5f).SetEase(Ease.InQuad).SetUpdate(true);
				
			}
		}
	}
	
}
