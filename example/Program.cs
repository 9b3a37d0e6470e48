/*
 * Reads lines from standard input and turns each into input for the engine or a report, so a run
 * can be scripted. Key words set or clear entries in Engine.keys around Engine.Frame calls; click
 * and scroll set their Engine fields for one frame only and then clear them. The loop ends at end
 * of input or once Engine.quit is set, for example by Application.Quit. Show prints the state
 * without running a frame, and so does equip.
 */
using UnityEngine;

/// <summary>
/// The host: loads a scene (the intro unless one is named), then runs frames from the commands
/// typed on standard input, one a line. See the README.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		Engine.Load(args.Length > 0 ? args[0] : "intro");
		string line;
		// The quit flag is checked before reading, so after a frame that quits no further line is
		// read.
		while(!Engine.quit && (line = System.Console.ReadLine()) != null) {
			string[] word = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
			if(word.Length == 0) continue;
			KeyCode key = KeyCode.None;
			// The key name is matched ignoring case, so "hold w 10" holds KeyCode.W for ten
			// frames; a missing or unknown name prints "? " with the line and skips it.
			if((word[0] == "hold" || word[0] == "down" || word[0] == "up") && (word.Length < 2 || !System.Enum.TryParse(word[1], true, out key))) {
				System.Console.WriteLine("? " + line);
				continue;
			}
			switch(word[0]) {
				case "hold":
					Engine.keys.Add(key);
					// The key is added before the frames and removed after, so it counts as
					// pressed on the first frame and released on the frame that follows the
					// command.
					Run(word.Length > 2 ? int.Parse(word[2]) : 1);
					Engine.keys.Remove(key);
					break;
				case "down": Engine.keys.Add(key); break;
				case "up": Engine.keys.Remove(key); break;
				case "click":
					// The click gives a position together with one frame of Mouse0 held; both are
					// cleared afterwards, so a later frame sees no click.
					Engine.click = new Vector2(float.Parse(word[1]), float.Parse(word[2]));
					Engine.keys.Add(KeyCode.Mouse0);
					Run(1);
					Engine.keys.Remove(KeyCode.Mouse0);
					Engine.click = null;
					break;
				case "scroll":
					Engine.scroll = float.Parse(word[1]);
					Run(1);
					Engine.scroll = 0;
					break;
				case "wait": Run(word.Length > 1 ? int.Parse(word[1]) : 1); break;
				case "show": Show(); break;
				case "equip":
					// Builds a bare Weapon item whose only stat is recoilEffect, and hands it to
					// any receiver on Player or its children; no frame runs.
					Item item = new Item { type = "Weapon" };
					item.stats["recoilEffect"] = float.Parse(word[1]);
					GameObject.Find("Player").BroadcastMessage("Equip", item, SendMessageOptions.DontRequireReceiver);
					break;
				default: System.Console.WriteLine("? " + line); break;
			}
		}
	}

	static void Run(int frames)
	{
		// This stops early if a frame quits, so "wait 100" can run fewer than 100 frames.
		for(int i = 0; i < frames && !Engine.quit; i++) Engine.Frame();
	}

	static void Show()
	{
		System.Console.WriteLine("level " + Application.loadedLevelName + ", time " + Time.time.ToString("0.00") + ", GoodPoints " + ZScript.Get("GoodPoints") + ", BadPoints " + ZScript.Get("BadPoints"));
		GameObject player = GameObject.Find("Player");
		if(player) {
			Mortal m = player.GetComponent<Mortal>();
			Weapon w = player.GetComponent<Weapon>();
			System.Console.WriteLine("player at " + player.transform.position + ", rotation " + player.transform.eulerAngles + (m ? ", hp " + m.hp : "") + (w ? ", recoil effect " + w.recoilEffect : ""));
			Camera c = player.GetComponentInChildren<Camera>();
			if(c) System.Console.WriteLine("its camera's rotation " + c.transform.eulerAngles + ", field of view " + c.fieldOfView.ToString("0.0"));
		}
		// Lists every Transform the search returns, with its renderer's visibility and first
		// material colour, its mesh and the clip or state that is playing.
		foreach(Transform t in Object.FindObjectsOfType(typeof(Transform))) {
			string about = "  " + t.name + " " + t.position;
			Renderer r = t.GetComponent<Renderer>();
			if(r) about += (r.enabled ? " shown " : " hidden ") + r.materials[0].color;
			MeshFilter f = t.GetComponent<MeshFilter>();
			if(f && f.mesh) about += ", mesh " + f.mesh;
			Animation a = t.GetComponent<Animation>();
			if(a && a.playing != null) about += ", plays " + a.playing + " at speed " + a[a.playing].speed;
			Animator n = t.GetComponent<Animator>();
			if(n && n.playing != null) about += ", plays " + n.playing;
			System.Console.WriteLine(about);
		}
		// Engine.drawn holds only the GUI calls of the last OnGUI pass, so this shows what the
		// latest frame drew.
		foreach(var d in Engine.drawn) System.Console.WriteLine("  gui " + d.kind + " " + d.rect + " " + d.text + " " + d.color);
	}
}
