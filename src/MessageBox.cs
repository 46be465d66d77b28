/*
 * Shows and hides a group of sprites by alpha. FadeIn activates the box and fades it up. FadeOut
 * fades it down and deactivates it after the same time. Hide does both at once.
 */
using UnityEngine;
using DG.Tweening;

public class MessageBox : MonoBehaviour
{
	public void Hide()
	{
		CancelInvoke("Deactivate");
		Fade(0f, 0f);
		gameObject.SetActive(false);
	}

	public void FadeIn(float time)
	{
		// Cancels a pending deactivation from an earlier FadeOut, which would otherwise hide the
		// box partway through the fade-in.
		CancelInvoke("Deactivate");
		gameObject.SetActive(true);
		Fade(1f, time);
	}

	public void FadeOut(float time)
	{
		Fade(0f, time);
		CancelInvoke("Deactivate");
		Invoke("Deactivate", time);
	}

	private void Deactivate()
	{
		gameObject.SetActive(false);
	}

	private void Fade(float alpha, float time)
	{
		SpriteRenderer[] renderers = GetComponentsInChildren<SpriteRenderer>(true);
		for (int i = 0; i < renderers.Length; i++)
		{
			renderers[i].DOKill();
			// A zero time sets the alpha directly with no tween, so Hide's change is immediate.
			if (time > 0f)
			{
				renderers[i].DOFade(alpha, time);
			}
			else
			{
				Color color = renderers[i].color;
				color.a = alpha;
				renderers[i].color = color;
			}
		}
	}
}
