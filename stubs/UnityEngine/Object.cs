// Stand-in for the Unity engine: the base of what a scene holds.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b) { return (a ? (object)a : null) == (b ? (object)b : null); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override string ToString() { return name; }

		/// <summary>The components of that type on active objects of the loaded scene.</summary>
		public static Object[] FindObjectsOfType(System.Type type)
		{
			return Engine.All<Component>().FindAll(c => type.IsInstanceOfType(c)).ToArray();
		}

		/// <summary>Takes effect at the frame's end.</summary>
		public static void Destroy(Object o) { Engine.doomed.Add(o); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = Copy(source, map, null);
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			// References to parts of the original point at the clone's parts, as Unity does.
			foreach(Object o in map.Values)
				if(o is Component) for(System.Type t = o.GetType(); t != typeof(Component); t = t.BaseType)
					foreach(FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						Object v = f.GetValue(o) as Object;
						if(!ReferenceEquals(v, null) && map.ContainsKey(v)) f.SetValue(o, map[v]);
					}
			// Awake runs even on inactive copies; Unity delays it until they become active.
			foreach(Object o in map.Values) if(o is MonoBehaviour) Engine.Send((MonoBehaviour)o, "Awake", null);
			return map[original];
		}

		static GameObject Copy(GameObject source, Dictionary<Object, Object> map, Transform parent)
		{
			GameObject clone = new GameObject(source.name);
			clone.tag = source.tag;
			clone.layer = source.layer;
			clone.active = source.active;
			clone.transform.parent = parent;
			clone.transform.localPosition = source.transform.localPosition;
			clone.transform.localRotation = source.transform.localRotation;
			map[source] = clone;
			map[source.transform] = clone.transform;
			foreach(Component c in source.components) {
				if(c is Transform) continue;
				// MemberwiseClone copies every field, private ones too, and shares arrays and
				// lists with the original, where Unity copies serialized fields into new arrays
				// and lists.
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = clone;
				copy.Copied();
				clone.components.Add(copy);
				map[c] = copy;
			}
			foreach(Transform child in source.transform.children) Copy(child.gameObject, map, clone.transform);
			return clone;
		}
	}
}
