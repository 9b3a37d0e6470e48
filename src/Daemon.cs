/*
 * Runs the pause menu and key rebinding. In gameplay, Escape toggles menuUp and the cursor lock.
 * OnGUI draws a scrollable three-column table of InputWrapper.bindings, with Resume and Quit
 * buttons. Clicking a binding button calls PollFor, which switches Update into polling mode. In
 * that mode Update passes the control and slot to InputWrapper.CaptureInput each frame until it
 * returns true or five seconds pass. While polling, OnGUI shows only a countdown box, and Escape
 * does not toggle the menu. LateUpdate forwards to InputWrapper.LateUpdate and resets
 * Weapon.use2dRotation every frame.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Global MonoBehaviour for running input polling, managing the cursor, 
/// and handling pause / quit.
/// </summary>
public class Daemon : MonoBehaviour
{

	/// <summary>
	/// Static so other components, such as Hint, can hide their GUI while the menu is open.
	/// </summary>
	public static bool menuUp = false;

	bool polling = false;
	float pollingTimer = 0;
	string pollingFor = string.Empty;
	int pollingIndex = 0;
	Vector2 scrollPos = Vector2.zero;
	/// <summary>
	/// Maps binding keys to row labels; OnGUI indexes it directly, so every key in
	/// InputWrapper.bindings other than Reload and Sights needs an entry here or the lookup throws.
	/// </summary>
	Dictionary<string, string> userFriendlyControlNames = new Dictionary<string, string>();

	public void Start()
	{
		userFriendlyControlNames["Vertical1-"] = "Back";
		userFriendlyControlNames["Vertical1+"] = "Forward";
		userFriendlyControlNames["Horizontal1-"] = "Strafe Left";
		userFriendlyControlNames["Horizontal1+"] = "Strafe Right";
		userFriendlyControlNames["Horizontal2-"] = "Turn Left";
		userFriendlyControlNames["Horizontal2+"] = "Turn Right";
		userFriendlyControlNames["Vertical2-"] = "Look Down";
		userFriendlyControlNames["Vertical2+"] = "Look Up";
		userFriendlyControlNames["Jump"] = "Jump";
		userFriendlyControlNames["Sprint"] = "Sprint";
		userFriendlyControlNames["Crouch"] = "Crouch";
		userFriendlyControlNames["Fire"] = "Attack";
		userFriendlyControlNames["Push"] = "Push";
	}

	public void Update()
	{
		// CONFIGURATION MODE UPDATE
		if (polling) {

			pollingTimer += Time.deltaTime;
			// Polling times out after five seconds; the countdown in OnGUI shows 5 minus this
			// timer.
			if (pollingTimer > 5.0f) {
				polling = false;
			}

			if (InputWrapper.CaptureInput(pollingFor, pollingIndex)) {
				// WE HAVE A WINRAR!
				polling = false;
			}
		}
		// GAMEPLAY MODE UPDATE
		else
		{
			// Pause or Unpause
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				menuUp = !menuUp;
				Screen.lockCursor = !menuUp;
			}
		}
	}

	public void OnGUI()
	{
		if(menuUp)
		{
			// CONFIG MODE ONGUI
			if(!polling)
			{
				// Controls
				Rect where = RectF.BottomCenter(ScreenF.all, 0.8f, 0.8f);
				// Each column is a third of the view width minus the scrollbar; for example, an
				// 800-pixel area with a 15-pixel scrollbar gives (800 - 15 - 1) * 0.333, about 261
				// pixels.
				Rect row = new Rect(0, 0, (where.width - GUI.skin.verticalScrollbar.fixedWidth - 1) * 0.333f, ScreenF.all.height * 0.075f);
				// Content height is the header row plus a row for each binding, Reload and Sights
				// included, as their rows stay blank below.
				Rect viewRect = new Rect(0, 0, where.width - GUI.skin.verticalScrollbar.fixedWidth - 1, ((InputWrapper.bindings.Count + 1) * row.height));

				// So ugly
				scrollPos = GUI.BeginScrollView(where, scrollPos, viewRect);

				GUI.Box(row, "Action");
				GUI.Box(RectF.Move(row, 1, 0), "Key");
				GUI.Box(RectF.Move(row, 2, 0), "Alternate");
				row = RectF.Move(row, 0, 1);
				foreach(string control in InputWrapper.bindings.Keys)
				{
					if(control == "Reload" || control == "Sights") { row = RectF.Move(row, 0, 1); continue; }

					GUI.Box(row, userFriendlyControlNames[control]);

					string[] names = InputWrapper.GetHardwareNames(control);
					string hwName0 = "None";
					string hwName1 = "None";
					// Missing hardware names show as None, and those buttons still start polling
					// for slot 0 or 1.
					if(names.Length > 0) 
					{
						hwName0 = names[0];
						if(names.Length > 1) { hwName1 = names[1]; }
					}
					if(GUI.Button(RectF.Move(row, 1, 0), hwName0))
					{	
						PollFor(control, 0);
					}
					if(GUI.Button(RectF.Move(row, 2, 0), hwName1))
					{	
						PollFor(control, 1);
					}
					row = RectF.Move(row, 0, 1);
				}
				
				GUI.EndScrollView();


				// Header
				Rect controlsLabel = new Rect(where.x, where.y - (Screen.height * 0.1f), Screen.width * 0.8f, Screen.height * 0.1f);
				GUI.Box(controlsLabel, "Controls");

				// Controls
				Rect resume = RectF.UpperLeft(ScreenF.all, 0.25f, 0.10f);
				Rect quit = RectF.UpperRight(ScreenF.all, 0.25f, 0.10f);
				if(GUI.Button(resume, "Resume"))
				{
					menuUp = false;
					Screen.lockCursor = true;
				}
				if(GUI.Button(quit, "Quit"))
				{
					Application.Quit();
				}

			}
			// CONFIGURATION MODE ONGUI
			// Simple Confirmation
			else	
			{
				GUI.Box(RectF.MiddleCenter(ScreenF.all, 0.8f, 0.8f), "Awaiting input...\nPress a key to bind or\npress Escape to clear\n" + (5.0f - pollingTimer));
			}
		}
	}

	void PollFor(string control, int index)
	{
		pollingFor = control;
		pollingIndex = index;
		pollingTimer = 0;
		polling = true;
	}

	public void LateUpdate()
	{
		InputWrapper.LateUpdate();
		Weapon.use2dRotation = false;
	}

}
