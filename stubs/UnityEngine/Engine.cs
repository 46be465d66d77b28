// Part of the Unity engine stand-in: the player loop (frames, fixed steps, Start/Update/LateUpdate, Invoke, coroutines,
// deferred Destroy), object lifecycle, Instantiate's cloning and scene loading from scenes that the host registers.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public static partial class Engine
	{
		static List<GameObject> s_Objects = new List<GameObject>();
		static List<Component> s_PendingAwake = new List<Component>();
		static HashSet<Component> s_Started = new HashSet<Component>();
		static List<Invocation> s_Invokes = new List<Invocation>();
		static List<Coroutine> s_Coroutines = new List<Coroutine>();
		static List<KeyValuePair<Object, float>> s_Destroys = new List<KeyValuePair<Object, float>>();
		static Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
		static List<string> s_SceneOrder = new List<string>();
		static List<AsyncOperation> s_AsyncLoads = new List<AsyncOperation>();
		static string s_PendingScene;
		static int s_Building;
		static bool s_InFrame;
		internal static bool s_BuildingAsset;
		internal static string s_SceneName = string.Empty;
		internal static int s_SceneIndex;

		// Hooks for the other stand-ins: input before Update, tweens after it, physics after each fixed step.
		public static event Action EarlyUpdate;
		public static event Action AfterUpdate;
		public static event Action FixedStep;
		public static event Action SceneUnloading;

		class Invocation { public MonoBehaviour Owner; public string Method; public float Due; public float Repeat; }

		internal static void Register(GameObject go) { s_Objects.Add(go); }

		public static IEnumerable<GameObject> SceneObjects()
		{
			foreach (GameObject go in s_Objects.ToArray())
				if (!go.m_Destroyed && !go.m_IsAsset) yield return go;
		}

		// Objects made inside the returned scope are prefabs: not in the scene, sent no messages, only cloned.
		public static IDisposable PrefabScope()
		{
			bool outer = s_BuildingAsset;
			return new Scope(() => s_BuildingAsset = true, () => s_BuildingAsset = outer);
		}
		// Objects made inside it get Awake and OnEnable when it ends, after the host has wired their fields.
		public static IDisposable BuildScope() { return new Scope(() => s_Building++, EndBuild); }

		class Scope : IDisposable
		{
			Action m_End;
			public Scope(Action begin, Action end) { begin(); m_End = end; }
			public void Dispose() { m_End(); }
		}

		static void EndBuild()
		{
			if (--s_Building > 0) return;
			List<Component> pending = new List<Component>(s_PendingAwake);
			s_PendingAwake.Clear();
			foreach (Component c in pending) if (!c.m_Destroyed && c.gameObject.activeInHierarchy) Wake(c);
		}

		internal static void ComponentAdded(Component c)
		{
			if (c.gameObject.m_IsAsset) return;
			if (s_Building > 0) { s_PendingAwake.Add(c); return; }
			if (c.gameObject.activeInHierarchy) Wake(c);
		}

		static void Wake(Component c)
		{
			if (c.m_Destroyed) return;
			if (!c.m_Awoken)
			{
				c.m_Awoken = true;
				if (c is MonoBehaviour) Messages.Send(c, "Awake");
			}
			if (c is Behaviour b && b.m_Enabled && !c.m_Destroyed && c.gameObject.activeInHierarchy && c is MonoBehaviour) Messages.Send(c, "OnEnable");
		}

		internal static void ActivationChanged(GameObject go, bool active)
		{
			if (go.m_IsAsset) return;
			List<Component> affected = new List<Component>();
			CollectActive(go.transform, affected);
			if (s_Building > 0) { if (active) s_PendingAwake.AddRange(affected); return; }
			foreach (Component c in affected)
			{
				if (active) { if (c.gameObject.activeInHierarchy) Wake(c); }
				else if (c.m_Awoken && c is MonoBehaviour mb)
				{
					if (mb.m_Enabled) Messages.Send(c, "OnDisable");
					StopCoroutines(mb, null, null, null);
				}
			}
		}

		static void CollectActive(Transform t, List<Component> into)
		{
			into.AddRange(t.gameObject.m_Components);
			foreach (Transform child in t.m_Children) if (child.gameObject.m_ActiveSelf) CollectActive(child, into);
		}

		internal static T[] Collect<T>(GameObject go, bool children, bool parents, bool includeInactive)
		{
			List<T> found = new List<T>();
			if (parents)
			{
				for (Transform t = go.transform; t != null; t = t.m_Parent)
					if (includeInactive || t.gameObject.activeInHierarchy) AddMatching(t.gameObject, found);
			}
			else if (children) CollectChildren(go.transform, found, includeInactive);
			else AddMatching(go, found);
			return found.ToArray();
		}

		static void CollectChildren<T>(Transform t, List<T> found, bool includeInactive)
		{
			if (!includeInactive && !t.gameObject.activeInHierarchy) return;
			AddMatching(t.gameObject, found);
			foreach (Transform child in t.m_Children.ToArray()) CollectChildren(child, found, includeInactive);
		}

		static void AddMatching<T>(GameObject go, List<T> found)
		{
			foreach (Component c in go.m_Components) if (c is T match && !c.m_Destroyed) found.Add(match);
		}

		#region Frames
		public static void Step(float dt)
		{
			s_InFrame = true;
			Time.Advance(dt);
			EarlyUpdate?.Invoke();
			foreach (MonoBehaviour mb in Running())
				if (s_Started.Add(mb)) Messages.Send(mb, "Start");
			Time.s_FixedAccumulator += Time.deltaTime;
			int steps = 0;
			// At most 10 fixed steps run per frame, and the time left over stays in the
			// accumulator for later frames. Unity instead caps the time one frame may add
			// (maximumDeltaTime). For example, with fixedDeltaTime 0.02, Step(0.5) owes 25 steps:
			// 10 run here and 0.3 s carries over.
			while (Time.s_FixedAccumulator >= Time.fixedDeltaTime && steps++ < 10)
			{
				Time.s_FixedAccumulator -= Time.fixedDeltaTime;
				Time.s_InFixedStep = true;
				foreach (MonoBehaviour mb in Running()) Messages.Send(mb, "FixedUpdate");
				FixedStep?.Invoke();
				Time.s_InFixedStep = false;
				ResumeCoroutines(typeof(WaitForFixedUpdate));
			}
			foreach (MonoBehaviour mb in Running()) if (s_Started.Contains(mb)) Messages.Send(mb, "Update");
			RunInvokes();
			ResumeCoroutines(null);
			AfterUpdate?.Invoke();
			foreach (MonoBehaviour mb in Running()) if (s_Started.Contains(mb)) Messages.Send(mb, "LateUpdate");
			ResumeCoroutines(typeof(WaitForEndOfFrame));
			EndOfFrame();
			s_InFrame = false;
		}

		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in SceneObjects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.m_Components)
					if (c is MonoBehaviour mb && mb.m_Enabled && mb.m_Awoken && !mb.m_Destroyed) list.Add(mb);
			}
			return list;
		}

		// Sends a message to every running script, as the engine does for OnApplicationFocus/Pause.
		public static void SendToAll(string message, params object[] args)
		{
			foreach (MonoBehaviour mb in Running()) Messages.Send(mb, message, args);
		}

		static void EndOfFrame()
		{
			float now = Time.time;
			foreach (var d in s_Destroys.ToArray())
				if (d.Value <= now) { s_Destroys.Remove(d); DestroyNow(d.Key); }
			foreach (AsyncOperation op in s_AsyncLoads.ToArray())
			{
				op.m_Frames++;
				// Every async load here takes a fixed 30 end-of-frame passes, whatever the scene
				// holds.
				if (op.m_Frames >= 30 && op.allowSceneActivation)
				{
					s_AsyncLoads.Remove(op);
					LoadNow(op.m_Scene);
					op.m_Done = true;
				}
			}
			if (s_PendingScene != null)
			{
				string scene = s_PendingScene;
				s_PendingScene = null;
				LoadNow(scene);
			}
		}
		#endregion

		#region Invoke
		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			if (Messages.Find(owner.GetType(), method, 0) == null)
			{
				Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + method + " couldn't be called.");
				return;
			}
			s_Invokes.Add(new Invocation { Owner = owner, Method = method, Due = Time.time + time, Repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			s_Invokes.RemoveAll(i => i.Owner == owner && (method == null || i.Method == method));
		}

		internal static bool IsInvoking(MonoBehaviour owner, string method)
		{
			return s_Invokes.Exists(i => i.Owner == owner && (method == null || i.Method == method));
		}

		static void RunInvokes()
		{
			foreach (Invocation inv in s_Invokes.ToArray())
			{
				if (!s_Invokes.Contains(inv) || inv.Due > Time.time) continue;
				if (inv.Owner.m_Destroyed) { s_Invokes.Remove(inv); continue; }
				if (inv.Repeat > 0f) inv.Due += inv.Repeat; else s_Invokes.Remove(inv);
				Messages.Call(inv.Owner, Messages.Find(inv.Owner.GetType(), inv.Method, 0), null);
			}
		}
		#endregion

		#region Coroutines
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			if (routine == null) return null;
			if (!owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine(owner, routine, name);
			s_Coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string name, IEnumerator routine, Coroutine co)
		{
			foreach (Coroutine c in s_Coroutines.ToArray())
				if (c.m_Owner == owner && (name == null || c.m_Name == name) && (routine == null || c.m_Root == routine) && (co == null || c == co))
				{
					c.m_Done = true;
					s_Coroutines.Remove(c);
				}
		}

		static void Advance(Coroutine co)
		{
			while (!co.m_Done)
			{
				IEnumerator top = co.m_Stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); co.m_Done = true; s_Coroutines.Remove(co); return; }
				if (co.m_Done) return;
				if (!more)
				{
					co.m_Stack.Pop();
					if (co.m_Stack.Count == 0) { co.m_Done = true; s_Coroutines.Remove(co); }
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator nested) { co.m_Stack.Push(nested); continue; }
				co.m_Wait = current;
				co.m_WaitFrame = Time.frameCount;
				co.m_WaitStart = Time.time;
				return;
			}
		}

		static void ResumeCoroutines(Type phase)
		{
			foreach (Coroutine co in s_Coroutines.ToArray())
			{
				if (co.m_Done) continue;
				if (co.m_Owner.m_Destroyed || !co.m_Owner.gameObject.activeInHierarchy) { co.m_Done = true; s_Coroutines.Remove(co); continue; }
				object w = co.m_Wait;
				bool ready;
				if (phase != null) ready = w != null && w.GetType() == phase;
				else if (w is WaitForEndOfFrame || w is WaitForFixedUpdate) ready = false;
				else if (w is WaitForSeconds s) ready = Time.time >= co.m_WaitStart + s.m_Seconds;
				else if (w is Coroutine other) ready = other.m_Done;
				else if (w is AsyncOperation op) ready = op.isDone;
				else ready = Time.frameCount > co.m_WaitFrame;
				if (ready) Advance(co);
			}
		}
		#endregion

		#region Destroy
		internal static void ScheduleDestroy(Object obj, float t)
		{
			if (obj is GameObject || obj is Component) s_Destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
			else obj.m_Destroyed = true;
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject go)
			{
				if (go.activeInHierarchy && !go.m_IsAsset) ActivationChanged(go, false);
				DestroyTree(go.transform);
				if (go.transform.m_Parent != null) go.transform.m_Parent.m_Children.Remove(go.transform);
			}
			else if (obj is Component c && !(obj is Transform))
			{
				if (c is MonoBehaviour mb && mb.m_Awoken && mb.m_Enabled && c.gameObject.activeInHierarchy) Messages.Send(c, "OnDisable");
				Forget(c);
				c.gameObject.m_Components.Remove(c);
			}
			else obj.m_Destroyed = true;
		}

		static void DestroyTree(Transform t)
		{
			foreach (Transform child in t.m_Children.ToArray()) DestroyTree(child);
			GameObject go = t.gameObject;
			foreach (Component c in go.m_Components.ToArray()) Forget(c);
			go.m_Destroyed = true;
			s_Objects.Remove(go);
		}

		static void Forget(Component c)
		{
			if (c.m_Destroyed) return;
			if (c.m_Awoken && c is MonoBehaviour mb)
			{
				Messages.Send(c, "OnDestroy");
				StopCoroutines(mb, null, null, null);
				CancelInvoke(mb, null);
			}
			c.m_Destroyed = true;
			s_Started.Remove(c);
		}
		#endregion

		#region Scenes
		public static void RegisterScene(string name, Action build)
		{
			if (!s_Scenes.ContainsKey(name)) s_SceneOrder.Add(name);
			s_Scenes[name] = build;
		}

		public static bool HasScene(string name) { return s_Scenes.ContainsKey(name); }

		internal static void LoadScene(string name)
		{
			if (!CheckScene(name)) return;
			// Outside Step the scene is built at once. Inside a frame it waits until this frame's
			// EndOfFrame. Unity's LoadScene finishes in the next frame.
			if (s_InFrame) s_PendingScene = name; else LoadNow(name);
		}

		internal static AsyncOperation LoadSceneAsync(string name)
		{
			AsyncOperation op = new AsyncOperation(name);
			if (CheckScene(name)) s_AsyncLoads.Add(op); else op.m_Done = true;
			return op;
		}

		static bool CheckScene(string name)
		{
			if (s_Scenes.ContainsKey(name)) return true;
			Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			return false;
		}

		static void LoadNow(string name)
		{
			SceneUnloading?.Invoke();
			foreach (GameObject go in SceneObjects())
				if (go.transform.m_Parent == null && !go.m_DontDestroy) DestroyNow(go);
			s_Destroys.RemoveAll(d => d.Key.m_Destroyed);
			s_SceneName = name;
			// The build index is the scene's position in first-registration order, which plays the
			// part of build settings. An unregistered name cannot reach here, so the index is
			// never -1.
			s_SceneIndex = s_SceneOrder.IndexOf(name);
			Time.s_LevelLoadTime = Time.time;
			// This log line is this stub's own; Unity writes nothing on a scene load.
			Debug.Log("Loaded scene: " + name);
			using (BuildScope()) s_Scenes[name]();
		}

		// Clears every object, prefab, timer and registered scene: a fresh engine, as for a new run.
		public static void ResetAll()
		{
			foreach (GameObject go in s_Objects.ToArray()) if (go.transform.m_Parent == null) DestroyNow(go);
			s_Objects.Clear(); s_PendingAwake.Clear(); s_Started.Clear(); s_Invokes.Clear(); s_Coroutines.Clear();
			s_Destroys.Clear(); s_Scenes.Clear(); s_SceneOrder.Clear(); s_AsyncLoads.Clear(); s_PendingScene = null;
			s_Building = 0; s_SceneName = string.Empty;
			Time.ResetClock();
		}
		#endregion
	}
}
