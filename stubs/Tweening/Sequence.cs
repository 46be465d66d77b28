// Stand-in for DG.Tweening.Sequence (DOTween): tweens played one after another on one timeline.
using System.Collections.Generic;

namespace DG.Tweening
{
	public sealed class Sequence : Tween
	{
		internal readonly List<Tween> m_Items = new List<Tween>();

		internal Sequence() : base(EaseCurves.Get("Linear")) { }

		internal void Add(Tween t)
		{
			TweenManager.Remove(t);
			t.m_Nested = true;
			m_Items.Add(t);
		}

		internal override bool Alive()
		{
			foreach (Tween t in m_Items) if (!t.Alive()) return false;
			return base.Alive();
		}

		// Runs every nested tween through to its end so each captures its start value and duration, then rewinds them.
		internal override void Startup()
		{
			m_Duration = 0f;
			foreach (Tween t in m_Items)
			{
				t.GoTo(float.MaxValue, false);
				t.m_SeqStart = m_Duration;
				m_Duration += t.Span;
			}
			for (int i = m_Items.Count - 1; i >= 0; i--) m_Items[i].GoTo(0f, false);
		}

		internal override void Evaluate(int loop, float eased)
		{
			float pos = eased * m_Duration;
			foreach (Tween t in m_Items)
			{
				float local = System.Math.Clamp(pos - t.m_SeqStart, 0f, t.Span);
				if (local != t.m_Time) t.GoTo(local, true);
			}
		}
	}
}
