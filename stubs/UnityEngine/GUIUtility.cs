// Stand-in for the Unity engine: GUI helpers.
namespace UnityEngine
{
	public static class GUIUtility
	{
		public static void RotateAroundPivot(float angle, Vector2 pivot)
		{
			GUI.matrix.m = GUI.matrix.m * System.Numerics.Matrix3x2.CreateRotation(angle * (float)System.Math.PI / 180, new System.Numerics.Vector2(pivot.x, pivot.y));
		}
	}
}
