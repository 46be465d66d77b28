// Stand-in for DG.Tweening.DOTweenAnimation (DOTween Pro): a component whose tweens play on request.
using UnityEngine;

namespace DG.Tweening
{
	public class DOTweenAnimation : MonoBehaviour
	{
		// Plays the tweens made for this component or its GameObject.
		public void DOPlay()
		{
			DOTween.Play(this);
			DOTween.Play(gameObject);
		}
	}
}
