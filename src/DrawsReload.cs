/*
 * Draws a reload ring of segments around the screen centre from static state that Set copies from
 * a Weapon. While reloading, segments past reloadPercent are drawn faint. Once doneReloading is
 * seen, a finished ring in finishedColor fades out over finishedDelay seconds and takes precedence
 * over the reload ring.
 */
using UnityEngine;

#pragma warning disable
public class DrawsReload : MonoBehaviour 
{
	public static bool reloading = false;
	public static bool doneReloading = false;

	public static float reloadTime = 1;
	public static float time = 0.5f;
	public static float reloadPercent { get { return time / reloadTime; } }

	float timeout = 0;

	// 0-1 values
	public string graphic = "pixel";
	public Color color = new Color(0, 0.6f, 1.0f, 0.3f);
	public Color finishedColor = new Color(0, 1, 0.3f, 0.3f);
	public Vector2 size = new Vector2(0.005f, 0.01f);
	public float spacing = 0.02f;
	public float segments = 72;
	public float finishedDelay = 0.5f;
	public float width { get { return size.x * Screen.width; } }
    public float height { get { return size.y * Screen.height; } }
    /// <summary>
    /// Offset from the screen centre to the top of each tick: tick height plus spacing, both as
    /// fractions of screen height.
    /// </summary>
    public float bottom { get { return size.y * Screen.height + spacing * Screen.height; } }

	void Start()
	{
	}

	void Update()
	{
		// Held at finishedDelay for as long as doneReloading stays true, so the fade starts only
		// after it turns false.
		if(doneReloading) timeout = finishedDelay;

		if(timeout > 0)
		{
			timeout = timeout - Time.deltaTime;
		}
	}

    void OnGUI()
    {
		// has finished reloading and still showing delay
		if(timeout > 0)
		{
			DrawFinishedReload();
		}
        // still reloading
		else if (reloading)
        {
        	DrawNormalReload();
        }

        // Restored so GUI drawn after this is not left rotated.
        GUI.matrix = Matrix4x4.identity;
    }

	void DrawFinishedReload()
    {
		Texture2D texture = Resources.Load(graphic, typeof(Texture2D)) as Texture2D;

    	GUI.matrix = Matrix4x4.identity; // Prevents weirdness
    	Vector2 pivot = new Vector2(Screen.width / 2f, Screen.height / 2f);
    	Rect position = new Rect(Screen.width / 2f - width / 2, Screen.height / 2f - bottom, width, height);
    	
    	Color fadingColor = finishedColor;
    	// For example, finishedDelay 0.5 with 0.25 left halves the alpha, from 0.3 to 0.15.
    	fadingColor.a *= (timeout / finishedDelay);
    	GUI.color = fadingColor;
        for (int i = 0; i < segments; i++)
        {
            // Rotations accumulate in GUI.matrix, so each draw lands 360 / segments degrees
            // further round the pivot.
            GUIUtility.RotateAroundPivot(360.0f / segments, pivot);
            GUI.DrawTexture(position, texture);
        }
    }

    void DrawNormalReload()
    {
		Texture2D texture = Resources.Load(graphic, typeof(Texture2D)) as Texture2D;
        
    	GUI.matrix = Matrix4x4.identity; // Prevents weirdness
		Vector2 pivot = new Vector2(Screen.width / 2f, Screen.height / 2f);
    	Rect position = new Rect(Screen.width / 2f - width / 2, Screen.height / 2f - bottom, width, height);
    	
        Color reloadColor = color;
        reloadColor.a *= 0.2f;
        for (int i = 0; i < segments; i++)
        {
        	 GUI.color = color;
             float segPercent = i / segments;
             // With 72 segments at reloadPercent 0.5, segments 0 to 36 stay bright and segments 37
             // to 71 use the faint color.
             if (segPercent > reloadPercent)
             {
                 GUI.color = reloadColor;
             }
             GUIUtility.RotateAroundPivot(360.0f / segments, pivot);
             GUI.DrawTexture(position, texture);
        }
    }

	public static void Set(Weapon weapon)
	{
		reloadTime = weapon.reloadTime;
		time = weapon.timeout;
		reloading = weapon.reloading;
		doneReloading = weapon.doneReloading;
	}
}
