// Stand-in for the Unity engine: Host, the engine's own loop (frames, messages, scenes, clicks) that the example and the tests drive (not Unity itself).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Scene builders by name, for Application.LoadLevel(Async).</summary>
		public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		/// <summary>Exceptions thrown by scripts the engine called (logged and swallowed, as Unity does).</summary>
		public static List<Exception> Errors = new List<Exception>();

		internal class Invocation { public MonoBehaviour target; public string method; public float at; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		internal static readonly List<Component> pending = new List<Component>();
		internal static GameObject clicked;
		static bool building;
		static int frame;
		static double clock;

		/// <summary>Empties the world (everything left compares == null), time 0, PlayerPrefs and Input cleared, no scenes.</summary>
		public static void Reset()
		{
			// As on quitting: scripts get OnDisable and OnDestroy, so static events let go of them.
			DestroyRoots(true);
			foreach (GameObject go in objects)
			{
				go.destroyed = true;
				foreach (Component c in go.components) c.destroyed = true;
			}
			objects.Clear(); destroyQueue.Clear(); invokes.Clear(); coroutines.Clear(); loads.Clear(); pending.Clear();
			Scenes.Clear(); Errors.Clear();
			clicked = null; building = false; frame = 0; clock = 0;
			Time.time = 0; Time.deltaTime = 0;
			PlayerPrefs.DeleteAll();
			Input.Reset();
			Application.loadedLevelName = ""; Application.loadedLevel = 0;
		}

		/// <summary>One frame: pending async load, Start, Update, FixedUpdate, due Invokes, coroutines, then Destroy.</summary>
		public static void Frame(float dt = 0.02f)
		{
			frame++;
			Time.deltaTime = dt;
			clock += dt;
			Time.time = (float)clock;
			StepLoads();
			List<MonoBehaviour> live = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.activeInHierarchy && !go.IsAsset)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour) live.Add((MonoBehaviour)c);
			foreach (MonoBehaviour mb in live)
				if (Runs(mb) && !mb.started) { mb.started = true; Call(mb, "Start"); }
			// Unity runs FixedUpdate before Update, on a fixed timestep, zero or more times a
			// frame, and calls LateUpdate after Update; this loop runs FixedUpdate exactly once a
			// frame right after Update, whatever dt is, and does not call LateUpdate.
			foreach (string message in new[] { "Update", "FixedUpdate" })
				foreach (MonoBehaviour mb in live)
					if (Runs(mb) && mb.started) Call(mb, message);
			Invocation[] due = invokes.ToArray();
			Array.Sort(due, (p, q) => p.at != q.at ? p.at.CompareTo(q.at) : invokes.IndexOf(p).CompareTo(invokes.IndexOf(q)));
			foreach (Invocation inv in due)
			{
				if (inv.at > Time.time + 1e-4f || !invokes.Remove(inv)) continue;
				if (!inv.target.destroyed) Send(inv.target, inv.method, null);
			}
			for (bool again = true; again;)
			{
				again = false;
				foreach (Coroutine co in coroutines.ToArray())
					if (!co.done && co.stepped != frame && Ready(co)) { co.stepped = frame; Advance(co); again = true; }
			}
			coroutines.RemoveAll(co => co.done);
			foreach (KeyValuePair<Object, float> d in destroyQueue.ToArray())
				if (d.Value <= Time.time + 1e-4f) { destroyQueue.Remove(d); DestroyNow(d.Key); }
			Sweep();
			Array.Clear(Input.mouseButtonDown, 0, 3);
			Array.Clear(Input.mouseButtonUp, 0, 3);
		}

		/// <summary>Frames of dt until that many seconds have passed.</summary>
		public static void Run(float seconds, float dt = 0.02f)
		{
			double end = clock + seconds - 1e-6;
			while (clock < end) Frame(dt);
		}

		/// <summary>OnMouseDown, OnMouseUp, OnMouseUpAsButton on the object's scripts; Physics.Raycast then hits it,
		/// and Input.GetMouseButtonDown/Up(0) answer true during the next frame.</summary>
		public static void Click(GameObject go)
		{
			clicked = go;
			Input.mouseButtonDown[0] = Input.mouseButtonUp[0] = true;
			go.SendMessage("OnMouseDown");
			go.SendMessage("OnMouseUp");
			go.SendMessage("OnMouseUpAsButton");
		}

		/// <summary>Makes the object (and its children) a prefab asset, as a scene's prefab reference: out of the world,
		/// its scripts never run, Find skips it, LoadLevel keeps it; Instantiate makes live copies of it.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.asset = true;
			pending.RemoveAll(c => c.gameObject.IsAsset);
			return go;
		}

		static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.awoken && mb.enabled && mb.gameObject.activeInHierarchy; }

		// ---- scripts' life cycle ----

		internal static void Added(Component c)
		{
			if (!(c is MonoBehaviour)) { c.awoken = true; return; }
			if (c.gameObject.IsAsset) return;
			if (building) pending.Add(c);
			else if (c.gameObject.activeInHierarchy) Wake(c);
		}

		static void Wake(Component c)
		{
			c.awoken = true;
			Call(c, "Awake");
			if (!c.destroyed && ((Behaviour)c).enabled && c.gameObject.activeInHierarchy) Call(c, "OnEnable");
		}

		internal static void ActiveChanged(GameObject go, bool on)
		{
			if (go.IsAsset) return;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.destroyed) continue;
				if (on)
				{
					if (building) { if (!mb.awoken && !pending.Contains(mb)) pending.Add(mb); }
					else if (!mb.awoken) Wake(mb);
					else if (mb.enabled) Call(mb, "OnEnable");
				}
				else
				{
					if (mb.awoken && mb.enabled) Call(mb, "OnDisable");
					foreach (Coroutine co in coroutines) if (co.owner == mb) co.done = true;
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) ActiveChanged(child.gameObject, on);
		}

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			GameObject go = o as GameObject;
			if (go != null)
			{
				if (go.activeInHierarchy) ActiveChanged(go, false);
				Transform p = go.transform.parentT;
				if (p != null) p.children.Remove(go.transform);
				Kill(go);
				return;
			}
			Component c = o as Component;
			// Unity refuses to destroy a Transform and logs an error; here the request is dropped
			// silently and the Transform stays.
			if (c is Transform) return;
			if (c is MonoBehaviour && c.awoken)
			{
				if (((Behaviour)c).enabled && c.gameObject.activeInHierarchy) Call(c, "OnDisable");
				Call(c, "OnDestroy");
			}
			if (c != null) c.gameObject.components.Remove(c);
			o.destroyed = true;
		}

		static void Kill(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && c.awoken && !c.destroyed) Call(c, "OnDestroy");
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
		}

		static void Sweep()
		{
			objects.RemoveAll(g => g.destroyed);
			invokes.RemoveAll(i => i.target.destroyed);
			foreach (Coroutine co in coroutines) if (co.owner.destroyed) co.done = true;
			coroutines.RemoveAll(co => co.done);
		}

		// ---- scenes ----

		/// <summary>Destroys the root objects, prefabs aside; unless all, those DontDestroyOnLoad kept stay too.</summary>
		static void DestroyRoots(bool all)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.destroyed && go.transform.parentT == null && (all || !go.keep) && !go.asset) DestroyNow(go);
		}

		internal static void Load(string name)
		{
			DestroyRoots(false);
			Sweep();
			List<GameObject> survivors = objects.FindAll(g => !g.IsAsset);
			Application.loadedLevelName = name;
			Application.loadedLevel = new List<string>(Scenes.Keys).IndexOf(name);
			Action build;
			if (Scenes.TryGetValue(name, out build))
			{
				bool outer = building;
				building = true;
				try { build(); }
				finally { building = outer; }
				if (!outer)
				{
					Component[] woken = pending.ToArray();
					pending.Clear();
					foreach (Component c in woken)
						if (!c.destroyed && !c.awoken && c.gameObject.activeInHierarchy && !c.gameObject.IsAsset) Wake(c);
				}
			}
			// Only objects that outlived the load get OnLevelWasLoaded here; Unity also sends it
			// to the scripts of the newly loaded scene.
			foreach (GameObject go in survivors)
				if (!go.destroyed) go.SendMessage("OnLevelWasLoaded", Application.loadedLevel);
		}

		static void StepLoads()
		{
			foreach (AsyncOperation op in loads.ToArray())
			{
				// Progress climbs by a fixed 0.3 a frame whatever the scene, so a load from 0
				// reads 0.3, 0.6 and 0.9 over three frames and is built on the fourth; Unity's
				// progress follows the real loading work.
				if (op.progress < 0.9f) { op.progress = Math.Min(0.9f, op.progress + 0.3f); continue; }
				loads.Remove(op);
				Load(op.level);
				op.progress = 1f;
				op.isDone = true;
			}
		}

		// ---- messages by name ----

		static readonly Dictionary<Type, Dictionary<string, MethodInfo[]>> methods = new Dictionary<Type, Dictionary<string, MethodInfo[]>>();

		/// <summary>The methods of that name, most derived first, private ones included.</summary>
		static MethodInfo[] Find(Type type, string name)
		{
			Dictionary<string, MethodInfo[]> byName;
			if (!methods.TryGetValue(type, out byName)) methods[type] = byName = new Dictionary<string, MethodInfo[]>();
			MethodInfo[] found;
			if (byName.TryGetValue(name, out found)) return found;
			List<MethodInfo> list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1 && !m.ContainsGenericParameters) list.Add(m);
			return byName[name] = list.ToArray();
		}

		internal static void Call(Component c, string name) { Send(c, name, null); }

		/// <summary>Calls the script's method of that name: with no argument, a parameterless one first; with one,
		/// a one-parameter method that takes it first. A returned IEnumerator runs as a coroutine (unless asCoroutine is false, then it is returned).</summary>
		internal static object Send(Component c, string name, object arg, bool asCoroutine = true)
		{
			MethodInfo pick = null;
			foreach (MethodInfo m in Find(c.GetType(), name))
			{
				ParameterInfo[] ps = m.GetParameters();
				bool fits = arg == null ? ps.Length == 0 : ps.Length == 1 && ps[0].ParameterType.IsInstanceOfType(arg);
				if (fits) { pick = m; break; }
				if (pick == null) pick = m;
			}
			if (pick == null) return null;
			ParameterInfo[] pars = pick.GetParameters();
			object[] args = pars.Length == 0 ? null : new[] { arg ?? (pars[0].ParameterType.IsValueType ? Activator.CreateInstance(pars[0].ParameterType) : null) };
			object result;
			try { result = pick.Invoke(c, args); }
			catch (TargetInvocationException e) { Report(e.InnerException, c, name); return null; }
			catch (ArgumentException e) { Report(e, c, name); return null; }
			IEnumerator routine = result as IEnumerator;
			if (routine != null && asCoroutine) ((MonoBehaviour)c).StartCoroutine(routine);
			return result;
		}

		static void Report(Exception e, Object where, string what)
		{
			Errors.Add(e);
			Debug.LogError(e.GetType().Name + " in " + where?.GetType().Name + "." + what + ": " + e.Message + "\n" + e.StackTrace);
		}

		// ---- coroutines ----

		static bool Ready(Coroutine co)
		{
			object w = co.wait;
			if (w is Coroutine) return ((Coroutine)w).done;
			if (frame <= co.yieldFrame) return false;
			if (w is WaitForSeconds) return Time.time + 1e-4f >= co.resumeAt;
			if (w is WWW) return ((WWW)w).isDone;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			return true;
		}

		internal static void Advance(Coroutine co)
		{
			try
			{
				if (!co.routine.MoveNext()) { co.done = true; return; }
			}
			catch (Exception e) { co.done = true; Report(e, co.owner, "coroutine"); return; }
			object y = co.routine.Current;
			co.yieldFrame = frame;
			if (y is WaitForSeconds) co.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
			if (y is IEnumerator) y = co.owner.StartCoroutine((IEnumerator)y);
			co.wait = y;
		}
	}
}
