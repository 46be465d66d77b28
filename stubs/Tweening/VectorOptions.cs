// Stand-in for DG.Tweening.Plugins.Options.VectorOptions (DOTween): per-tween vector options (snapping to whole numbers).
namespace DG.Tweening.Plugins.Options
{
	public struct VectorOptions
	{
		public bool snapping;
	}
}
