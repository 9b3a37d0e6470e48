using UnityEngine;

/// <summary>
/// Plays a sound from Resources by its name.
/// </summary>
public static class SoundMaster {
	public static void Play(string name) {
		Play(name, Camera.main.transform.position);
	}

	public static void Play(string name, Vector3 at) {
		AudioSource.PlayClipAtPoint(Resources.Load(name, typeof(AudioClip)) as AudioClip, at);
	}
}
