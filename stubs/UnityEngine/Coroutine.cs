// Stand-in for UnityEngine.Coroutine and the yield instructions (Unity engine); the frame loop resumes them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal string m_Name;
		internal IEnumerator m_Root;
		internal Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal bool m_Done;
		internal object m_Wait;
		internal int m_WaitFrame;
		internal float m_WaitStart;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			m_Owner = owner; m_Root = routine; m_Name = name;
			m_Stack.Push(routine);
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		float m_Seconds;
		float m_End = -1f;
		public WaitForSecondsRealtime(float time) { m_Seconds = time; }
		public override bool keepWaiting
		{
			get
			{
				if (m_End < 0f) m_End = Time.realtimeSinceStartup + m_Seconds;
				return Time.realtimeSinceStartup < m_End;
			}
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public void Reset() { }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal string m_Scene;
		internal int m_Frames;
		internal bool m_Done;

		internal AsyncOperation(string scene) { m_Scene = scene; }

		public bool allowSceneActivation = true;
		public int priority;
		public bool isDone { get { return m_Done; } }
		/// <summary>
		/// Progress rises in a straight line over 30 frames to 0.9 and reaches 1 only when done.
		/// Unity's value follows the real load.
		/// </summary>
		public float progress { get { return m_Done ? 1f : (m_Frames >= 30 ? 0.9f : 0.9f * m_Frames / 30f); } }
	}
}
