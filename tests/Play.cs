using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the example's scenes as its host does: keys held over frames.
/// </summary>
static class Play
{
	public static Transform player { get { return GameObject.Find("Player").transform; } }

	public static void Load(string scene)
	{
		Scenes.Register();
		Engine.keys.Clear();
		Daemon.menuUp = false;
		Screen.lockCursor = false;
		Engine.quit = false;
		Engine.Load(scene);
		// Half a second in, when an attack may first be made.
		Frames(25);
		Engine.log.Clear();
	}

	/// <summary>
	/// Runs frames; a script's error fails the test.
	/// </summary>
	public static void Frames(int n)
	{
		for(int i = 0; i < n; i++) Engine.Frame();
		Assert.DoesNotContain(Engine.log, line => line.Contains("Exception"));
	}

	/// <summary>
	/// Holds the key for that many frames, then lets go for one.
	/// </summary>
	public static void Hold(KeyCode key, int frames = 1)
	{
		Engine.keys.Add(key);
		Frames(frames);
		Engine.keys.Remove(key);
		Frames(1);
	}

	public static void Click(float x, float y)
	{
		Engine.click = new Vector2(x, y);
		Hold(KeyCode.Mouse0);
		Engine.click = null;
	}

	public static Transform Put(string name, float x, float y, float z)
	{
		Transform t = GameObject.Find(name).transform;
		t.position = new Vector3(x, y, z);
		return t;
	}

	public static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static bool Logged(string text)
	{
		return Engine.log.Exists(line => line.Contains(text));
	}

	public static bool Drew(string text)
	{
		return Engine.drawn.Exists(d => d.text == text);
	}
}
