using UnityEngine;

/// <summary>
/// The first-person arms: PlayerControl sets the fields each frame, and they bob, kick back
/// and move in to aim from where they started.
/// </summary>
public class ViewModel : MonoBehaviour {
	public float timeScale = 1.0f;
	public bool inAir = false;
	public float bob = 0.0f;
	public float bobDampening = 5.0f;
	public float recoil = 0.0f;
	public bool sighted = false;

	public float bobSize = 0.05f;
	public float bobRate = 10.0f;
	public float recoilKick = 0.05f;
	public Vector3 sightedOffset = new Vector3(-0.2f, 0.05f, 0.0f);
	private Vector3 start;
	private float bobTime = 0.0f;

	void Start() {
		start = transform.localPosition;
	}

	void Update() {
		bobTime += Time.deltaTime * timeScale * bobRate;
		float size = bob * bobSize * (inAir ? 0.5f : 1.0f);
		Vector3 offset = new Vector3(Mathf.Sin(bobTime) * size, Mathf.Abs(Mathf.Cos(bobTime)) * size, -recoil * recoilKick);
		if(sighted) offset += sightedOffset;
		transform.localPosition = start + offset;
	}
}
