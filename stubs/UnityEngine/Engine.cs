// Stand-in for the Unity engine: what the host program drives. It registers scenes and prefabs,
// says which keys are held and where a click lands, and runs the frames the way Unity runs them.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static Dictionary<string, System.Action> scenes = new Dictionary<string, System.Action>();
		/// <summary>Prefabs that Resources.Load serves by path.</summary>
		public static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static Vector2? click;
		public static float scroll;
		/// <summary>What the last frame drew on the GUI.</summary>
		public static List<(string kind, Rect rect, string text, Color color)> drawn = new List<(string, Rect, string, Color)>();
		/// <summary>Every line printed: level loads, sounds, Debug.Log, Quit and script errors.</summary>
		public static List<string> log = new List<string>();
		public static bool quit;

		internal static HashSet<KeyCode> lastKeys = new HashSet<KeyCode>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> doomed = new List<Object>();
		internal static bool loading;
		internal static string pending;
		static List<(MonoBehaviour owner, IEnumerator routine, float wake)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
		static Dictionary<(System.Type, string, int), MethodInfo> methods = new Dictionary<(System.Type, string, int), MethodInfo>();

		/// <summary>Keeps the object out of the scene; only Instantiate brings in a copy.</summary>
		public static GameObject Prefab(GameObject g)
		{
			g.prefab = true;
			return g;
		}

		public static void Print(string line)
		{
			log.Add(line);
			System.Console.WriteLine(line);
		}

		public static void Load(string level)
		{
			pending = null;
			foreach(GameObject g in objects) {
				g.destroyed = true;
				g.components.ForEach(c => c.destroyed = true);
			}
			objects.Clear();
			routines.Clear();
			doomed.Clear();
			loading = true;
			scenes[level]();
			loading = false;
			Application.loadedLevelName = level;
			Time.timeSinceLevelLoad = 0;
			Print("level " + level);
			foreach(MonoBehaviour b in All<MonoBehaviour>()) Send(b, "Awake", null);
		}

		/// <summary>One frame of 0.02 s with one fixed step.</summary>
		public static void Frame()
		{
			Time.deltaTime = Time.fixedDeltaTime;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			Call("FixedUpdate", true);
			// What FixedUpdate made starts before its triggers meet anything.
			Call(null, true);
			Physics.Step();
			Call("Update", true);
			foreach(var r in routines.ToArray())
				if(Time.time >= r.wake) {
					routines.Remove(r);
					Resume(r.owner, r.routine);
				}
			Call("LateUpdate", false);
			drawn.Clear();
			Call("OnGUI", false);
			lastKeys = new HashSet<KeyCode>(keys);
			while(doomed.Count > 0) {
				Object[] list = doomed.ToArray();
				doomed.Clear();
				foreach(Object o in list) Kill(o);
			}
			if(pending != null) Load(pending);
		}

		internal static List<T> All<T>() where T : Component
		{
			List<T> all = new List<T>();
			foreach(GameObject g in objects.ToArray())
				if(g.live) foreach(Component c in g.components) if(c is T) all.Add(c as T);
			return all;
		}

		static void Call(string message, bool start)
		{
			foreach(MonoBehaviour b in All<MonoBehaviour>()) {
				if(!b.enabled || b.destroyed || !b.gameObject.live) continue;
				if(!b.started) {
					if(!start) continue;
					b.started = true;
					Send(b, "Start", null);
				}
				if(message == "OnGUI") {
					GUI.color = Color.white;
					GUI.matrix = Matrix4x4.identity;
				}
				if(message != null) Send(b, message, null);
			}
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if(!owner || !owner.gameObject.live || !routine.MoveNext()) return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			routines.Add((owner, routine, Time.time + (wait == null ? 0 : wait.seconds)));
		}

		internal static void SendAll(GameObject g, string message, object value)
		{
			if(g.live) foreach(Component c in g.components.ToArray()) if(c is MonoBehaviour) Send(c as MonoBehaviour, message, value);
		}

		/// <summary>Calls the method with one parameter when there is a value, else with none; an error
		/// in it prints, as Unity logs it, and the frame goes on.</summary>
		internal static void Send(MonoBehaviour b, string message, object value)
		{
			MethodInfo m = Method(b.GetType(), message, value == null ? 0 : 1) ?? Method(b.GetType(), message, 0);
			try {
				if(m != null) m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { value });
			} catch(TargetInvocationException e) {
				Print(e.InnerException.ToString());
			}
		}

		static MethodInfo Method(System.Type type, string name, int parameters)
		{
			var key = (type, name, parameters);
			MethodInfo found = null;
			if(methods.TryGetValue(key, out found)) return found;
			for(System.Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				found = System.Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
					m => m.Name == name && m.GetParameters().Length == parameters);
			return methods[key] = found;
		}

		static void Kill(Object o)
		{
			if(!o) return;
			GameObject g = o as GameObject;
			if(g != null) {
				foreach(Transform child in g.transform.children.ToArray()) Kill(child.gameObject);
				foreach(Component c in g.components) c.destroyed = true;
				if(g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
				objects.Remove(g);
			} else {
				((Component)o).gameObject.components.Remove((Component)o);
			}
			o.destroyed = true;
		}
	}
}
