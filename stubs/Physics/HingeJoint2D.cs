// Stand-in for UnityEngine.HingeJoint2D (Unity engine): while enabled it pins its body where it hangs (the body may still turn).
namespace UnityEngine
{
	public class HingeJoint2D : Behaviour
	{
	}
}
