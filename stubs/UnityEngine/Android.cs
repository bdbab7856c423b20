// Stand-in for the Unity engine's Android bridge: calls to the Android activity are logged and recorded; nothing is paid.
using System.Collections.Generic;

namespace UnityEngine {
	public class AndroidJavaObject {
		public static List<string> Calls = new List<string>();
		static Dictionary<string, object> answers = new Dictionary<string, object>();
		public readonly string className;

		public AndroidJavaObject(string className, params object[] args) { this.className = className; }
		public static void SetAnswer(string method, object value) { answers[method] = value; }
		internal static void Reset() { Calls.Clear(); answers.Clear(); }

		static object Record(string method, object[] args) {
			string call = method + "(" + Format(args ?? new object[0]) + ")";
			Calls.Add(call);
			Debug.Log("Android call: " + call);
			object v;
			return answers.TryGetValue(method, out v) ? v : null;
		}
		static string Format(System.Collections.IEnumerable args) {
			List<string> list = new List<string>();
			foreach (object a in args) list.Add(a is System.Array ? "[" + Format((System.Array)a) + "]" : a + "");
			return string.Join(", ", list);
		}
		static T As<T>(object v) { return v is T ? (T)v : default(T); }
		/// <summary>
		/// Nothing reaches Java here, unlike Unity. The call is only recorded in Calls, and a typed
		/// call returns the SetAnswer value for that method name or T's default.
		/// </summary>
		public void Call(string methodName, params object[] args) { Record(methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return As<T>(Record(methodName, args)); }
		public T GetStatic<T>(string fieldName) {
			Debug.Log("Android static: " + className + "." + fieldName);
			object v;
			if (answers.TryGetValue(fieldName, out v)) return As<T>(v);
			// The activity is always there on a device.
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(fieldName) : default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass(string className) : base(className) { }
	}
}
