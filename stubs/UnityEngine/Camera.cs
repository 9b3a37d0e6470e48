// Stand-in for the Unity engine: a camera's field of view (nothing renders).
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>The enabled camera tagged MainCamera.</summary>
		public static Camera main { get { return Engine.All<Camera>().Find(c => c.enabled && c.gameObject.tag == "MainCamera"); } }
	}
}
