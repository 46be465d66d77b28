// Stand-in for DG.Tweening.Tween (DOTween): timing of a tween or sequence (delay, loops, ease, play state, callbacks).
using System;
using System.Collections;
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>
	/// Drives one tween or sequence through its delay, loops and ease: Advance moves the clock by
	/// scaled time, and GoTo renders the value and fires the callbacks. Startup runs the first time
	/// the clock reaches the end of the delay. Reaching the end with events on kills a tween that
	/// is not nested. Callback exceptions are logged, not passed on.
	/// </summary>
	public abstract class Tween
	{
		public float timeScale = 1f;
		internal object m_Target, m_Id, m_Owner;
		internal float m_Delay, m_Duration, m_Time, m_SeqStart;
		internal int m_Loops = 1, m_CompletedLoops, m_Frame;
		internal LoopType m_LoopType;
		internal Func<float, float> m_Ease;
		internal bool m_Unscaled, m_SpeedBased, m_Started, m_Playing = true, m_Killed, m_Complete, m_Nested, m_ITween;
		internal TweenCallback m_OnStart, m_OnUpdate, m_OnStepComplete, m_OnComplete;
		internal string m_Kind;
		internal Hashtable m_Args;

		internal Tween(Func<float, float> ease)
		{
			m_Ease = ease;
			m_Frame = Time.frameCount;
			TweenManager.Add(this);
		}

		internal abstract void Startup();
		internal abstract void Evaluate(int loop, float eased);

		// Delay plus every loop; only meaningful for finite loops.
		internal float Span { get { return m_Delay + m_Duration * m_Loops; } }

		internal virtual bool Alive() { return Live(m_Target) && Live(m_Owner); }
		internal static bool Live(object o) { return !(o is UnityEngine.Object u) || u; }

		internal void Advance(float dt)
		{
			if (m_Playing && !m_Killed) GoTo(m_Time + dt * timeScale, true);
		}

		// Puts the tween at the given time (delay included), applying its value; with events, fires its callbacks.
		internal void GoTo(float time, bool events)
		{
			m_Time = time;
			if (time < m_Delay)
			{
				if (m_Started) Render(0, 0f);
				return;
			}
			if (!m_Started)
			{
				m_Started = true;
				Startup();
				if (events) Fire(m_OnStart);
				if (m_Killed) return;
			}
			int loops = m_Loops < 0 ? int.MaxValue : m_Loops;
			float p = time - m_Delay;
			bool done = m_Loops >= 0 && (m_Duration <= 0f || p + 1e-4f >= m_Duration * m_Loops);
			int loop;
			float frac;
			if (m_Duration <= 0f) { loop = m_Loops < 0 ? 0 : loops - 1; frac = 1f; }
			else
			{
				double q = done ? m_Loops : p / (double)m_Duration;
				loop = (int)Math.Min(Math.Floor(q), loops - 1.0);
				frac = (float)Math.Min(1.0, q - loop);
			}
			Render(loop, frac);
			int completed = done ? loops : loop;
			if (!done) m_Complete = false;
			if (!events) { m_CompletedLoops = completed; return; }
			Fire(m_OnUpdate);
			if (m_CompletedLoops > completed) m_CompletedLoops = completed;
			while (m_CompletedLoops < completed && !m_Killed) { m_CompletedLoops++; Fire(m_OnStepComplete); }
			if (done && !m_Complete && !m_Killed)
			{
				m_Complete = true;
				Fire(m_OnComplete);
				if (!m_Nested) Kill();
			}
		}

		void Render(int loop, float frac)
		{
			if (m_LoopType == LoopType.Yoyo && (loop & 1) == 1) frac = 1f - frac;
			Evaluate(loop, m_Ease(frac));
		}

		internal static void Fire(TweenCallback callback)
		{
			if (callback == null) return;
			try { callback(); }
			catch (Exception e) { Debug.LogException(e); }
		}

		// Sends the tween to its end (not for infinite loops), with or without its callbacks.
		internal void Finish(bool events)
		{
			if (m_Killed || m_Loops < 0) return;
			GoTo(Span, events);
			if (!events && !m_Nested) Kill();
		}

		public void Kill(bool complete = false)
		{
			if (m_Killed) return;
			if (complete) Finish(true);
			m_Killed = true;
			TweenManager.Remove(this);
		}

		public void Complete() { Finish(true); }
		public void Pause() { m_Playing = false; }
		public void Play() { m_Playing = true; }

		public float ElapsedPercentage(bool includeLoops = true)
		{
			if (m_Duration <= 0f) return m_Started ? 1f : 0f;
			float p = Math.Max(0f, m_Time - m_Delay);
			if (includeLoops && m_Loops > 0) return Math.Min(1f, p / (m_Duration * m_Loops));
			return m_Complete ? 1f : p % m_Duration / m_Duration;
		}
	}
}
