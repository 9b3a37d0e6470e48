/*
 * The whole screen as a rect at the origin, sized in pixels.
 */
using UnityEngine;

public static class ScreenF {
	public static Rect all {
		get { return new Rect(0, 0, Screen.width, Screen.height); }
	}
}
