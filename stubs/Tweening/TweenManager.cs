// Part of the tween engine stand-in (DOTween/iTween): the running tweens, stepped once a frame after Update.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	internal static class TweenManager
	{
		static readonly List<Tween> s_Active = new List<Tween>();

		static TweenManager() { Engine.AfterUpdate += Step; }

		internal static void Add(Tween t) { s_Active.Add(t); }
		internal static void Remove(Tween t) { s_Active.Remove(t); }

		// A tween starts running the frame after the one it was made in; one whose target was destroyed dies silently.
		static void Step()
		{
			foreach (Tween t in s_Active.ToArray())
			{
				if (t.m_Killed || t.m_Frame == Time.frameCount) continue;
				if (!t.Alive()) { t.m_Killed = true; s_Active.Remove(t); continue; }
				try { t.Advance(t.m_Unscaled ? Time.unscaledDeltaTime : Time.deltaTime); }
				catch (Exception e) { Debug.LogException(e); t.Kill(); }
			}
		}

		// Applies the action to the running tweens of one API (DOTween or iTween) that match; null matches all.
		internal static int Each(bool iTween, Func<Tween, bool> match, Action<Tween> action)
		{
			int count = 0;
			foreach (Tween t in s_Active.ToArray())
			{
				if (t.m_Killed || t.m_ITween != iTween || !match(t)) continue;
				action(t);
				count++;
			}
			return count;
		}

		internal static bool Is(object value, object targetOrId)
		{
			return ReferenceEquals(value, targetOrId) || value != null && !(value is UnityEngine.Object) && value.Equals(targetOrId);
		}

		internal static int ByTarget(object targetOrId, Action<Tween> action)
		{
			return Each(false, t => Is(t.m_Target, targetOrId) || Is(t.m_Id, targetOrId), action);
		}

		internal static IEnumerable<Tween> Running() { return s_Active.ToArray(); }
	}
}
