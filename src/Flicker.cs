/*
 * Fades the attached sprite's alpha to a target over a time, cutting off any earlier fade.
 */
using UnityEngine;
using DG.Tweening;

public class Flicker : MonoBehaviour
{
	public void StartFlicker(float alpha, float time)
	{
		SpriteRenderer image = GetComponent<SpriteRenderer>();
		image.DOKill();
		image.DOFade(alpha, time);
	}
}
