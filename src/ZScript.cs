using System.Collections.Generic;

/// <summary>
/// The game's global numbers, e.g. "GoodPoints" and "BadPoints"; static, so they outlive level
/// loads.
/// </summary>
public static class ZScript {
	private static Dictionary<string, float> values = new Dictionary<string, float>();

	public static float Get(string name) {
		float value;
		values.TryGetValue(name, out value);
		return value;
	}

	public static void Add(string name, float amount) {
		values[name] = Get(name) + amount;
	}
}
