/*
 * Shows image while the player is inside this trigger, fading and sliding it in once 1.5 s have
 * passed since level load. When the player leaves, showed stays true, so the hint fades out over
 * about a second and never fades back in.
 */
using UnityEngine;

public class Hint : MonoBehaviour
{
	public bool showing = false;

	public Texture2D image;

	bool showed = false;
	float alpha;

	Rect position = RectF.Move(RectF.MiddleCenterSquare(ScreenF.all, 0.2f), 0, 0.8f);

	public void Update()
	{
		// Recomputed each frame so the rect follows changes in screen size.
		position = RectF.Move(RectF.MiddleCenterSquare(ScreenF.all, 0.2f), 0, 0.8f);
	}

	public void FixedUpdate()
	{
		if(showing && Time.timeSinceLevelLoad > 1.5f && !showed)
		{	
			alpha = Mathf.Lerp(alpha, 1.0f, 0.1f);
		} else if(showed)
		{
			alpha = alpha - Time.fixedDeltaTime;
		}
	}

	public void OnGUI()
	{
		if(!Daemon.menuUp) { 
			if(image != null && showing)
			{
				GUI.color = new Color(1, 1, 1, alpha);
				// The image sits lower by 10% of screen height while alpha is 0 and settles into
				// place as alpha reaches 1.
				Rect adjustedPosition = new Rect(position.x, position.y + ScreenF.all.height * 0.1f * (1.0f - alpha), position.width, position.height);
				GUI.DrawTexture(adjustedPosition, image);
			}
			if(image != null && !showing && showed && alpha > 0) {
				GUI.color = new Color(1, 1, 1, alpha);
				GUI.DrawTexture(position, image);
			}
		}
	}

	public void Show()
	{
		showing = true;
	}

	public void Hide()
	{
		showed = true;
		showing = false;
	}

	public void OnTriggerEnter(Collider c)
	{
		if(c.gameObject.GetComponent<PlayerControl>() != null)
		{
			Show();
		}
	}

	public void OnTriggerExit(Collider c)
	{
		if(c.gameObject.GetComponent<PlayerControl>() != null)
		{
			Hide();
		}
	}
}
