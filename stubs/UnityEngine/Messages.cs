// Part of the Unity engine stand-in: sends the engine's messages to scripts by reflection, any access level, matched by name and parameters.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Messages
	{
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static Dictionary<(Type, string, int), MethodInfo> s_Cache = new Dictionary<(Type, string, int), MethodInfo>();

		// The method of that name on the type or its bases taking argCount parameters (-1: the one with the fewest).
		public static MethodInfo Find(Type type, string name, int argCount)
		{
			var key = (type, name, argCount);
			MethodInfo found;
			if (s_Cache.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(All))
				{
					if (m.Name != name || m.IsGenericMethodDefinition) continue;
					int n = m.GetParameters().Length;
					if (argCount >= 0 ? n == argCount : (found == null || n < found.GetParameters().Length)) found = m;
				}
			s_Cache[key] = found;
			return found;
		}

		public static bool Has(Component c, string name) { return Find(c.GetType(), name, -1) != null; }

		// Sends a message the engine raises (Awake, Update, OnTriggerEnter2D...). Returns whether a receiver was found.
		public static bool Send(Component c, string name, params object[] args)
		{
			MethodInfo m = Find(c.GetType(), name, args.Length);
			if (m == null && args.Length > 0) m = Find(c.GetType(), name, 0);
			if (m == null) return false;
			object result = Call(c, m, m.GetParameters().Length == 0 ? null : args);
			if (result is IEnumerator routine && c is MonoBehaviour mb && mb.gameObject.activeInHierarchy)
				Engine.StartCoroutine(mb, routine, name);
			return true;
		}

		public static bool SendWithValue(Component c, string name, object value)
		{
			return value == null ? Send(c, name) || Send(c, name, new object[] { null }) : Send(c, name, value);
		}

		public static IEnumerator CreateRoutine(MonoBehaviour mb, string name, object value)
		{
			MethodInfo m = Find(mb.GetType(), name, value == null ? 0 : 1) ?? Find(mb.GetType(), name, -1);
			if (m == null) { Debug.LogError("Coroutine '" + name + "' couldn't be started!"); return null; }
			return Call(mb, m, m.GetParameters().Length == 0 ? null : new object[] { value }) as IEnumerator;
		}

		public static object Call(object target, MethodInfo m, object[] args)
		{
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
			catch (ArgumentException e)
			{
				Debug.LogException(e);
			}
			return null;
		}
	}
}
