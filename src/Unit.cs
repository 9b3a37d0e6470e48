using UnityEngine;

/// <summary>
/// Something attacks can hit. The player's script sets the trigger fields each frame; its
/// Weapon reads them.
/// </summary>
public class Unit : MonoBehaviour {
	public Transform deadEffect;
	public bool triggerDown = false;
	public bool triggerHeld = false;
	public bool startReload = false;

	public Mortal mortality {
		get { return GetComponent<Mortal>(); }
	}

	public Weapon weapon {
		get { return GetComponent<Weapon>(); }
	}

	public virtual void Hit(Attack a) {
		mortality.Hit(a);
	}

	public virtual void Die() {
		Destroy(gameObject);
	}
}
