/*
 * Eases the camera's field of view toward sightedFOV or normalFOV each frame, passing dampening to
 * FloatF.TLerp.
 */
using UnityEngine;

public class PlayerCamera : MonoBehaviour {
	public bool sighted;
	private float fov;
	public float normalFOV = 60;
	public float sightedFOV = 30;
	public float dampening = 5;
	private float targetFov
	{
		get { return sighted ? sightedFOV : normalFOV; }
	}
	
	void Start() {
		fov = normalFOV; 
	}
	
	void Update() {
		fov = FloatF.TLerp(fov, targetFov, dampening);
		camera.fieldOfView = fov;
	}
}
