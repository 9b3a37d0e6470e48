// Stand-in for the Unity engine: a material's colour.
namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
	}
}
