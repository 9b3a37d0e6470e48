// Stand-in for the Unity engine: the keys and mouse buttons.
namespace UnityEngine
{
	public enum KeyCode
	{
		None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Space, Return, Escape, LeftShift, UpArrow, DownArrow, LeftArrow, RightArrow, Mouse0, Mouse1
	}
}
