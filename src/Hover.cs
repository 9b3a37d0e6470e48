using UnityEngine;

/// <summary>
/// Lifts its object from where it started by the sum of its oscillators' values.
/// </summary>
public class Hover : MonoBehaviour {
	public Oscillator[] oscis = { new Oscillator() };
	private Vector3 start;

	void Start() {
		start = transform.position;
	}

	void Update() {
		float height = 0.0f;
		foreach(Oscillator o in oscis) {
			o.Advance(Time.deltaTime);
			height += o.value;
		}
		transform.position = start + Vector3.up * height;
	}
}
