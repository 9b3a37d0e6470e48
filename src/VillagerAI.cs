/*
 * Drives a villager that idles until the player comes within startChaseDistance, runs at it, grabs
 * when close and stabs every stabTime while the grab holds. One timeout counter serves stun
 * recovery, stab pacing and grab cooldown, so each state change resets it.
 */
using UnityEngine;

public class VillagerAI : MonoBehaviour {
	private Transform player;

	public float speed = 4f;
	public float startChaseDistance = 20f;
	public float stopChaseDistance = 50f;
	private float grabDistance = 1.2f;

	private bool chasing;
	public bool stunned;
	private bool hasGrabbed;
	private float timeout = 0f;
	private float stabTime = 0.5f;
	private float grabCoolDown = 1.5f;
	private float stunnedTime = 5f;

	private float distanceToPlayer { get { return (transform.position - player.position).magnitude; } }
	/// <summary>
	/// When a grab ends, timeout has just been reset, so the next grab waits the full 1.5 s.
	/// </summary>
	private bool canGrab { get { return timeout >= grabCoolDown;} }

	private Animation ani;
	private string currentAni = "Idle";

	private CharacterController controller;

	void Start () {
		player = GameObject.Find("Player").transform;

		controller = transform.Require<CharacterController>();

		ani = GetComponentInChildren<Animation>();
		PlayAnimation("Idle",.1f);
	}

	void Update () {
		timeout += Time.deltaTime;

		if (stunned) {
			if (timeout >= stunnedTime) {
				stunned = false;
				timeout = 0f;

				// Lifting by 2 and facing the player undoes the one-unit drop and 90° tip from
				// Stunned.
				transform.position += Vector3.up * 2f;

				transform.LookAt(player);
				transform.FlattenZX();
			}
			return;
		} else {
			// While grabbing, every 0.5 s stab if the player is still held; otherwise release and
			// skip the rest of this frame.
			if (hasGrabbed && timeout >= stabTime) {
				timeout = 0f;

				if (player.GetComponent<PlayerControl>().grabbed) {
					player.Broadcast("Stabbed");
				} else {
					hasGrabbed = false;
					return;
				}
			}

			if (chasing) {
				Vector3 dir = player.position - transform.position;
				dir.y = 0f;
				dir = dir.normalized;

				controller.Move(dir * speed * Time.deltaTime);

				PlayAnimation("Run",.8f);

				transform.LookAt(GameObject.Find("Player").transform);
				transform.FlattenZX();

				if (distanceToPlayer < grabDistance && !hasGrabbed && canGrab) {
					player.Broadcast ("Grabbed");

					SoundMaster.Play ("Gibberish", transform.position);

					hasGrabbed = true;
					timeout = 0f;
				}

				if (distanceToPlayer > stopChaseDistance)
					chasing = false;
			} else {
				PlayAnimation("Idle",.1f);

				if (distanceToPlayer < startChaseDistance)
					chasing = true;
			}
		}

		// Steady 3 units per second downward push, skipped while stunned and on a release frame.
		controller.Move(Vector3.down * Time.deltaTime * 3f);
	}

	void Stunned () {
		stunned = true;
		timeout = 0f;

		PlayAnimation("Idle",.2f);

		transform.position += Vector3.down;
		transform.Rotate(90f,0f,0f);
	}

	void PlayAnimation(string s) {
		PlayAnimation(s,1);
	}

	void PlayAnimation(string s, float f) {
		// Speed is set on every call, but Play runs only when the clip changes, so per-frame calls
		// don't restart it.
		ani[s].speed = f;

		if (currentAni != s) {
			ani.Play(s);
			currentAni = s;
		}
	}

	void Die () {
		PlayAnimation("Idle",0f);

		player.Broadcast ("Ungrabbed");

		this.enabled = false;
	}
}
