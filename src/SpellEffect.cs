/*
 * Attaches a spell's overlay to the main camera. Destroy later fades the overlay's images and
 * sprites and removes both objects.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class SpellEffect: MonoBehaviour
{
	public GameObject m_CameraEffect;
	public Vector3 m_CameraEffectPosition = new Vector3(0, 0, 1);

	public void Init()
	{
		// As a child of the camera, the overlay follows the view at m_CameraEffectPosition, which
		// defaults to one unit ahead on local z.
		m_CameraEffect.transform.parent = Camera.main.transform;
		m_CameraEffect.transform.localPosition = m_CameraEffectPosition;
	}

    public void Destroy()
    {
		// Make all images and sprite renderer transparent
		transform.parent = null;

		// Each child is faded to zero alpha over 1 second, after its running tweens are killed.
		Image[] uiChilds = m_CameraEffect.transform.GetComponentsInChildren<Image>();
		int size = uiChilds.Length;
		for (int i = 0; i < size; i++)
		{
			uiChilds[i].DOKill();
			uiChilds[i].DOFade(0, 1);
		}

		SpriteRenderer[] spriteChildren = m_CameraEffect.transform.GetComponentsInChildren<SpriteRenderer>();
		size = spriteChildren.Length;
		for (int i = 0; i < size; i++)
		{
			spriteChildren[i].DOKill();
			spriteChildren[i].DOFade(0, 1);
		}


		// The 2-second delay outlasts the 1-second fades, so objects disappear only after becoming
		// invisible.
		Destroy(gameObject, 2);
        Destroy(m_CameraEffect.gameObject, 2);
    }
}
