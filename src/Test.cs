/*
 * Loops a one-second expanding DOTween spiral around the forward axis forever, restarting each
 * cycle.
 */
using UnityEngine;
using DG.Tweening;
public class Test : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		transform.DOKill ();
		transform.DOSpiral (1f, Vector3.forward, SpiralMode.Expand, -0.3f, 6, 0f, false).SetEase(Ease.Linear).SetLoops(-1, LoopType.Restart);
	}
					
}
