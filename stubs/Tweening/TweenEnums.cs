// Stand-in for the DOTween enums (DG.Tweening: Ease, LoopType, RotateMode, SpiralMode).
namespace DG.Tweening
{
	public enum Ease
	{
		Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InOutCubic, OutQuint, InExpo, OutExpo, InOutExpo,
		OutCirc, InBack, OutBack, InElastic, OutElastic, OutBounce, InOutBounce
	}

	public enum LoopType { Restart, Yoyo, Incremental }

	public enum RotateMode { Fast, FastBeyond360 }

	public enum SpiralMode { Expand }
}
