using UnityEngine;
using System.Collections.Generic;

public class Weapon : MonoBehaviour {
	public static bool use2dRotation = false;

	public Transform projectile;
	public Attack damage;
	public float muzzleDistance = 1.0f;
	public float recoilEffect = 1.0f;
	public float recoil = 0.0f;
	public float recoilRecovery = 5.0f;
	public float reloadTime = 1.0f;
	public float timeout = 0.0f;
	public bool reloading = false;
	public bool doneReloading = false;

	private Unit unit {
		get { return GetComponent<Unit>(); }
	}

	/// <summary>
	/// Late, so the Unit's script has set its trigger this frame. doneReloading lasts one frame.
	/// </summary>
	void LateUpdate() {
		doneReloading = false;
		recoil = FloatF.TLerp(recoil, 0.0f, recoilRecovery);
		if(reloading) {
			timeout += Time.deltaTime;
			if(timeout >= reloadTime) {
				reloading = false;
				doneReloading = true;
			}
		}else if(unit.startReload) {
			reloading = true;
			timeout = 0.0f;
		}else if(unit.triggerDown && damage != null) {
			Fire();
		}
		// An attack not fired on the frame it was made is dropped, not kept for a later press.
		damage = null;
	}

	/// <summary>
	/// The shot takes a copy of damage. It starts at the wielder, so a Unit standing there is met,
	/// and flies muzzleDistance further to end where the muzzle's shot would.
	/// </summary>
	private void Fire() {
		Transform shot = Instantiate(projectile, transform.position, transform.rotation) as Transform;
		DealsDamage dealer = shot.GetComponent<DealsDamage>();
		dealer.damage = new Attack(damage.type, damage.amount);
		dealer.shooter = unit;
		dealer.range += muzzleDistance;
		recoil += recoilEffect;
	}

	public class Settings {
		public float recoilEffect = 1.0f;

		public static Settings LoadFromTable(Dictionary<string, float> table) {
			Settings s = new Settings();
			if(table.ContainsKey("recoilEffect")) s.recoilEffect = table["recoilEffect"];
			return s;
		}
	}
}
