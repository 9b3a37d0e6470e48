/*
 * Draws a pulsing full-screen warning texture that grows more opaque as Mortal.percentage falls.
 */
using UnityEngine;

public class VisualHp : MonoBehaviour {
    Texture2D red;
    public Mortal m;

	void Start () {
        red = Resources.Load("hpwarn", typeof(Texture2D)) as Texture2D;
        m = GetComponent<Mortal>();
	}
	
	void Update () {

	}

    void OnGUI()
    { 
        Color c = Color.white;
        c.a = 0.7f  - m.percentage + FloatF.PingPong(Time.time, 0.5f) * 0.8f; 
        // Cubing sharpens the fade: alpha 0.5 becomes 0.125, while negative values stay negative.
        c.a = c.a * c.a*c.a;

        GUI.color = c;
        float size =  1 + FloatF.PingPong(Time.time, 1) * 0.05f;
        Rect rect = RectF.MiddleCenter(ScreenF.all, size, size);
        GUI.DrawTexture(rect, red);
    }
}
