/// <summary>
/// One attack: its type and amount, e.g. a knife stab is ("Knife", 1).
/// </summary>
public class Attack {
	public string type;
	public float amount;

	/// <summary>
	/// A villager's or spider's stab.
	/// </summary>
	public Attack() : this("Stab", 1.0f) {
	}

	public Attack(string type, float amount) {
		this.type = type;
		this.amount = amount;
	}

	/// <summary>
	/// The amount of that type; 0 for any other.
	/// </summary>
	public float this[string t] {
		get { return t == type ? amount : 0.0f; }
	}
}
