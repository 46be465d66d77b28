// Stand-in for UnityEngine.HingeJoint2D (Unity engine): a joint the plain physics does not simulate; only enabled matters.
namespace UnityEngine
{
	public class HingeJoint2D : Behaviour
	{
	}
}
