// Stand-in for the Unity engine: objects, components, scripts and the transform hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		[NonSerialized] internal bool destroyed;
		string mName;
		public virtual string name { get { return mName; } set { mName = value; } }

		static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static implicit operator bool(Object o) { return Alive(o); }
		public static bool operator ==(Object a, Object b) {
			bool la = Alive(a), lb = Alive(b);
			return la && lb ? ReferenceEquals(a, b) : la == lb;
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ? this == (Object)o : o == null && !Alive(this); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static Object Instantiate(Object original) { return Copier.Copy(original, null, Quaternion.identity); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Copier.Copy(original, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static void Destroy(Object obj) { if (Alive(obj)) Engine.destroyQueue.Add(obj); }
		public static void DontDestroyOnLoad(Object obj) {
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			// This marks the root of the hierarchy that holds obj, whereas Unity keeps only root
			// objects this way and warns about a child.
			if (go != null) go.transform.root.gameObject.keep = true;
		}
	}

	public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane }

	public sealed class GameObject : Object {
		internal readonly List<Component> comps = new List<Component>();
		internal bool activeSelf = true, keep;
		public int layer;
		/// <summary>
		/// Any string is accepted as a tag here, unlike Unity, which throws when a tag that is not
		/// defined is set.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) {
			this.name = name;
			transform = new Transform();
			Attach(transform);
			Engine.objects.Add(this);
		}
		internal void Attach(Component c) { c.gameObject = this; comps.Add(c); }

		public static GameObject CreatePrimitive(PrimitiveType type) {
			GameObject go = new GameObject(type.ToString());
			// Every primitive gets a BoxCollider and a bare Renderer here, whereas Unity adds a
			// mesh, a mesh renderer and a collider that fits the shape.
			go.AddComponent<BoxCollider>();
			go.AddComponent<Renderer>();
			return go;
		}

		public bool active { get { return activeSelf; } set { activeSelf = value; Engine.Sync(this); } }
		internal bool live { get { return !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.live); } }
		public void SetActiveRecursively(bool state) {
			foreach (Transform t in transform.Subtree()) t.gameObject.activeSelf = state;
			Engine.Sync(this);
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			Engine.Sync(this, c);
			return c;
		}
		public T GetComponent<T>() where T : class {
			foreach (Component c in comps) if (!c.destroyed && c is T) return c as T;
			return null;
		}
		public Component GetComponent(Type type) {
			foreach (Component c in comps) if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T[] GetComponents<T>() where T : class { return Collect<T>(false, false); }
		public T GetComponentInChildren<T>() where T : class { T[] a = Collect<T>(true, false); return a.Length > 0 ? a[0] : null; }
		public T[] GetComponentsInChildren<T>() where T : class { return Collect<T>(true, false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class { return Collect<T>(true, includeInactive); }
		/// <summary>
		/// Subtree visits children level by level, so with several matches the first one found can
		/// differ from Unity's depth-first order.
		/// </summary>
		T[] Collect<T>(bool children, bool inactive) where T : class {
			List<T> list = new List<T>();
			foreach (Transform t in children ? transform.Subtree() : new List<Transform> { transform }) {
				if (t != transform && !inactive && !t.gameObject.live) continue;
				foreach (Component c in t.gameObject.comps) if (!c.destroyed && c is T) list.Add(c as T);
			}
			return list.ToArray();
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		/// <summary>
		/// If no script has the method, this does nothing, whereas Unity's default for SendMessage
		/// logs an error when there is no receiver.
		/// </summary>
		public void SendMessage(string methodName, object value) {
			if (!live) return;
			foreach (Component c in comps.ToArray())
				if (c is MonoBehaviour && !c.destroyed) Engine.Call((MonoBehaviour)c, methodName, value == null ? null : new object[] { value });
		}
	}

	public class Component : Object {
		[NonSerialized] GameObject mGameObject;
		public GameObject gameObject { get { return mGameObject; } internal set { mGameObject = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T[] GetComponents<T>() where T : class { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : class { return gameObject.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class { return gameObject.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string methodName) { gameObject.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }
	}

	public class Behaviour : Component {
		bool mEnabled = true;
		public bool enabled { get { return mEnabled; } set { mEnabled = value; if (gameObject != null) Engine.Sync(gameObject, this); } }
	}

	public class MonoBehaviour : Behaviour {
		[NonSerialized] internal bool awoken, started, on;
		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
		public static void print(object message) { Debug.Log(message); }
	}

	[AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		[NonSerialized] internal Transform mParent;
		[NonSerialized] internal List<Transform> children = new List<Transform>();

		public Transform parent {
			get { return mParent; }
			set {
				if (value == mParent) return;
				for (Transform p = value; p != null; p = p.mParent) if (p == this) return;
				Vector3 pos = position, scale = lossyScale;
				Quaternion rot = rotation;
				if (mParent != null) mParent.children.Remove(this);
				mParent = value;
				if (value != null) value.children.Add(this);
				position = pos;
				rotation = rot;
				Vector3 ps = value == null ? Vector3.one : value.lossyScale;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
				Engine.Sync(gameObject);
			}
		}
		static float Div(float a, float b) { return b == 0 ? a : a / b; }
		public Transform root { get { return mParent == null ? this : mParent.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int i) { return children[i]; }
		internal List<Transform> Subtree() {
			List<Transform> list = new List<Transform> { this };
			for (int i = 0; i < list.Count; i++) list.AddRange(list[i].children);
			return list;
		}

		public Vector3 position {
			get { return mParent == null ? localPosition : mParent.TransformPoint(localPosition); }
			set { localPosition = mParent == null ? value : mParent.InverseTransformPoint(value); }
		}
		public Quaternion rotation {
			get { return mParent == null ? localRotation : mParent.rotation * localRotation; }
			set { localRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return mParent == null ? localScale : Vector3.Scale(mParent.lossyScale, localScale); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint(Vector3 p) {
			Vector3 v = localPosition + localRotation * Vector3.Scale(localScale, p);
			return mParent == null ? v : mParent.TransformPoint(v);
		}
		public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
		public Vector3 InverseTransformPoint(Vector3 p) {
			Vector3 v = Quaternion.Inverse(localRotation) * ((mParent == null ? p : mParent.InverseTransformPoint(p)) - localPosition);
			return new Vector3(Div(v.x, localScale.x), Div(v.y, localScale.y), Div(v.z, localScale.z));
		}
		public Vector3 InverseTransformPoint(float x, float y, float z) { return InverseTransformPoint(new Vector3(x, y, z)); }
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }

		public Transform Find(string path) {
			Transform t = this;
			foreach (string part in path.Split('/')) {
				Transform next = null;
				foreach (Transform c in t.children) if (c.gameObject.name == part && !c.destroyed) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		public Transform FindChild(string path) { return Find(path); }
	}

	// Deep copy of a GameObject hierarchy for Instantiate.
	static class Copier {
		const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		public static Object Copy(Object original, Vector3? pos, Quaternion rot) {
			if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<Transform> subtree = src.transform.Subtree();
			foreach (Transform t in subtree) {
				GameObject o = t.gameObject, n = new GameObject(o.name);
				Engine.objects.Remove(n);
				// The copied root is always active here, even if the source is inactive, whereas
				// Unity's clone keeps the source's active state.
				n.layer = o.layer; n.tag = o.tag; n.activeSelf = o == src || o.activeSelf;
				map[o] = n;
				map[t] = n.transform;
				foreach (Component c in o.comps) {
					if (c is Transform || c.destroyed) continue;
					Component k = (Component)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(c.GetType());
					n.Attach(k);
					map[c] = k;
				}
			}
			foreach (KeyValuePair<object, object> p in map) if (p.Key is Component) CopyFields(p.Key, p.Value, map);
			foreach (Transform t in subtree) {
				Transform n = (Transform)map[t];
				n.children = new List<Transform>();
				foreach (Transform c in t.children) if (map.ContainsKey(c)) { n.children.Add((Transform)map[c]); ((Transform)map[c]).mParent = n; }
				Engine.objects.Add(n.gameObject);
			}
			GameObject root = (GameObject)map[src];
			root.name = src.name + "(Clone)";
			root.transform.localPosition = pos ?? src.transform.position;
			root.transform.localRotation = pos.HasValue ? rot : src.transform.rotation;
			root.transform.localScale = src.transform.lossyScale;
			Engine.Sync(root);
			return (Object)map[original];
		}

		/// <summary>
		/// Every field is copied, private or not, and NonSerialized is honoured only on UnityEngine
		/// types, whereas Unity's Instantiate copies serialized fields only.
		/// </summary>
		static void CopyFields(object from, object to, Dictionary<object, object> map) {
			for (Type t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(All))
					if (!(f.IsDefined(typeof(NonSerializedAttribute), false) && t.Namespace == "UnityEngine")) f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object v, Dictionary<object, object> map) {
			if (v == null) return null;
			object m;
			if (v is Object) return map.TryGetValue(v, out m) ? m : v;
			if (v is Array) {
				Array a = (Array)((Array)v).Clone();
				if (!a.GetType().GetElementType().IsValueType) for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
				return a;
			}
			Type type = v.GetType();
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) {
				IList list = (IList)Activator.CreateInstance(type);
				foreach (object e in (IList)v) list.Add(Remap(e, map));
				return list;
			}
			return v;
		}
	}
}
