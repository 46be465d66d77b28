// Stand-in for DG.Tweening.DOTween (DOTween): generic tweens, sequences and control of tweens by target or id.
using DG.Tweening.Core;

namespace DG.Tweening
{
	public static class DOTween
	{
		/// <summary>
		/// Unlike DOTween, whose To returns a TweenerCore&lt;float, float, FloatOptions&gt;, this
		/// stub returns a plain Tweener.
		/// </summary>
		public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
		{
			return new Tweener(null, () => getter(), v => setter(v.x), s => endValue, duration);
		}

		public static Tweener To(DOSetter<float> setter, float startValue, float endValue, float duration)
		{
			return new Tweener(null, () => startValue, v => setter(v.x), s => endValue, duration);
		}

		public static Sequence Sequence() { return new Sequence(); }

		public static int Kill(object targetOrId, bool complete = false) { return TweenManager.ByTarget(targetOrId, t => t.Kill(complete)); }
		public static int KillAll(bool complete = false) { return TweenManager.Each(false, t => true, t => t.Kill(complete)); }
		public static int Pause(object targetOrId) { return TweenManager.ByTarget(targetOrId, t => t.Pause()); }
		public static int Play(object targetOrId) { return TweenManager.ByTarget(targetOrId, t => t.Play()); }
	}
}
