/*
 * Plays storyboard panels full-screen. Any key starts a black fade, and the panel advances at its
 * darkest point. Reaching the end loads the main level.
 */
using UnityEngine;

public class StorryBord : MonoBehaviour {

	/// <summary>
	/// Detects the single frame where timeout passes fadeTime. For example, fadeTime 2 with a
	/// previous value of 1.97 and a current value of 2.02 advances once.
	/// </summary>
	private bool change { get { return timeout - Time.deltaTime < fadeTime && timeout > fadeTime; }}
	
	public Texture2D[] panels;

	public float timeout;
	public float fadeTime;

	private bool isTiming = false;
	public int index = 0;

	void Awake () {

	}

	void Start () {
	}
	
	void Update () {
		if(isTiming) {
			timeout += Time.deltaTime;
			if(change) {
				index++;
				if(index == panels.Length) Application.LoadLevel("main");
			}
			if( timeout >= fadeTime * 2.0f) {
					isTiming = false;
					timeout = 0.0f;
			}
		}
	}

	void OnGUI() {
		if(index == panels.Length){
			GUI.color = Color.black;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), panels[0]);
			return;
		}

		if(Input.anyKey){
			isTiming = true;
		}

		// The tint runs from white to black at fadeTime and back to white by twice fadeTime, when
		// Update stops the timer.
		GUI.color = Color.Lerp(Color.white, Color.black, Mathf.PingPong(timeout, fadeTime) / fadeTime);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), panels[index]);
		GUI.color = Color.white;
	}
}
