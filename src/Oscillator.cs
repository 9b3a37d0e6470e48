using UnityEngine;

/// <summary>
/// A value that swings from 0 (at curTime 0) up to maxVal (at curTime pi) and back.
/// </summary>
[System.Serializable]
public class Oscillator {
	public float value = 0.0f;
	public float maxVal = 0.0f;
	public float curTime = 0.0f;

	public void Advance(float deltaTime) {
		curTime += deltaTime;
		value = maxVal * (1.0f - Mathf.Cos(curTime)) * 0.5f;
	}
}
