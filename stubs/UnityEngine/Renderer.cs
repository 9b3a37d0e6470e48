// Stand-in for the Unity engine: whether an object shows, and its materials.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material() };

		internal override void Copied() { materials = System.Array.ConvertAll(materials, m => new Material { color = m.color }); }
	}
}
