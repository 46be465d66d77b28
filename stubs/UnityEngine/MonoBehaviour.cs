// Stand-in for UnityEngine.MonoBehaviour (Unity engine): Invoke, coroutines, print.
using System.Collections;

namespace UnityEngine
{
	public partial class MonoBehaviour : Behaviour
	{
		public bool useGUILayout = true;

		public static void print(object message) { Debug.Log(message); }

		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { Engine.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }
		public bool IsInvoking() { return Engine.IsInvoking(this, null); }
		public bool IsInvoking(string methodName) { return Engine.IsInvoking(this, methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			IEnumerator routine = Messages.CreateRoutine(this, methodName, value);
			return routine == null ? null : Engine.StartCoroutine(this, routine, methodName);
		}
		public void StopCoroutine(string methodName) { Engine.StopCoroutines(this, methodName, null, null); }
		public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(this, null, routine, null); }
		public void StopCoroutine(Coroutine routine) { Engine.StopCoroutines(this, null, null, routine); }
		public void StopAllCoroutines() { Engine.StopCoroutines(this, null, null, null); }
	}
}
