/*
 * Shows the life count next to a battery icon and keeps it in step with LivesManager. It
 * subscribes to OnLivesAdded only while enabled. Each change fades the text in and plays a pulse
 * that rewrites the number midway. Show and Hide fade both graphics over one second.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LivesWidget : MonoBehaviour {
	
	public Image m_LivesHud;
	public Text m_LivesText;
	
	RectTransform m_LivesTextRectTransform;
	
	Vector3 m_ScaleTo = new Vector3(2,2,2);
	
	void OnEnable()
	{
		// The rect transform is cached before subscribing because HandleOnLivesAdded uses it.
		m_LivesTextRectTransform = m_LivesText.GetComponent<RectTransform>();	
		LivesManager.OnLivesAdded += HandleOnLivesAdded;
	}
	void OnDisable()
	{
		LivesManager.OnLivesAdded -= HandleOnLivesAdded;
	}
	
	public void BatteryClicked()
	{
		SoundManager.Instance.PlayClip(SoundManager.eSounds.SOUND_BUTTON_CLICK);
		// With unlimited charge the click only plays the sound. Otherwise it opens the store
		// screen.
		if (!isChargeUnlimited())
		{
			ScreenTransitionController.Instance.InScreen(ScreenTransitionController.eScreen.STORE);
		}
	}
	
	public bool isChargeUnlimited()
	{
		bool isUnlimited = PlayerPrefs.GetInt("CHARGE_UNLIMITED", 0) == 1;
		
		return isUnlimited;
	}
	
	// Use this for initialization
	void Start () {
		SetLives();	
	}
	
	public void Show()
	{
		m_LivesHud.DOKill();
		m_LivesText.DOKill();		
		
		Color color = m_LivesText.color;
		color.a = 0;
		m_LivesText.color = color;
		m_LivesText.DOFade(1, 1).SetEase(Ease.Linear);
		
		color = m_LivesHud.color;
		color.a = 0;
		m_LivesHud.color = color;
		m_LivesHud.DOFade(1, 1).SetEase(Ease.Linear);
		
		SetLives();
	}
	
	public void Hide()
	{
		m_LivesText.DOKill();		
		m_LivesText.DOFade(0, 1).SetEase(Ease.Linear);
		m_LivesHud.DOKill();		
		m_LivesHud.DOFade(0, 1).SetEase(Ease.Linear);
		m_LivesTextRectTransform.DOKill(true);
	}
	
	
	void HandleOnLivesAdded ()
	{
		m_LivesText.DOKill();
		m_LivesTextRectTransform.DOKill();
		
		m_ScaleTo.x = 2;
		m_ScaleTo.y = 2;
		m_ScaleTo.z = 2;
		// Blendable scale-by adds to the current scale. +2 and then -2 cancel out, so a scale of 1
		// grows to 3 between 1 and 1.5 seconds and returns to 1 between 2 and 2.5 seconds.
		// SetUpdate(true) makes the pulse ignore the time scale.
		m_LivesTextRectTransform.DOBlendableScaleBy(m_ScaleTo, 0.5f).SetEase(Ease.OutQuad).OnComplete(SetLives).SetDelay(1).SetUpdate(true);
		
		m_ScaleTo.x = -2;
		m_ScaleTo.y = -2;
		m_ScaleTo.z = -2;
		m_LivesTextRectTransform.DOBlendableScaleBy(m_ScaleTo, 0.5f).SetEase(Ease.OutQuad).SetDelay(2).SetUpdate(true);
		
		Color color = m_LivesText.color;
		color.a = 0;
		m_LivesText.color = color;
		m_LivesText.DOFade(1.0f, 0.5f);
	}
	
	public void SetLives()
	{
		int lives = LivesManager.GetLives();
		if (LivesManager.isChargeUnlimited())
		{
			// Unlimited charge shows an infinity sign instead of the stored count.
			m_LivesText.text = "∞";
		}
		else
		{
			m_LivesText.text = lives.ToString();
		}
	}
	
	void OnDestroy()
	{
		m_LivesHud.DOKill();		
		m_LivesText.DOKill();
		m_LivesTextRectTransform.DOKill();		
	}
}
