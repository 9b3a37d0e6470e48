using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The rebindable keys. Each binding has a key and an alternate; an axis such as "Vertical1" is
/// the pair "Vertical1-" and "Vertical1+".
/// </summary>
public static class InputWrapper {
	public static Dictionary<string, KeyCode[]> bindings = new Dictionary<string, KeyCode[]>() {
		{ "Vertical1-", new KeyCode[] { KeyCode.S, KeyCode.None } },
		{ "Vertical1+", new KeyCode[] { KeyCode.W, KeyCode.None } },
		{ "Horizontal1-", new KeyCode[] { KeyCode.A, KeyCode.None } },
		{ "Horizontal1+", new KeyCode[] { KeyCode.D, KeyCode.None } },
		{ "Horizontal2-", new KeyCode[] { KeyCode.LeftArrow, KeyCode.None } },
		{ "Horizontal2+", new KeyCode[] { KeyCode.RightArrow, KeyCode.None } },
		{ "Vertical2-", new KeyCode[] { KeyCode.DownArrow, KeyCode.None } },
		{ "Vertical2+", new KeyCode[] { KeyCode.UpArrow, KeyCode.None } },
		{ "Jump", new KeyCode[] { KeyCode.Space, KeyCode.None } },
		{ "Sprint", new KeyCode[] { KeyCode.LeftShift, KeyCode.None } },
		{ "Crouch", new KeyCode[] { KeyCode.C, KeyCode.None } },
		{ "Fire", new KeyCode[] { KeyCode.Mouse0, KeyCode.None } },
		{ "Push", new KeyCode[] { KeyCode.E, KeyCode.None } },
		{ "Reload", new KeyCode[] { KeyCode.R, KeyCode.None } },
		{ "Sights", new KeyCode[] { KeyCode.Mouse1, KeyCode.None } }
	};

	/// <summary>
	/// The keys held when the last frame closed; a key not among them is pressed this frame.
	/// </summary>
	private static HashSet<KeyCode> held = new HashSet<KeyCode>();

	public static float GetAxis(string axis) {
		return (Any(axis + "+", false) ? 1.0f : 0.0f) - (Any(axis + "-", false) ? 1.0f : 0.0f);
	}

	public static bool GetButton(string name) {
		return Any(name, false) || Any(name + "+", false) || Any(name + "-", false);
	}

	public static bool GetButtonDown(string name) {
		return Any(name, true) || Any(name + "+", true) || Any(name + "-", true);
	}

	public static string[] GetHardwareNames(string name) {
		List<string> names = new List<string>();
		foreach(KeyCode k in bindings[name])
			if(k != KeyCode.None) names.Add(k.ToString());
		return names.ToArray();
	}

	/// <summary>
	/// A key pressed this frame becomes that slot's key; Escape clears the slot.
	/// </summary>
	public static bool CaptureInput(string name, int index) {
		foreach(KeyCode k in System.Enum.GetValues(typeof(KeyCode))) {
			if(k == KeyCode.None || !Input.GetKey(k) || held.Contains(k)) continue;
			bindings[name][index] = k == KeyCode.Escape ? KeyCode.None : k;
			return true;
		}
		return false;
	}

	public static void LateUpdate() {
		held.Clear();
		foreach(KeyCode k in System.Enum.GetValues(typeof(KeyCode)))
			if(Input.GetKey(k)) held.Add(k);
	}

	private static bool Any(string binding, bool pressed) {
		KeyCode[] keys;
		if(!bindings.TryGetValue(binding, out keys)) return false;
		foreach(KeyCode k in keys)
			if(k != KeyCode.None && Input.GetKey(k) && !(pressed && held.Contains(k))) return true;
		return false;
	}
}
