/*
 * Declares an empty PropertyAttribute and an empty MonoBehaviour. The latter is listed in the Add
 * Component menu.
 */
using UnityEngine;

namespace UnityToolbag
{
	public class SortingLayerAttribute : PropertyAttribute
	{

	}

	[AddComponentMenu("UnityToolbag/SortingLayerExposed")]

	public class SortingLayerExposed : MonoBehaviour
	{
	}
}
