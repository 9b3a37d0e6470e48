/*
 * Drives a first-person CharacterController. Each Update applies gravity, reads input into eased
 * movement, aim and attack state, moves the controller, then pushes sighting, bob and recoil
 * values to the view model, weapon, camera and HUD statics before easing the crouch height. Input
 * is ignored while Daemon.menuUp is set, and while grabbed only Fire presses count, toward
 * breaking free. An egg toss enabled through canTossEgg replaces the knife attack and, after two
 * seconds, loads the good or bad ending from the GoodPoints and BadPoints totals.
 */
using UnityEngine;
using System.Collections;

public class PlayerControl : MonoBehaviour {

	public Hint grabbedHint;
	public bool grabbed = false;
	public int grabBreak = 0;
	public ViewModel viewModel;
	public Animator ani;
	public Animator ani2;
	public bool grabHintShown = false;

	public float speed = 4.0f;
	public float sprintPower = 1.5f;
	public float sensitivity = 5.0f;
	public float aimScale = 0.3f;
	public float jumpForce = 10.0f;
	public float gravity = 9.8f;
	public float moveDampening = 5.0f;
	public float snapDistance = 0.3f;
	public float sightedRecoilEffect = 0.2f;
	public float movingRecoilEffect = 2.0f;
	public float airRecoilEffect = 5.0f;

	private float crouchSpeed = 5.0f;
	public bool running = false;
	public float lastForwardTap = 0.0f;
	private float attackTimeout = 0.0f;
	private float attackTime = 0.5f;
	private float baseRecoilEffect;
	private float height;
	private float colliderHeight;
	private bool sighted = false;
	private bool crouching = false;
	private Vector3 velocity = new Vector3();
	private Vector3 movement = new Vector3();
	private Vector3 inputMove = new Vector3();
	private Vector3 inputAim = new Vector3();
	private CharacterController controller;

	public bool canTossEgg	= false;
	
	private Attack knife = new Attack("Knife", 1.0f);
	private Attack push = new Attack("Push", 1.0f);
	private string[] attacks = new string[] {
		"stab",
		"stab2",
		"slashLeft"
	};
	
	private float shakeCam = 0.0f;

	/// <summary>
	/// lastForwardTap counts seconds since the last forward press, so a second press within 0.25 s
	/// counts as a double tap.
	/// </summary>
	private bool tapRun {
		get { return lastForwardTap < 0.25f; }
	}
	
	private float footstepTime {
		get { return (sprinting ? 0.25f : 0.5f); }
	}
	
	private bool playFootstep {
		// True on the frame when Time.time crosses a multiple of footstepTime. For example, with
		// 0.5, last time 0.98 gives 0.48 and now 1.01 gives 0.01; since 0.48 > 0.01, a step plays.
		get { return isGrounded && moving && (lastTime % footstepTime) > (Time.time % footstepTime); }
	}
	
	private float lastTime {
		get { return Time.time - Time.deltaTime; }
	}
	
	public Unit unit {
		get { return gameObject.GetComponent<Unit>(); }
	}
	
	public Weapon weapon {
		get { return gameObject.GetComponent<Weapon>(); }
	}
	
	public PlayerCamera cam {
		get { return gameObject.GetComponentInChildren<PlayerCamera>();	}
	}
	
	public bool moving {
		get { return inputMove.magnitude > 0; }
	}
	
	public bool inAir {
		get { return !controller.isGrounded; }
	}
	
	public bool isGrounded {
		get { return controller.isGrounded; }
	}
	
	public bool sprinting {
		get { return InputWrapper.GetButton("Sprint"); }
	}
	
	void Awake() {
		controller = transform.Require<CharacterController>();
		// height is the eased current value that UpdateCrouch moves between colliderHeight and its
		// crouched fraction.
		colliderHeight = controller.height; height = colliderHeight;

		ani = viewModel.transform.Find("arm/armActual").GetComponent<Animator>();
		ani2 = viewModel.transform.Find("eggArm/armActual").GetComponent<Animator>();

		 
		if(grabbedHint == null) 
			grabbedHint = GameObject.Find("HintGrabbed").GetComponent<Hint>();
	}
	
	void Start() {
		if(weapon != null)
			baseRecoilEffect = weapon.recoilEffect;
	}

