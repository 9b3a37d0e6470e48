using UnityEngine;

/// <summary>
/// A projectile: flies forward and hands its Attack to the Units it meets, except the one that
/// shot it, until it has gone range.
/// </summary>
public class DealsDamage : MonoBehaviour {
	public Attack damage;
	public Unit shooter;
	public float speed = 20.0f;
	public float range = 1.5f;
	private float travelled = 0.0f;

	void Update() {
		transform.position += transform.forward * speed * Time.deltaTime;
		travelled += speed * Time.deltaTime;
		if(travelled >= range) Destroy(gameObject);
	}

	void OnTriggerEnter(Collider c) {
		Unit target = c.GetComponent<Unit>();
		if(target != null && target != shooter) {
			target.Hit(damage);
			HitATarget();
		}
	}

	public virtual void HitATarget() {
	}
}
