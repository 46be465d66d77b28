/*
 * Cross-fades two white sprites forever: a 2-second looping yo-yo tween moves m_Value between 0
 * and 1, and each update gives the side light alpha 1 - m_Value and the front light alpha m_Value.
 */
using UnityEngine;
using DG.Tweening;

public class LightHouse : MonoBehaviour {
	public SpriteRenderer m_SideLight;
	public SpriteRenderer m_FrontLight;
	float m_Value;

	void Start () {
		DOTween.To(() => m_Value, x => m_Value = x, 1f, 2f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutQuad).OnUpdate(LightUpdate).SetId(this);
	}

	void OnDestroy () {
		// The tween's id is this component, so killing by id stops it from calling LightUpdate
		// afterwards.
		DOTween.Kill(this);
	}

	public void LightUpdate()
	{
		Color visible = Color.white;
		Color hidden = Color.white;
		hidden.a = 0;
		m_SideLight.color = Color.Lerp(visible, hidden, m_Value);
		m_FrontLight.color = Color.Lerp(visible, hidden, 1 - m_Value);
	}
}