	void Update() {
		// Gravity runs first so that a jump set in UpdateInputs this frame is not wiped before
		// Move uses it.
		UpdateGravity();
		UpdateInputs();
		Move();

		if(shakeCam > 0) {
			cam.transform.localPosition = Random.insideUnitSphere * 0.01f;
		}else{
			cam.transform.localPosition = Vector3.zero;
		}

		if(playFootstep) SoundMaster.Play("Footstep");
		shakeCam -= Time.deltaTime;
		lastForwardTap += Time.deltaTime;
		attackTimeout += Time.deltaTime;

		// running lasts only while the tap window is open, which is 0.25 s after the last forward
		// press.
		if(!tapRun) running = false;
		UpdateViewModel();
		UpdateWeapon();
		if(cam != null) {
			cam.sighted = sighted;
			DrawsReticle.sighted = sighted;
			DrawsReticle.recoil = weapon.recoil;
			DrawsReload.Set(weapon);
		}
		grabbedHint.Update();
		UpdateCrouch();
	}
	
	private void Grabbed() {
		// grabBreak restarts at zero, so every grab needs a fresh run of Fire presses to escape.
		grabbed = true;
		Shake(0.15f);
		grabBreak = 0;
	}
	
	private void Ungrabbed() {
		grabbed = false;
	}
	
	private void Stabbed() {
		Shake();
		SoundMaster.Play("Flesh_Hit");
		gameObject.GetComponent<Unit>().Hit(new Attack());
	}
	
	private void Shake() {
		Shake(0.1f);
	}
	
	private void Shake(float f) {
		shakeCam = f;
	}

	private void Equip(Item item) {
		if(item.type == "Weapon") {
			EquipWeapon(item);
		}else if(item.type == "Armor") {

		}
	}
	
	private void EquipWeapon(Item item) {
		baseRecoilEffect = Weapon.Settings.LoadFromTable(item.stats).recoilEffect;
	}
	
	private void Die() {
		enabled = false;
	}
	
	private void UpdateWeapon() {
		// The multipliers stack from the base each frame. For example, base 1 with sighted 0.2 and
		// moving 2 gives 0.4.
		weapon.recoilEffect = baseRecoilEffect;
		if(sighted) weapon.recoilEffect *= sightedRecoilEffect;
		if(inAir) weapon.recoilEffect *= airRecoilEffect;
		if(moving) weapon.recoilEffect *= movingRecoilEffect;
	}
	
	private void UpdateViewModel() {
		if(viewModel == null) return;
		float targBob = moving ? 1 : 0;
		if(inAir) targBob *= 0.2f;
		if(sprinting) viewModel.timeScale = 1.3f;
		else viewModel.timeScale = 0.75f;
		viewModel.inAir = inAir;
		// The bob weight eases toward 1 while moving and toward 0.2 in the air, at
		// viewModel.bobDampening per second.
		viewModel.bob = Mathf.Lerp(viewModel.bob, targBob, Time.deltaTime * viewModel.bobDampening);
		viewModel.recoil = weapon.recoil;
		viewModel.sighted = sighted;
	}
	
	private void UpdateCrouch() {
		float targetHeight = colliderHeight;
		// Crouching targets 40% of the standing collider height.
		if(crouching) targetHeight *= 0.4f;
		float oldHeight = height;
		height = FloatF.TLerp(height, targetHeight, crouchSpeed);
		controller.height = height;
		Vector3 pos = transform.position;
		// The capsule shrinks around its centre, so moving down by half the change keeps the feet
		// in place. For example, going from 2 to 1.8 moves the body down 0.1.
		pos.y += (height - oldHeight) * 0.5f;
		    transform.position = pos;
	}

