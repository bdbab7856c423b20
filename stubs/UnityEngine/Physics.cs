// Stand-in for the Unity engine: rigidbodies, box colliders, triggers, ray casts and renderers.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Rigidbody : Component {
		public Vector3 velocity, angularVelocity;
		public float mass = 1;
		// A force acts for one physics step.
		public void AddForce(Vector3 force) { velocity += force / mass * Time.deltaTime; }
	}

	public class Collider : Component {
		public bool enabled = true, isTrigger;
		public Rigidbody attachedRigidbody {
			get { for (Transform t = transform; t != null; t = t.parent) { Rigidbody r = t.GetComponent<Rigidbody>(); if (r) return r; } return null; }
		}
	}

	public class BoxCollider : Collider {
		public Vector3 size = Vector3.one, center;
		internal Vector3 Min, Max;
		/// <summary>
		/// Boxes here stay axis-aligned: only position and lossy scale set Min and Max, and
		/// rotation is ignored. A Unity BoxCollider turns with its transform, so ray casts and
		/// trigger tests on turned objects differ from Unity.
		/// </summary>
		internal void Box() {
			Vector3 s = Vector3.Scale(size, transform.lossyScale) / 2, c = transform.position + Vector3.Scale(center, transform.lossyScale);
			s = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
			Min = c - s; Max = c + s;
		}
	}

	public struct RaycastHit {
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Rigidbody rigidbody { get { return collider == null ? null : collider.attachedRigidbody; } }
	}

	public static class Physics {
		internal static HashSet<(BoxCollider, BoxCollider)> contacts = new HashSet<(BoxCollider, BoxCollider)>();

		static List<BoxCollider> Boxes() {
			List<BoxCollider> list = new List<BoxCollider>();
			foreach (GameObject go in Engine.objects)
				if (go.live) foreach (Component c in go.comps) { BoxCollider b = c as BoxCollider; if (b != null && b.enabled && !b.destroyed) { b.Box(); list.Add(b); } }
			return list;
		}

		// One fixed step: bodies move by their velocity (no gravity), then new trigger overlaps are reported.
		internal static void Step(float dt) {
			foreach (GameObject go in Engine.objects.ToArray()) {
				Rigidbody r = go.live ? go.GetComponent<Rigidbody>() : null;
				if (r == null) continue;
				go.transform.position += r.velocity * dt;
				if (r.angularVelocity.sqrMagnitude > 0)
					go.transform.rotation = Quaternion.AngleAxis(r.angularVelocity.magnitude * dt * Mathf.Rad2Deg, r.angularVelocity) * go.transform.rotation;
			}
			// Only box colliders take part, and overlapping solid boxes are never pushed apart,
			// unlike Unity, which resolves collisions. A trigger pair also gets only
			// OnTriggerEnter, never OnTriggerStay or OnTriggerExit.
			List<BoxCollider> boxes = Boxes();
			HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
			List<(BoxCollider, BoxCollider)> entered = new List<(BoxCollider, BoxCollider)>();
			foreach (BoxCollider a in boxes) {
				if (!a.isTrigger) continue;
				foreach (BoxCollider b in boxes) {
					if (a == b || b.isTrigger && b.GetHashCode() < a.GetHashCode() || a.attachedRigidbody == null && b.attachedRigidbody == null) continue;
					if (a.Min.x > b.Max.x || b.Min.x > a.Max.x || a.Min.y > b.Max.y || b.Min.y > a.Max.y || a.Min.z > b.Max.z || b.Min.z > a.Max.z) continue;
					now.Add((a, b));
					if (!contacts.Contains((a, b))) entered.Add((a, b));
				}
			}
			contacts = now;
			foreach ((BoxCollider a, BoxCollider b) in entered) {
				Tell(a.gameObject, b);
				Tell(b.gameObject, a);
			}
		}
		static void Tell(GameObject go, Collider other) {
			if (!go.live) return;
			foreach (Component c in go.comps.ToArray()) { MonoBehaviour m = c as MonoBehaviour; if (m != null && m.on) Engine.Call(m, "OnTriggerEnter", other); }
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask) {
			hit = new RaycastHit();
			Vector3 d = direction.normalized;
			float best = float.MaxValue;
			foreach (BoxCollider b in Boxes()) {
				if ((layerMask & 1 << b.gameObject.layer) == 0) continue;
				float tMin = 0, tMax = maxDistance;
				int axis = -1;
				bool miss = false;
				for (int i = 0; i < 3 && !miss; i++) {
					float o = i == 0 ? origin.x : i == 1 ? origin.y : origin.z, v = i == 0 ? d.x : i == 1 ? d.y : d.z;
					float lo = i == 0 ? b.Min.x : i == 1 ? b.Min.y : b.Min.z, hi = i == 0 ? b.Max.x : i == 1 ? b.Max.y : b.Max.z;
					if (Math.Abs(v) < 1e-9f) { miss = o < lo || o > hi; continue; }
					float t1 = (lo - o) / v, t2 = (hi - o) / v;
					if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
					if (t1 > tMin) { tMin = t1; axis = i; }
					if (t2 < tMax) tMax = t2;
					miss = tMin > tMax;
				}
				if (miss || axis < 0 || tMin >= best) continue;
				best = tMin;
				Vector3 n = Vector3.zero;
				if (axis == 0) n.x = -Math.Sign(d.x); else if (axis == 1) n.y = -Math.Sign(d.y); else if (axis == 2) n.z = -Math.Sign(d.z);
				hit = new RaycastHit { point = origin + d * tMin, normal = n, distance = tMin, collider = b };
			}
			return best < float.MaxValue;
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) { return Raycast(origin, direction, out hit, maxDistance, -5); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { return Raycast(origin, direction, out hit, float.MaxValue, -5); }
	}

	public class Texture : Object { }
	public class Cubemap : Texture {
		public Cubemap(int size, TextureFormat format, bool mipmap) { }
	}
	public enum TextureFormat { ARGB32 = 5, RGB24 = 3 }

	public class Material : Object {
		public Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Color color = Color.white;
		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
	}

	public class Renderer : Component {
		public bool enabled = true;
		Material mMaterial;
		public Material material { get { return mMaterial ?? (mMaterial = new Material()); } set { mMaterial = value; } }
	}
}
