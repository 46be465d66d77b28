// Stand-in for DG.Tweening.ShortcutExtensions (DOTween and its UI, audio and 2-D physics modules): the DO* tweens of engine members.
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		static Tweener To(object target, Func<V4> get, Action<V4> set, V4 end, float duration)
		{
			return new Tweener(target, get, set, s => end, duration);
		}

		static Tweener Axis(object target, Func<Vector3> get, Action<Vector3> set, int axis, float end, float duration, bool snapping)
		{
			return To(target, () => ((V4)get())[axis], v => { V4 p = get(); p[axis] = v.x; set(p.V3); }, end, duration).Snap(snapping);
		}

		static Tweener By(object target, Func<V4> get, Action<V4> add, V4 by, float duration)
		{
			return new Tweener(target, get, add, s => s + by, duration) { m_Blend = true };
		}

		static Tweener Rotate(Transform t, bool local, Vector3 end, float duration, RotateMode mode)
		{
			return new Tweener(t, () => local ? t.localEulerAngles : t.eulerAngles, v => { if (local) t.localEulerAngles = v.V3; else t.eulerAngles = v.V3; },
				s => mode == RotateMode.Fast ? Shortest(s, end) : end, duration);
		}

		// Per axis, the end angle nearest the start (the short way round).
		internal static V4 Shortest(V4 start, V4 end)
		{
			for (int i = 0; i < 3; i++) end[i] = start[i] + (((end[i] - start[i]) % 360f + 540f) % 360f - 180f);
			return end;
		}

		#region Transform
		public static Tweener DOMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Axis(target, () => target.position, p => target.position = p, 0, endValue, duration, snapping);
		}

		public static Tweener DOMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Axis(target, () => target.position, p => target.position = p, 1, endValue, duration, snapping);
		}

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			return To(target, () => target.localPosition, v => target.localPosition = v.V3, endValue, duration).Snap(snapping);
		}

		public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Axis(target, () => target.localPosition, p => target.localPosition = p, 0, endValue, duration, snapping);
		}

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
		{
			return Axis(target, () => target.localPosition, p => target.localPosition = p, 1, endValue, duration, snapping);
		}

		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return Rotate(target, false, endValue, duration, mode);
		}

		public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			return Rotate(target, true, endValue, duration, mode);
		}

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
		{
			return To(target, () => target.localScale, v => target.localScale = v.V3, endValue, duration);
		}

		public static Tweener DOScale(this Transform target, float endValue, float duration)
		{
			return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
		}

		public static Tweener DOScaleY(this Transform target, float endValue, float duration)
		{
			return Axis(target, () => target.localScale, s => target.localScale = s, 1, endValue, duration, false);
		}

		public static Tweener DOBlendableMoveBy(this Transform target, Vector3 byValue, float duration, bool snapping = false)
		{
			return By(target, () => target.position, d => target.position += d.V3, byValue, duration).Snap(snapping);
		}

		public static Tweener DOBlendableLocalMoveBy(this Transform target, Vector3 byValue, float duration, bool snapping = false)
		{
			return By(target, () => target.localPosition, d => target.localPosition += d.V3, byValue, duration).Snap(snapping);
		}

		public static Tweener DOBlendableScaleBy(this Transform target, Vector3 byValue, float duration)
		{
			return By(target, () => target.localScale, d => target.localScale += d.V3, byValue, duration);
		}

		public static Tweener DOBlendableRotateBy(this Transform target, Vector3 byValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			// The mode argument is ignored here, and each step turns the target with
			// Transform.Rotate, whereas DOTween uses the given RotateMode.
			return By(target, () => default(V4), d => target.Rotate(d.V3), byValue, duration);
		}

		// Random rotations within the strength on each axis, fading out, back to the start at the end.
		public static Tweener DOShakeRotation(this Transform target, float duration, Vector3 strength)
		{
			// Here a new random offset is drawn on every evaluation, so the shake jumps each frame
			// and fades linearly with the eased progress, whereas DOTween's shake moves through a
			// set number of points given by its vibrato.
			return new Tweener(target, () => target.localEulerAngles, v => target.localEulerAngles = v.V3, s => s, duration)
			{
				m_Offset = e => V4.Scale(strength, new V4(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f))) * (1f - e)
			};
		}

		// Moves the local position along a spiral around the axis: the radius grows at speed, frequency turns a second, depth along the axis.
		public static Tweener DOSpiral(this Transform target, float duration, Vector3 axis, SpiralMode mode, float speed, float frequency, float depth, bool snapping)
		{
			Vector3 n = axis.normalized;
			Vector3 u = Vector3.Cross(n, Math.Abs(n.x) < 0.9f ? Vector3.right : Vector3.up).normalized;
			Vector3 w = Vector3.Cross(n, u);
			return new Tweener(target, () => target.localPosition, v => target.localPosition = v.V3, s => s, duration)
			{
				m_Offset = e =>
				{
					float time = e * duration, angle = time * frequency * 2f * MathF.PI;
					return (u * MathF.Cos(angle) + w * MathF.Sin(angle)) * (speed * time) + n * (depth * time);
				}
			}.Snap(snapping);
		}
		#endregion

		public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
		{
			return To(target, () => target.anchoredPosition, v => target.anchoredPosition = v.V2, endValue, duration).Snap(snapping);
		}

		public static Tweener DOMoveY(this Rigidbody2D target, float endValue, float duration, bool snapping = false)
		{
			return Axis(target, () => target.position, p => target.MovePosition(p), 1, endValue, duration, snapping);
		}

		#region Colours and fades
		static Tweener Alpha(object target, Func<Color> get, Action<Color> set, float end, float duration)
		{
			return To(target, () => get().a, v => { Color c = get(); c.a = v.x; set(c); }, end, duration);
		}

		public static Tweener DOFade(this Graphic target, float endValue, float duration)
		{
			return Alpha(target, () => target.color, c => target.color = c, endValue, duration);
		}

		public static Tweener DOColor(this Graphic target, Color endValue, float duration)
		{
			return To(target, () => target.color, v => target.color = v.C, endValue, duration);
		}

		public static Tweener DOBlendableColor(this Graphic target, Color endValue, float duration)
		{
			return new Tweener(target, () => target.color, d => target.color = ((V4)target.color + d).C, s => endValue, duration) { m_Blend = true };
		}

		public static Tweener DOFillAmount(this Image target, float endValue, float duration)
		{
			return To(target, () => target.fillAmount, v => target.fillAmount = v.x, Mathf.Clamp01(endValue), duration);
		}

		public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
		{
			return Alpha(target, () => target.color, c => target.color = c, endValue, duration);
		}

		public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration)
		{
			return To(target, () => target.color, v => target.color = v.C, endValue, duration);
		}

		public static Tweener DOFade(this AudioSource target, float endValue, float duration)
		{
			return To(target, () => target.volume, v => target.volume = v.x, Mathf.Clamp01(endValue), duration);
		}
		#endregion

		#region Control by target
		public static int DOKill(this Component target, bool complete = false) { return DOTween.Kill(target, complete); }
		public static int DOPause(this Component target) { return DOTween.Pause(target); }
		public static int DOPlay(this Component target) { return DOTween.Play(target); }
		public static int DOComplete(this Component target, bool withCallbacks = false) { return TweenManager.ByTarget(target, t => t.Finish(withCallbacks)); }
		#endregion
	}
}
