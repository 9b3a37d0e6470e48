/*
 * Draws a full-screen texture each GUI pass, fading it from black to clear as timeout approaches
 * fadeTime.
 */
using UnityEngine;

public class FadeIn : MonoBehaviour {

	public float timeout = 0.0f;
	public float fadeTime = 0.0f;

	void Start () {
	}

	void Update () {
		timeout += Time.deltaTime;
	}

	void OnGUI() {
		GUI.color = Color.Lerp(Color.black, Color.clear, timeout / fadeTime);
		GUI.DrawTexture(ScreenF.all, GUIF.pixel);
	}
}
