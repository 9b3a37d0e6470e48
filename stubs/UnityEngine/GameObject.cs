// Stand-in for the Unity engine: an object of the loaded scene, or of a prefab the host keeps out of it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool prefab;
		public string tag = "Untagged";
		public int layer;
		public bool active = true;
		public Transform transform { get; private set; }

		/// <summary>Active, not destroyed, and under no prefab.</summary>
		internal bool live { get { return !destroyed && active && (transform.parent ? transform.parent.gameObject.live : !prefab); } }

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		/// <summary>Awake runs at once, but while the host builds a scene it waits for the scene's end.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if(!Engine.loading && live && c is MonoBehaviour) Engine.Send(c as MonoBehaviour, "Awake", null);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.Find(c => c is T) as T;
		}

		public T GetComponentInChildren<T>() where T : Component
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			Collect(found);
			return found.ToArray();
		}

		void Collect<T>(List<T> found) where T : Component
		{
			foreach(Component c in components) if(c is T) found.Add(c as T);
			foreach(Transform child in transform.children) child.gameObject.Collect(found);
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.Find(g => g.live && g.name == name);
		}

		public static GameObject FindWithTag(string tag)
		{
			return Engine.objects.Find(g => g.live && g.tag == tag);
		}

		/// <summary>Calls the method of that name on every behaviour here and below, private ones too.</summary>
		public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
		{
			foreach(MonoBehaviour b in GetComponentsInChildren<MonoBehaviour>())
				if(b.gameObject.live) Engine.Send(b, methodName, value);
		}
	}
}
