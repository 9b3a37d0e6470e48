// Stand-in for the Unity engine: loads a prefab the host registered, else a blank texture or
// sound named after a file in the Resources folder beside the program.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Resources
	{
		/// <summary>The folder's file names without extension, read once: it doesn't change while the program runs.</summary>
		static HashSet<string> files;

		public static Object Load(string path, System.Type type)
		{
			GameObject prefab;
			if(Engine.prefabs.TryGetValue(path, out prefab)) return type == typeof(Transform) ? (Object)prefab.transform : prefab;
			if(files == null) files = new HashSet<string>(System.Array.ConvertAll(Directory.GetFiles(Path.Combine(System.AppContext.BaseDirectory, "Resources")), Path.GetFileNameWithoutExtension));
			if(!files.Contains(path)) return null;
			if(type == typeof(Texture2D)) return new Texture2D(1, 1) { name = path };
			if(type == typeof(AudioClip)) return new AudioClip { name = path };
			return null;
		}
	}
}
