// Stand-in for DG.Tweening.Tweener (DOTween): a tween of one value read and written through delegates.
using System;
using DG.Tweening.Plugins.Options;

namespace DG.Tweening
{
	public class Tweener : Tween
	{
		internal Func<V4> m_Get;
		internal Action<V4> m_Set;
		internal Func<V4, V4> m_End;
		internal Func<float, V4> m_Offset;
		internal bool m_Blend;
		internal VectorOptions m_Options;
		internal V4 m_Start, m_Change, m_Last;

		// end gives the end value from the start value captured when the tween starts (after its delay).
		internal Tweener(object target, Func<V4> get, Action<V4> set, Func<V4, V4> end, float duration) : base(EaseCurves.Of(Ease.Unset))
		{
			m_Target = target;
			m_Owner = set.Target;
			m_Get = get;
			m_Set = set;
			m_End = end;
			m_Duration = duration;
		}

		internal Tweener Snap(bool snapping) { m_Options.snapping = snapping; return this; }

		internal override void Startup()
		{
			m_Start = m_Last = m_Get();
			m_Change = m_End(m_Start) - m_Start;
			if (m_SpeedBased) m_Duration = m_Duration > 0f ? m_Change.Magnitude / m_Duration : 0f;
		}

		// Custom tweens (shake, punch, spiral) add an offset to the start; blendable ones add their change to the member.
		internal override void Evaluate(int loop, float eased)
		{
			V4 v = m_Offset != null ? m_Start + m_Offset(eased)
				: m_Start + m_Change * (eased + (m_LoopType == LoopType.Incremental ? loop : 0));
			if (m_Options.snapping) v = v.Rounded;
			if (m_Blend) { m_Set(v - m_Last); m_Last = v; }
			else m_Set(v);
		}
	}
}
