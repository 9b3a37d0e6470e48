// Stand-in for the Unity engine: immediate-mode GUI; each call is kept in Engine.drawn with the
// screen rect it lands on, and a button is pressed on the frame a click lands inside it.
using N = System.Numerics;

namespace UnityEngine
{
	public static class GUI
	{
		public static Color color = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static GUISkin skin = new GUISkin();
		static Vector2 offset;
		static Rect? clip;

		public static void Box(Rect position, string text) { Draw("Box", position, text); }

		public static bool Button(Rect position, string text)
		{
			Rect r = Draw("Button", position, text);
			Vector2? c = Engine.click;
			return c.HasValue && r.Contains(c.Value) && (clip == null || clip.Value.Contains(c.Value));
		}

		public static void DrawTexture(Rect position, Texture image) { Draw("DrawTexture", position, "" + image); }

		/// <summary>Scrolls by the host's Engine.scroll, as a mouse wheel would.</summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			scrollPosition.y = Mathf.Clamp(scrollPosition.y + Engine.scroll, 0, Mathf.Max(0, viewRect.height - position.height));
			Draw("ScrollView", position, null);
			offset = new Vector2(position.x - scrollPosition.x, position.y - scrollPosition.y);
			clip = position;
			return scrollPosition;
		}

		public static void EndScrollView()
		{
			offset = Vector2.zero;
			clip = null;
		}

		internal static Rect Draw(string kind, Rect r, string text)
		{
			N.Vector2 c = N.Vector2.Transform(new N.Vector2(r.x + offset.x + r.width / 2, r.y + offset.y + r.height / 2), matrix.m);
			Rect screen = new Rect(c.X - r.width / 2, c.Y - r.height / 2, r.width, r.height);
			Engine.drawn.Add((kind, screen, text, color));
			return screen;
		}
	}
}
