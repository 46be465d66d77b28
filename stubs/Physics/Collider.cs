// Stand-in for UnityEngine.Collider (Unity engine): the 3-D collider, only named as a message parameter type; never simulated.
namespace UnityEngine
{
	public class Collider : Component
	{
	}
}
