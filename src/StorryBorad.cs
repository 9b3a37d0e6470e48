/*
 * Shows full-screen storyboard panels. A key press starts a fade through black whose midpoint
 * swaps to the next panel. After the last panel, the main level loads.
 */
using UnityEngine;

public class StorryBorad : MonoBehaviour {
	
	/// <summary>
	/// True only on the frame timeout crosses fadeTime. For example, with fadeTime 1, a previous
	/// value of 0.98 and a current value of 1.01 advance exactly once.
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

		// PingPong rises to fadeTime and back, so the panel darkens to black, swaps at full black,
		// then brightens again.
		GUI.color = Color.Lerp(Color.white, Color.black, Mathf.PingPong(timeout, fadeTime) / fadeTime);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), panels[index]);
		GUI.color = Color.white;
	}
}
