// Stand-in for UnityEngine.Events.UnityEventBase (Unity engine): persistent calls (copied by Instantiate) and runtime listeners.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine.Events
{
	[Serializable]
	public abstract class UnityEventBase
	{
		[Serializable]
		class PersistentCall
		{
			public Object m_Target;
			public string m_Method;
			public object m_Argument;
		}

		List<PersistentCall> m_PersistentCalls = new List<PersistentCall>();
		[NonSerialized] List<Delegate> m_Calls;

		// What a scene file's wiring does: calls target's method by name (with the argument, if any); Instantiate remaps the target.
		public void AddPersistentListener(Object target, string methodName, object argument = null)
		{
			(m_PersistentCalls ??= new List<PersistentCall>()).Add(new PersistentCall { m_Target = target, m_Method = methodName, m_Argument = argument });
		}

		protected void AddCall(Delegate call) { (m_Calls ??= new List<Delegate>()).Add(call); }
		protected void RemoveCall(Delegate call) { m_Calls?.RemoveAll(c => c.Equals(call)); }
		public void RemoveAllListeners() { m_Calls?.Clear(); }

		protected void InvokeAll(Action<Delegate> call)
		{
			if (m_PersistentCalls != null)
				foreach (PersistentCall p in m_PersistentCalls.ToArray())
				{
					if (p.m_Target == null) continue;
					MethodInfo m = Messages.Find(p.m_Target.GetType(), p.m_Method, p.m_Argument == null ? 0 : 1);
					if (m == null) Debug.LogError("Missing method " + p.m_Method + " on " + p.m_Target);
					else Messages.Call(p.m_Target, m, p.m_Argument == null ? null : new object[] { p.m_Argument });
				}
			if (m_Calls == null) return;
			foreach (Delegate d in m_Calls.ToArray())
			{
				if (d.Target is Object o && o == null) continue;
				// Here a throwing listener is logged and the rest still run, while Unity's Invoke
				// lets the exception propagate.
				try { call(d); }
				catch (Exception e) { Debug.LogException(e); }
			}
		}
	}
}
