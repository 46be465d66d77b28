// Stand-in for DG.Tweening.TweenSettingsExtensions (DOTween): the chained settings and callbacks of a tween.
namespace DG.Tweening
{
	public static class TweenSettingsExtensions
	{
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.m_Ease = EaseCurves.Of(ease); return t; }
		public static T SetDelay<T>(this T t, float delay) where T : Tween { t.m_Delay = delay; return t; }
		/// <summary>
		/// Values below -1 are stored as given here, while DOTween turns any of them into -1, which
		/// means infinite loops.
		/// </summary>
		public static T SetLoops<T>(this T t, int loops) where T : Tween { t.m_Loops = loops == 0 ? 1 : loops; return t; }
		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.m_LoopType = loopType; return t.SetLoops(loops); }
		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.m_Unscaled = isIndependentUpdate; return t; }
		public static T SetSpeedBased<T>(this T t, bool isSpeedBased = true) where T : Tween { t.m_SpeedBased = isSpeedBased; return t; }
		public static T SetId<T>(this T t, object id) where T : Tween { t.m_Id = id; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.m_OnComplete = action; return t; }
		public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.m_OnUpdate = action; return t; }

		public static Sequence Append(this Sequence s, Tween t) { s.Add(t); return s; }
	}
}
