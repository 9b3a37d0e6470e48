// Stand-in for the Unity engine: the GUI's matrix, of which only the 2D part is kept.
namespace UnityEngine
{
	public struct Matrix4x4
	{
		internal System.Numerics.Matrix3x2 m;

		public static Matrix4x4 identity { get { return new Matrix4x4 { m = System.Numerics.Matrix3x2.Identity }; } }
	}
}
