/*
 * Draws a crosshair of segments ticks rotated around the screen centre, plus a small full-alpha
 * centre square. Both are skipped when sighted is true and drawWhenSighted is false. The gap
 * between the centre and the ticks grows with the static recoil, scaled by the sighted or normal
 * effect.
 */
using UnityEngine;

#pragma warning disable
public class DrawsReticle : MonoBehaviour 
{

	public static float recoil = 0;

	// 0-1 values
	public static bool sighted = false;
	public string graphic = "pixel";
	public Color color = Color.white;
	public Vector2 size = new Vector2(0.008f, 0.005f);
	public float normalRecoilEffect = 0.002f; // how larger recoil will affect the reticle CENTER
	public float sightedRecoilEffect = 0.002f;
	public float spacing = 0.02f; // how large gap is between the reticle and the center of the screen
	public float segments = 16;
	public bool drawWhenSighted = true;

	public float recoilEffect { get { return sighted ? sightedRecoilEffect : normalRecoilEffect; } }
	public float width { get { return size.x * Screen.width; } }
    public float height { get { return size.y * Screen.height; } }
    /// <summary>
    /// For example, on a 1000-pixel-high screen, default size and spacing with recoil 10 give 5 +
    /// 20 + 10 * 0.002 * 1000 = 45 pixels.
    /// </summary>
    public float bottom { get { return size.y * Screen.height + spacing * Screen.height + DrawsReticle.recoil * recoilEffect * Screen.height; } }
    public PlayerCamera cam { get { return GetComponent<PlayerCamera>(); } }

    void OnGUI()
    {
    	if(DrawsReticle.sighted && !drawWhenSighted) return;

		Texture2D texture = Resources.Load(graphic, typeof(Texture2D)) as Texture2D;

    	GUI.matrix = Matrix4x4.identity; // Prevents weirdness
    	Vector2 pivot = new Vector2(Screen.width / 2f, Screen.height / 2f);
    	Rect position = new Rect(Screen.width / 2f - width / 2, Screen.height / 2f - bottom, width, height);
    	
    	GUI.color = color;
    	int i;
        for (i = 0; i < segments; i++)
        {
            GUIUtility.RotateAroundPivot(360.0f / segments, pivot);
            GUI.DrawTexture(position, texture);
        }

        // Cleared so the centre square is drawn unrotated.
        GUI.matrix = Matrix4x4.identity; // Prevents weirdness
    	Color c = color;
    	// Only the centre square is forced opaque; the ticks keep the alpha of color.
    	c.a = 1.0f;
    	GUI.color = c;
    	position = RectF.MiddleCenterSquare(ScreenF.all, 2.0f/Screen.width);
    	GUI.DrawTexture(position, texture);
    }

}
