using UnityEngine;

public class Mortal : MonoBehaviour {
	public float hp = 10.0f;
	public float maxHp = 10.0f;
	private bool dead = false;

	public float percentage {
		get { return hp / maxHp; }
	}

	/// <summary>
	/// Sends "Die" to this object and its children once, when hp reaches 0.
	/// </summary>
	public void Hit(Attack a) {
		hp = Mathf.Max(hp - a.amount, 0.0f);
		if(hp == 0 && !dead) {
			dead = true;
			UnityF.Broadcast(transform, "Die");
		}
	}
}
