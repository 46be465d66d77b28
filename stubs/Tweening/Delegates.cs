// Stand-in for the DOTween delegates (DG.Tweening.TweenCallback, DG.Tweening.Core.DOGetter/DOSetter).
namespace DG.Tweening
{
	public delegate void TweenCallback();
}

namespace DG.Tweening.Core
{
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T pNewValue);
}
