// Stand-in for UnityEngine.Events.UnityEvent and UnityEvent<T0> (Unity engine): listeners run in order; one that throws is logged.
using System;

namespace UnityEngine.Events
{
	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { AddCall(call); }
		public void RemoveListener(UnityAction call) { RemoveCall(call); }
		public void Invoke() { InvokeAll(d => ((UnityAction)d)()); }
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { AddCall(call); }
		public void RemoveListener(UnityAction<T0> call) { RemoveCall(call); }
		public void Invoke(T0 arg0) { InvokeAll(d => ((UnityAction<T0>)d)(arg0)); }
	}
}
