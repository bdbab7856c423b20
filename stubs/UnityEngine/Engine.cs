// Stand-in for the Unity engine: the frame loop the host drives, coroutines, time, input and app services.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static Action<int> SceneLoader;
		public static List<Exception> Exceptions = new List<Exception>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static int frame;
		internal static bool endPhase;
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		public static void Step() {
			Input.BeginFrame();
			foreach (MonoBehaviour b in Live()) EnsureStarted(b);
			foreach (MonoBehaviour b in Live()) { EnsureStarted(b); Call(b, "FixedUpdate"); }
			Physics.Step(Time.deltaTime);
			foreach (MonoBehaviour b in Live()) { EnsureStarted(b); Call(b, "Update"); }
			RunCoroutines();
			foreach (MonoBehaviour b in Live()) if (b.started) Call(b, "LateUpdate");
			endPhase = true;
			RunCoroutines();
			endPhase = false;
			FlushDestroys();
			Input.EndFrame();
			Time.Advance();
			frame++;
		}
		// The editor asking every live script to draw its gizmos.
		public static void DrawGizmos() { foreach (MonoBehaviour b in Live()) Call(b, "OnDrawGizmos"); }
		public static void Run(float seconds) { for (int i = 0, n = (int)Math.Round(seconds / Time.deltaTime); i < n; i++) Step(); }

		public static void Reset() {
			for (int i = 0; i < 10 && objects.Count > 0; i++) Unload(true);
			destroyQueue.Clear();
			coroutines.Clear();
			Exceptions.Clear();
			Physics.contacts.Clear();
			frame = 0;
			Time.Reset();
			Input.Reset();
			Screen.width = 800;
			Screen.height = 480;
			AndroidJavaObject.Reset();
			Random.seed = 0;
		}

		internal static void Unload(bool all) {
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && (all || !go.keep)) DestroyNow(go);
		}

		static List<MonoBehaviour> Live() {
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.comps.ToArray()) { MonoBehaviour b = c as MonoBehaviour; if (b != null && b.on) list.Add(b); }
			return list;
		}
		static void EnsureStarted(MonoBehaviour b) {
			if (b.started || !b.on) return;
			b.started = true;
			object r = Call(b, "Start");
			if (r is IEnumerator) StartCoroutine(b, (IEnumerator)r);
		}

		// Calls a script's message by name (most derived declaration, private included), logging what it throws.
		internal static object Call(MonoBehaviour b, string name, params object[] args) {
			int n = args == null ? 0 : args.Length;
			Type type = b.GetType();
			var key = (type, name, n);
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (mi.Name == name && mi.GetParameters().Length == n && !mi.ContainsGenericParameters) { m = mi; break; }
				methods[key] = m;
			}
			if (m == null || b.destroyed && name != "OnDestroy" && name != "OnDisable") return null;
			try {
				return m.Invoke(b, args);
			} catch (TargetInvocationException e) {
				Report(e.InnerException);
			} catch (Exception e) {
				Report(e);
			}
			return null;
		}
		internal static void Report(Exception e) {
			Exceptions.Add(e);
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		// Brings the scripts of an object's subtree (or one script) in line with their activity.
		internal static void Sync(GameObject go, Component only = null) {
			foreach (Transform t in go.transform.Subtree()) {
				bool live = t.gameObject.live;
				foreach (Component c in only != null ? new[] { only } : t.gameObject.comps.ToArray()) {
					MonoBehaviour b = c as MonoBehaviour;
					if (b == null || b.destroyed) continue;
					if (live && !b.awoken) { b.awoken = true; Call(b, "Awake"); }
					bool on = live && b.enabled && !b.destroyed && b.gameObject == t.gameObject;
					if (on && !b.on && t.gameObject.live) { b.on = true; Call(b, "OnEnable"); }
					else if (!on && b.on) { b.on = false; Call(b, "OnDisable"); }
				}
				if (!live) coroutines.RemoveAll(c => c.owner.gameObject == t.gameObject);
				if (only != null) break;
			}
		}

		static void FlushDestroys() {
			while (destroyQueue.Count > 0) {
				Object[] list = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (Object o in list) DestroyNow(o);
			}
		}
		internal static void DestroyNow(Object o) {
			if (o == null || o is Transform) return;
			GameObject go = o as GameObject;
			List<Component> dying = new List<Component>();
			if (go == null) dying.Add((Component)o);
			else foreach (Transform t in go.transform.Subtree()) dying.AddRange(t.gameObject.comps);
			foreach (Component c in dying) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && b.on) { b.on = false; Call(b, "OnDisable"); }
			}
			foreach (Component c in dying) {
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && b.awoken && !b.destroyed) Call(b, "OnDestroy");
				c.destroyed = true;
			}
			coroutines.RemoveAll(c => c.owner.destroyed);
			if (go == null) { o.destroyed = true; ((Component)o).gameObject.comps.Remove((Component)o); return; }
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			foreach (Transform t in go.transform.Subtree()) { t.gameObject.destroyed = true; objects.Remove(t.gameObject); }
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
			Coroutine c = new Coroutine { owner = owner };
			if (routine == null) { c.done = true; return c; }
			c.stack.Push(routine);
			coroutines.Add(c);
			Advance(c);
			return c;
		}
		static void RunCoroutines() {
			foreach (Coroutine c in coroutines.ToArray()) {
				if (!c.owner || !c.owner.gameObject.live) { coroutines.Remove(c); continue; }
				if (!c.done && coroutines.Contains(c) && c.Ready()) Advance(c);
			}
		}
		static void Advance(Coroutine c) {
			while (c.stack.Count > 0) {
				IEnumerator e = c.stack.Peek();
				bool moved;
				try { moved = e.MoveNext(); } catch (Exception ex) { Report(ex); moved = false; c.stack.Clear(); }
				if (!moved) { if (c.stack.Count > 0) c.stack.Pop(); continue; }
				if (e.Current is IEnumerator) { c.stack.Push((IEnumerator)e.Current); continue; }
				c.wait = e.Current;
				c.frame = frame;
				c.inEnd = endPhase;
				if (c.wait is WaitForSeconds) c.until = Time.now + ((WaitForSeconds)c.wait).seconds - 1e-4;
				return;
			}
			c.done = true;
			coroutines.Remove(c);
		}
	}

	public class YieldInstruction { }
	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal int frame;
		internal bool inEnd, done;
		internal double until;
		internal bool Ready() {
			if (wait is WaitForEndOfFrame) return Engine.endPhase && (Engine.frame > frame || !inEnd);
			if (Engine.endPhase) return false;
			if (wait is Coroutine) return ((Coroutine)wait).done;
			if (Engine.frame == frame) return false;
			if (wait is WaitForSeconds) return Time.now >= until;
			return true;
		}
	}
	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public class AsyncOperation : YieldInstruction {
		/// <summary>
		/// Progress is fixed at 1 here because LoadLevelAsync has already loaded the level by the
		/// time it returns, whereas Unity's operation reports progress while loading goes on.
		/// </summary>
		public float progress { get { return 1; } }
	}

	public static class Time {
		internal static double now, real;
		/// <summary>
		/// Every frame lasts a fixed 0.02 seconds in this stub, in FixedUpdate and Update alike,
		/// whereas Unity measures the length of each frame.
		/// </summary>
		public static float deltaTime { get { return 0.02f; } }
		public static float time { get { return (float)now; } }
		/// <summary>
		/// Real time advances only with stepped frames here, so it always equals time, unlike
		/// Unity, which reads the clock.
		/// </summary>
		public static float realtimeSinceStartup { get { return (float)real; } }
		internal static void Advance() { now += deltaTime; real += deltaTime; }
		internal static void Reset() { now = real = 0; }
	}

	public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, Menu = 319 }

	public static class Input {
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		public static void SetAxis(string name, float value) { axes[name] = value; }
		public static void PressKey(KeyCode key) { pressed.Add(key); }
		public static float GetAxisRaw(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0; }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		internal static void EndFrame() { down.Clear(); }
		internal static void Reset() { axes.Clear(); pressed.Clear(); down.Clear(); }
		// A key pressed by the host is down for the whole next frame.
		internal static void BeginFrame() { down.UnionWith(pressed); pressed.Clear(); }
	}

	public static class Screen {
		/// <summary>
		/// Screen size is a plain field the host may set, and Engine.Reset sets it back to 800 by
		/// 480, whereas Unity reports the actual display.
		/// </summary>
		public static int width = 800, height = 480;
	}

	public static class PlayerPrefs {
		static Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
		/// <summary>
		/// Values live only in memory here: Save does nothing and the values are lost when the
		/// process ends, whereas Unity writes them to storage.
		/// </summary>
		public static void Save() { }
	}

	public static class Application {
		/// <summary>
		/// The switch happens at once in this stub. Roots not kept by DontDestroyOnLoad are
		/// destroyed during the call, and then the host's SceneLoader, if set, builds the level.
		/// </summary>
		public static void LoadLevel(int index) {
			Engine.Unload(false);
			if (Engine.SceneLoader != null) Engine.SceneLoader(index);
		}
		public static AsyncOperation LoadLevelAsync(int index) { LoadLevel(index); return new AsyncOperation(); }
		public static void Quit() {
			foreach (GameObject go in Engine.objects.ToArray())
				foreach (Component c in go.comps.ToArray()) if (c is MonoBehaviour && ((MonoBehaviour)c).on) Engine.Call((MonoBehaviour)c, "OnApplicationQuit");
		}
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class Gizmos {
		public static Color color;
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawCube(Vector3 center, Vector3 size) { }
	}
}
