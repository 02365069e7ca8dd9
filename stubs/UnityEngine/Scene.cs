// Stand-in for the Unity 3.x engine: the run-time behind the object model (life cycle in Unity's
// order, the frame loop, coroutines, Invoke timers, Instantiate, Destroy, level loading).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class Coroutine : YieldInstruction
	{
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal MonoBehaviour owner;
		internal bool done;
		internal Func<bool> waitUntil;
	}

	internal static class Scene
	{
		// a timer never fires in the frame it was set; it keeps running while its object is inactive
		internal class Timer { public string method; public float due; public float repeat; public int frame = Time.frameCount; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
		static readonly List<(Object obj, float due)> pendingDestroy = new List<(Object, float)>();
		internal static int buildDepth;
		internal static int? levelToLoad;
		internal static bool levelAdditive;
		internal static Action<int> sceneLoader;

		internal static bool IsLive(GameObject g) { return !g.destroyed && !g.transform.root.gameObject.isAsset; }
		internal static IEnumerable<GameObject> Live() { return objects.Where(IsLive).ToList(); }
		static bool Runs(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && IsLive(mb.gameObject) && mb.gameObject.activeInHierarchy; }

		internal static Type FindType(string name)
		{
			return AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
		}
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out var found)) methods[(type, name)] = found = LookUp(type, name);
			return found;
		}
		static MethodInfo LookUp(Type type, string name)
		{
			for (var t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				var m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name);
				if (m != null) return m;
			}
			return null;
		}

		// A new script: Awake (then Main, the converted UnityScript's top-level code) runs at once,
		// or when the scene being built is complete, or when its object becomes active.
		internal static void Created(MonoBehaviour mb)
		{
			pendingAwake.Add(mb);
			if (buildDepth == 0) FlushAwake();
		}
		internal static void AwakeTree(GameObject go)
		{
			foreach (var t in go.transform.SelfAndDescendants())
				foreach (var mb in t.gameObject.components.OfType<MonoBehaviour>())
					if (!mb.awoken && !pendingAwake.Contains(mb)) pendingAwake.Add(mb);
			if (buildDepth == 0) FlushAwake();
		}
		internal static void FlushAwake()
		{
			while (true)
			{
				var mb = pendingAwake.FirstOrDefault(m => m.destroyed || (IsLive(m.gameObject) && m.gameObject.activeInHierarchy));
				if (mb == null) return;
				pendingAwake.Remove(mb);
				if (mb.destroyed || mb.awoken) continue;
				mb.awoken = true;
				Call(mb, "Awake");
				Call(mb, "Main");
			}
		}
		static void Call(MonoBehaviour mb, string method)
		{
			var m = FindMethod(mb.GetType(), method);
			if (m == null || m.GetParameters().Length != 0) return;
			var r = m.Invoke(mb, null);
			if (r is IEnumerator e) StartCoroutine(mb, e);
		}

		internal static void BuildScene(Action build)
		{
			buildDepth++;
			try { build(); }
			finally { buildDepth--; }
			if (buildDepth == 0) FlushAwake();
		}

		// ---- coroutines ----
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			var c = new Coroutine { owner = owner };
			c.stack.Push(routine);
			owner.coroutines.Add(c);
			Step(c);
			return c;
		}
		static void Step(Coroutine c)
		{
			while (!c.done)
			{
				if (c.owner.destroyed || !IsLive(c.owner.gameObject)) { c.done = true; return; }
				var top = c.stack.Peek();
				if (!top.MoveNext())
				{
					c.stack.Pop();
					if (c.stack.Count == 0) c.done = true;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
				// A yielded WWW makes each check block the frame in Wait for up to 15 seconds
				// here, where Unity resumes the coroutine later without blocking.
				if (y is WaitForSeconds w) { float due = Time.time + w.seconds; int frame = Time.frameCount; c.waitUntil = () => Time.time >= due && Time.frameCount > frame; }
				else if (y is Coroutine other) c.waitUntil = () => other.done;
				else if (y is WWW www) c.waitUntil = () => www.Wait();
				else { int frame = Time.frameCount; c.waitUntil = () => Time.frameCount > frame; }
				return;
			}
		}
		static void RunCoroutines()
		{
			foreach (var mb in objects.Where(IsLive).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
			{
				if (mb.destroyed || !mb.gameObject.activeInHierarchy) continue;
				foreach (var c in mb.coroutines.ToList())
					if (!c.done && c.waitUntil != null && c.waitUntil()) { c.waitUntil = null; Step(c); }
				mb.coroutines.RemoveAll(c => c.done);
			}
		}
		static void RunTimers()
		{
			foreach (var mb in objects.Where(IsLive).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
			{
				if (mb.destroyed) continue;
				foreach (var t in mb.timers.ToList())
				{
					if (Time.time < t.due || t.frame == Time.frameCount || !mb.timers.Contains(t)) continue;
					if (t.repeat > 0) t.due += t.repeat; else mb.timers.Remove(t);
					mb.CallByName(t.method, null);
				}
			}
		}

		// ---- one frame ----
		internal static void Frame(float dt)
		{
			// No FixedUpdate is called and no physics step runs in this frame loop, unlike
			// Unity's.
			Time.Advance(dt);
			FlushAwake();
			List<MonoBehaviour> fresh;
			while ((fresh = Scripts().Where(m => !m.started).ToList()).Count > 0)
				foreach (var mb in fresh) if (Runs(mb) && !mb.started) { mb.started = true; Call(mb, "Start"); }
			foreach (var mb in Scripts()) if (Runs(mb) && mb.started) Call(mb, "Update");
			// Triggers are checked after Update here; Unity sends trigger messages from its
			// physics step, before Update.
			Physics.CheckTriggers();
			RunCoroutines();
			RunTimers();
			foreach (var mb in Scripts()) if (Runs(mb) && mb.started) Call(mb, "LateUpdate");
			GUI.BeginFrame();
			// OnGUI runs once per frame here; Unity may call it several times per frame, once per
			// GUI event.
			foreach (var mb in Scripts()) if (Runs(mb) && mb.started) Call(mb, "OnGUI");
			GUI.EndFrame();
			Input.EndFrame();
			EndOfFrame();
		}
		static List<MonoBehaviour> Scripts()
		{
			return objects.Where(g => IsLive(g) && g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>())
				.Where(m => m.awoken && Runs(m)).ToList();
		}

		static void EndOfFrame()
		{
			foreach (var d in pendingDestroy.Where(d => d.due <= Time.time).ToList())
			{
				pendingDestroy.Remove(d);
				DestroyNow(d.obj);
			}
			if (levelToLoad is int level)
			{
				levelToLoad = null;
				if (!levelAdditive)
					foreach (var g in objects.Where(g => IsLive(g) && g.transform.parent == null && !g.keepOnLoad).ToList()) DestroyNow(g);
				if (sceneLoader != null) BuildScene(() => sceneLoader(level));
			}
			objects.RemoveAll(g => g.destroyed);
		}

		internal static void ScheduleDestroy(Object obj, float t) { pendingDestroy.Add((obj, Time.time + t)); }
		/// <summary>
		/// Destroying calls no OnDestroy or OnDisable here, unlike Unity, which sends them to the
		/// destroyed scripts.
		/// </summary>
		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (var c in go.transform.Children()) DestroyNow(c.gameObject);
				foreach (var c in go.components) c.destroyed = true;
				go.destroyed = true;
				var p = go.transform.parent;
				if (p != null) p.children.Remove(go.transform);
			}
			else if (obj is Transform t) DestroyNow(t.gameObject);
			else if (obj is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
			else obj.destroyed = true;
		}

		// ---- Instantiate: a deep copy of the object tree; references inside it point to the copies ----
		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			// Anything that is neither a GameObject nor a Component comes back as a new default
			// instance of its type, where Unity's Instantiate copies the object's data.
			if (src == null) return (Object)Activator.CreateInstance(original.GetType());
			var map = new Dictionary<Object, Object>();
			var copy = CopyTree(src, null, map);
			foreach (var c in copy.transform.SelfAndDescendants().SelectMany(t => t.gameObject.components))
				foreach (var f in Fields(c.GetType()))
				{
					var v = f.GetValue(c);
					if (v is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
				}
			if (position.HasValue) copy.transform.position = position.Value;
			if (rotation.HasValue) copy.transform.rotation = rotation.Value;
			AwakeTree(copy);
			return original is Component oc ? (Object)map[oc] : copy;
		}
		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(src.name) { tag = src.tag, layer = src.layer };
			g.activeSelf = src.activeSelf;
			map[src] = g;
			var t = g.transform;
			t.localPosition = src.transform.localPosition; t.localRotation = src.transform.localRotation; t.localScale = src.transform.localScale;
			map[src.transform] = t;
			if (parent != null) { t.parent = parent; t.localPosition = src.transform.localPosition; t.localRotation = src.transform.localRotation; }
			foreach (var c in src.components.Skip(1))
			{
				var nc = (Component)Activator.CreateInstance(c.GetType());
				foreach (var f in Fields(c.GetType())) f.SetValue(nc, CopyValue(f.GetValue(c)));
				nc.go = g;
				nc.destroyed = false;
				if (nc is MonoBehaviour mb) { mb.awoken = false; mb.started = false; }
				g.components.Add(nc);
				map[c] = nc;
			}
			foreach (var child in src.transform.Children()) CopyTree(child.gameObject, t, map);
			return g;
		}
		static object CopyValue(object v)
		{
			if (v is Array a && !(v is Object)) return a.Clone();
			if (v is ICloneable cl && v.GetType().Namespace == "UnityEngine") return cl.Clone();
			return v;
		}
		static readonly string[] engineFields = { "go", "id", "awoken", "started", "coroutines", "timers", "destroyed" };
		/// <summary>
		/// Every non-readonly instance field is copied, private or not; Unity's Instantiate copies
		/// only serialized fields.
		/// </summary>
		static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (var t = type; t != null && t != typeof(Object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly && !(t.Namespace == "UnityEngine" && engineFields.Contains(f.Name)))
						yield return f;
		}

		internal static void Quit()
		{
			foreach (var mb in Scripts()) Call(mb, "OnApplicationQuit");
			PlayerPrefs.Save();
		}

		internal static void Reset()
		{
			objects.Clear(); pendingAwake.Clear(); pendingDestroy.Clear();
			buildDepth = 0; levelToLoad = null; sceneLoader = null;
		}
	}
}
