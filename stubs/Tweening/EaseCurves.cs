// Part of the tween engine stand-in (DOTween/iTween): Robert Penner's easing equations, looked up by ease name.
using System;
using System.Collections.Generic;

namespace DG.Tweening
{
	internal static class EaseCurves
	{
		static readonly Dictionary<string, Func<float, float>> s_Cache = new Dictionary<string, Func<float, float>>();

		internal static Func<float, float> Of(Ease ease) { return Get(ease == Ease.Unset ? "OutQuad" : ease.ToString()); }

		// "InOutQuad" or "easeInOutQuad", "Linear"/"linear", "punch"; null when the name is no known ease.
		internal static Func<float, float> Get(string name)
		{
			Func<float, float> f;
			if (s_Cache.TryGetValue(name, out f)) return f;
			string n = name.StartsWith("ease") ? name.Substring(4) : name;
			if (n.Equals("linear", StringComparison.OrdinalIgnoreCase)) f = t => t;
			else if (n == "punch") f = Punch;
			else
			{
				int mode = n.StartsWith("InOut") ? 2 : n.StartsWith("In") ? 0 : n.StartsWith("Out") ? 1 : -1;
				string fam = mode < 0 ? "" : n.Substring(mode == 2 ? 5 : mode == 0 ? 2 : 3);
				if (!float.IsNaN(In(fam, 0.5f, false)))
				{
					if (mode == 0) f = t => In(fam, t, false);
					else if (mode == 1) f = t => 1f - In(fam, 1f - t, false);
					else f = t => t < 0.5f ? In(fam, 2f * t, true) * 0.5f : 1f - In(fam, 2f - 2f * t, true) * 0.5f;
				}
			}
			s_Cache[name] = f;
			return f;
		}

		// The "in" form of each family; out and in-out are derived from it (with Penner's in-out constants for Back and Elastic).
		static float In(string family, float t, bool inOut)
		{
			switch (family)
			{
				case "Sine": return 1f - MathF.Cos(t * MathF.PI / 2f);
				case "Quad": return t * t;
				case "Cubic": return t * t * t;
				case "Quart": return t * t * t * t;
				case "Quint": return t * t * t * t * t;
				case "Expo": return t <= 0f ? 0f : MathF.Pow(2f, 10f * (t - 1f));
				case "Circ": return 1f - MathF.Sqrt(Math.Max(0f, 1f - t * t));
				case "Back":
					float s = inOut ? 1.70158f * 1.525f : 1.70158f;
					return t * t * ((s + 1f) * t - s);
				case "Elastic":
					if (t <= 0f || t >= 1f) return t <= 0f ? 0f : 1f;
					float p = inOut ? 0.45f : 0.3f;
					return -MathF.Pow(2f, 10f * (t - 1f)) * MathF.Sin((t - 1f - p / 4f) * 2f * MathF.PI / p);
				case "Bounce": return 1f - OutBounce(1f - t);
			}
			return float.NaN;
		}

		static float OutBounce(float t)
		{
			if (t < 1f / 2.75f) return 7.5625f * t * t;
			if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
			if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
			t -= 2.625f / 2.75f;
			return 7.5625f * t * t + 0.984375f;
		}

		// A decaying oscillation that starts and ends at rest: out to the value and back.
		internal static float Punch(float t)
		{
			return t <= 0f || t >= 1f ? 0f : MathF.Pow(2f, -10f * t) * MathF.Sin(2f * MathF.PI * t / 0.3f);
		}
	}
}
