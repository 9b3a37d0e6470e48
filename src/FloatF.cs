using UnityEngine;

public static class FloatF {
	/// <summary>
	/// Lerp by deltaTime times rate, so it eases at the same pace whatever the frame rate.
	/// </summary>
	public static float TLerp(float from, float to, float rate) {
		return Mathf.Lerp(from, to, Time.deltaTime * rate);
	}

	/// <summary>
	/// Goes from 0 to 1 and back once every period seconds.
	/// </summary>
	public static float PingPong(float t, float period) {
		return Mathf.PingPong(t * 2 / period, 1);
	}
}