	private void UpdateInputs() {
		// While grabbed, all movement is zeroed and the method returns before aim, attack or jump
		// input is read.
		if(grabbed) {
			if(!grabHintShown) grabbedHint.Show();
			inputMove = Vector3.zero;
			movement = Vector3.zero;
			if(!Daemon.menuUp && InputWrapper.GetButtonDown("Fire")) {
				ani.Play("struggle");
				// The post-increment compares the old count, so the fifth Fire press (4 > 3)
				// breaks free. grabHintShown then stops the hint being reshown.
				if(grabBreak++ > 3) {
					grabbed = false;
					grabbedHint.Hide();
					grabHintShown = true;
					Shake(0.15f);
				}
			}
			return;
		}
		if(!Daemon.menuUp) {
			inputMove = new Vector3(InputWrapper.GetAxis("Horizontal1"), 0, InputWrapper.GetAxis("Vertical1"));
			// tapRun is tested before the timer is reset, so it measures the gap since the
			// previous forward press.
			if(InputWrapper.GetButtonDown("Vertical1") && InputWrapper.GetAxis("Vertical1") > 0) {
				if(tapRun) running = true;
				lastForwardTap = 0;
			}
		}
		
		float sp = speed;
		if(sprinting) sp *= sprintPower;
		
		movement = Vector3.Lerp(movement, inputMove * sp, Time.deltaTime * moveDampening);
		
		if(Screen.lockCursor) {
			inputAim = new Vector3(-InputWrapper.GetAxis("Vertical2"), InputWrapper.GetAxis("Horizontal2"), 0.0f);
			if(sighted) inputAim *= aimScale;
			
			Vector3 rotation = transform.rotation.eulerAngles;
			// Euler pitch comes back as 0..360, so 350 becomes -10 before the ±89.99 clamp is
			// applied.
			if(rotation.x > 180) rotation.x -= 360;
			rotation += inputAim * sensitivity;
			rotation.x = Mathf.Clamp(rotation.x, -89.99f, 89.99f);
			transform.rotation = Quaternion.Euler(rotation);
		}
		
		if(Input.GetMouseButtonDown(0) && !Daemon.menuUp) Screen.lockCursor = true;
		sighted = InputWrapper.GetButton("Sights");
		
		if(!Daemon.menuUp) {
			unit.triggerDown = InputWrapper.GetButtonDown("Fire") || InputWrapper.GetButtonDown("Push");
			unit.triggerHeld = InputWrapper.GetButton("Fire") || InputWrapper.GetButton("Push");
			unit.startReload = InputWrapper.GetButton("Reload");
			// attackTimeout rises every frame, so melee attacks are spaced at least attackTime
			// (0.5 s) apart. The egg toss does not reset it.
			if(InputWrapper.GetButtonDown("Fire") && attackTimeout >= attackTime) {
				if(canTossEgg) {
					ani2.Play("eggtoss");
					StartCoroutine(DelayNewScene());
				}else{
					attackTimeout = 0.0f;
					ani.Play(DataF.Choose(attacks));
					unit.weapon.damage = knife;					
				}
			}
			if(InputWrapper.GetButtonDown("Push") && attackTimeout >= attackTime) {
				attackTimeout = 0.0f;
				ani.Play("push");
				unit.weapon.damage = push;
			}
			
			if(InputWrapper.GetButtonDown("Jump") && controller.isGrounded) {
				RaycastHit hit;
				// A jump needs ground under the player sloped less than 45 degrees from up.
				if(Physics.Raycast(transform.position, Vector3.down, out hit) && Vector3.Angle(hit.normal, Vector3.up) < 45)
				    velocity.y = jumpForce;
			}
			crouching = InputWrapper.GetButton("Crouch");
		}
	}

	public void FixedUpdate() {
		grabbedHint.FixedUpdate();
	}
	
	private void UpdateGravity() {
		// Resetting to 0 while grounded stops downward speed building up while standing.
		if(controller.isGrounded)
			velocity.y = 0;
		else
			velocity.y -= gravity * Time.deltaTime;
	}
	
	private void Move() {
		Quaternion flatForward = transform.rotation.FlattenY();
		// movement is in local axes, and a yaw-only rotation keeps looking up or down from slowing
		// horizontal motion.
		Vector3 moveVector = flatForward * movement;
		
		moveVector += velocity;
		bool wasGrounded = isGrounded;
		controller.Move(moveVector * Time.deltaTime);
		// After walking off an edge the controller is pulled down snapDistance. On a jump frame
		// velocity.y equals jumpForce, so no snap happens.
		if(wasGrounded && !isGrounded && velocity.y < jumpForce)
		    controller.Move(Vector3.down * snapDistance);
	}
	
	public void OnGUI() {
		grabbedHint.OnGUI();
	}

	private void EnableEggToss()	{
		// While set, the next Fire press plays the egg toss and starts DelayNewScene instead of a
		// knife attack.
		canTossEgg = true;
		}
	private void DisableEggToss(){
		canTossEgg = false;
	}
	
	IEnumerator DelayNewScene(){
		// this yield is here to allow the egg tossing animation plenty of time to run
		yield return new WaitForSeconds(2.0f);
		
		// Good points must strictly exceed bad points for the good ending, so a tie loads the bad
		// ending.
		if(ZScript.Get("GoodPoints") > ZScript.Get("BadPoints")) {
			Debug.Log ("loading good ending");
			Application.LoadLevel("goodEnd");
		}else if (ZScript.Get("GoodPoints") <= ZScript.Get("BadPoints")){
			Debug.Log ("loading bad ending");
			Application.LoadLevel("badEnd");
		}else{
			Application.LoadLevel("goodEnd");
		}
		
	}
}
