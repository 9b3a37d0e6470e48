/*
 * Enables this object's renderer while GoodPoints exceeds BadPoints by 5 or more, and disables it
 * otherwise, changing it only when the state differs.
 */
using UnityEngine;

public class ShowsWhenGood : MonoBehaviour {

	private float goodPts { get { return ZScript.Get("GoodPoints"); }}
	private float badPts { get { return ZScript.Get("BadPoints"); }}
	private bool shouldShow { get { return goodPts - badPts >= 5; }}
	private bool showing { get { return renderer.enabled; }}
	
	// Update is called once per frame
	void Update () {
		if(showing && !shouldShow) Hide();
		if(!showing && shouldShow) Show();
	}
	
	void Show() {
		renderer.enabled = true;
	}
	
	void Hide() {
		renderer.enabled = false;
	}
}
