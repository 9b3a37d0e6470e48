// Stand-in for the Unity engine: loads a prefab the host registered, else a blank texture or
// sound named after a file in the Resources folder beside the program.
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load(string path, System.Type type)
		{
			GameObject prefab;
			if(Engine.prefabs.TryGetValue(path, out prefab)) return type == typeof(Transform) ? (Object)prefab.transform : prefab;
			if(Directory.GetFiles(Path.Combine(System.AppContext.BaseDirectory, "Resources"), path + ".*").Length == 0) return null;
			if(type == typeof(Texture2D)) return new Texture2D(1, 1) { name = path };
			if(type == typeof(AudioClip)) return new AudioClip { name = path };
			return null;
		}
	}
}
