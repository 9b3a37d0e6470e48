using System.Collections.Generic;

/// <summary>
/// Something to equip: its type ("Weapon", "Armor") and its stats, e.g. "recoilEffect".
/// </summary>
public class Item {
	public string type;
	public Dictionary<string, float> stats = new Dictionary<string, float>();
}
