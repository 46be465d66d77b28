// Stand-in for UnityEngine.PropertyAttribute (Unity engine): base of attributes that change how a field shows in the inspector.
using System;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field, Inherited = true, AllowMultiple = false)]
	public abstract class PropertyAttribute : Attribute
	{
	}
}
