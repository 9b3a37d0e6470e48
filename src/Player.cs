/*
 * Moves a Rigidbody player from input, and turns the body for yaw and the child camera for clamped
 * pitch. Update samples the axes and latches the jump press. FixedUpdate consumes them: it probes
 * the ground, steps up low ledges, adds velocity and applies the rotation. Two child transforms
 * are created in Awake and serve as ray origins for the ground and step probes.
 */
using UnityEngine;

public class Player : MonoBehaviour {
	public Camera playerCamera;
	public float moveSpeed = 20.0f;
	public float sensitivity = 7.0f;
	public float jumpforce = 5.0f;
	public float stepsize = 0.4572f;
	public float pitchup = 89;
	public float pitchdown = 89;
	public float sprintMultiplier = 1.5f;
	private Transform groundAnchor;
	private Transform stepCheck;
	private bool jump;
	private bool grounded = true;
	private Vector2 movement = Vector2.zero;
	private Vector2 cameraMovement = Vector2.zero;
	
	void Awake() {
		if(playerCamera == null) playerCamera = gameObject.GetComponentInChildren<Camera>();
		GameObject ga = new GameObject("Ground Anchor");
		ga.transform.parent = transform;
		ga.transform.localPosition = new Vector3(0, -0.9750553f, 0);
		groundAnchor = ga.transform;
		GameObject sc = new GameObject("Step checker");
		sc.transform.parent = transform;
		sc.transform.localPosition = ga.transform.localPosition;
		// The step checker sits stepsize above the ground anchor, so rays from it pass over any
		// obstacle no taller than one step.
		sc.transform.localPosition = new Vector3(sc.transform.localPosition.x, sc.transform.localPosition.y + stepsize, sc.transform.localPosition.z);
		stepCheck = sc.transform;
	}
	
	void Start () {
		GameObject respawn = GameObject.FindWithTag("Respawn");
		if(respawn != null) {
			transform.position = respawn.transform.position;
			transform.rotation = respawn.transform.rotation;
		}
	}
	
	void Update () {
		movement = Vector2.zero;
		cameraMovement = Vector2.zero;
		movement.y += InputWrapper.GetAxis("Vertical1");
		movement.x -= InputWrapper.GetAxis("Horizontal1");
		cameraMovement.x += InputWrapper.GetAxis("Horizontal2");
		cameraMovement.y += InputWrapper.GetAxis("Vertical2");
		// Kept until a physics step uses it, as frames may come faster than physics steps.
		jump |= InputWrapper.GetButtonDown("Jump");
		if (movement.magnitude > 1) movement = movement.normalized;
	}
	
	void FixedUpdate () {
		// The ray starts one step above the feet, so the extra 0.1 lets it reach just below the
		// anchor's height.
		grounded = Physics.Raycast(stepCheck.position, Vector3.down, stepsize + 0.1f);
		// This is built from the same signs as the velocity changes below, so the probes look
		// along the actual direction of travel.
		Vector3 ahead = transform.right * movement.x - transform.forward * movement.y;
		// A low hit at the anchor with nothing at step height means the obstacle is shorter than
		// stepsize, so the body is lifted by one step.
		if(movement != Vector2.zero && Physics.Raycast(groundAnchor.position, ahead, 0.51f) && !Physics.Raycast(stepCheck.position, ahead, 0.51f)) transform.position += new Vector3(0, stepsize, 0);
		float speed = moveSpeed;
		if(InputWrapper.GetButton("Sprint")) speed *= sprintMultiplier;
		// Velocity accumulates every physics step rather than being set, so speed builds while
		// input is held.
		rigidbody.velocity -= transform.forward * movement.y * Time.fixedDeltaTime * speed;
		rigidbody.velocity += transform.right * movement.x * Time.fixedDeltaTime * speed;
		if(jump && grounded) rigidbody.velocity += Vector3.up * jumpforce;
		transform.RotateAround(transform.position, Vector3.up, cameraMovement.x * sensitivity);
		// eulerAngles.x is reported in 0..360. Values above 180 are upward pitch, clamped to at
		// least 360 - pitchup. Others are clamped to at most pitchdown. For example, 265 becomes
		// Max(265, 271) = 271.
		float pitch = playerCamera.transform.eulerAngles.x - cameraMovement.y * sensitivity;
		if(pitch > 180) pitch = Mathf.Max(pitch, 360 - pitchup);
		else pitch = Mathf.Min(pitch, pitchdown);
		playerCamera.transform.eulerAngles = new Vector3(pitch, playerCamera.transform.eulerAngles.y, playerCamera.transform.eulerAngles.z);
		// Clearing both here means one latched jump or look input is used by one physics step
		// only.
		cameraMovement = Vector2.zero;
		jump = false;
	}

	public void LateUpdate() {
		InputWrapper.LateUpdate();
	}
}
