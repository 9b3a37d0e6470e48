using UnityEngine;

/// <summary>
/// Follows target with the offset it had at Start, as a child would, without being one.
/// </summary>
public class FakeParent : MonoBehaviour {
	public Transform target;
	public bool doLate = false;
	public bool takeRotation = false;
	private Vector3 offset;
	private Quaternion startRotation;
	private Quaternion targetStartRotation;

	void Start() {
		offset = transform.position - target.position;
		startRotation = transform.rotation;
		targetStartRotation = target.rotation;
	}

	void Update() {
		if(!doLate) Follow();
	}

	void LateUpdate() {
		if(doLate) Follow();
	}

	private void Follow() {
		Quaternion turn = takeRotation ? target.rotation * Quaternion.Inverse(targetStartRotation) : Quaternion.identity;
		transform.position = target.position + turn * offset;
		if(takeRotation) transform.rotation = turn * startRotation;
	}
}
