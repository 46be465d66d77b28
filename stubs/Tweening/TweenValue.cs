// Part of the tween engine stand-in (DOTween/iTween): the four-float value every tween animates (float, vectors, colours).
using System;
using UnityEngine;

namespace DG.Tweening
{
	/// <summary>
	/// Four floats that every tween animates; conversions from smaller types zero the unused
	/// channels, and any index other than 0, 1 or 2 reads w.
	/// </summary>
	internal struct V4
	{
		public float x, y, z, w;

		public V4(float x, float y = 0f, float z = 0f, float w = 0f) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public float this[int i]
		{
			get { return i == 0 ? x : i == 1 ? y : i == 2 ? z : w; }
			set { if (i == 0) x = value; else if (i == 1) y = value; else if (i == 2) z = value; else w = value; }
		}

		public float Magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z + w * w); } }
		public V4 Rounded { get { return new V4(MathF.Round(x), MathF.Round(y), MathF.Round(z), MathF.Round(w)); } }
		public Vector3 V3 { get { return new Vector3(x, y, z); } }
		public Vector2 V2 { get { return new Vector2(x, y); } }
		public Color C { get { return new Color(x, y, z, w); } }

		public static V4 operator +(V4 a, V4 b) { return new V4(a.x + b.x, a.y + b.y, a.z + b.z, a.w + b.w); }
		public static V4 operator -(V4 a, V4 b) { return new V4(a.x - b.x, a.y - b.y, a.z - b.z, a.w - b.w); }
		public static V4 operator *(V4 a, float d) { return new V4(a.x * d, a.y * d, a.z * d, a.w * d); }
		public static V4 Scale(V4 a, V4 b) { return new V4(a.x * b.x, a.y * b.y, a.z * b.z, a.w * b.w); }

		public static implicit operator V4(float f) { return new V4(f); }
		public static implicit operator V4(Vector2 v) { return new V4(v.x, v.y); }
		public static implicit operator V4(Vector3 v) { return new V4(v.x, v.y, v.z); }
		public static implicit operator V4(Color c) { return new V4(c.r, c.g, c.b, c.a); }
	}
}
