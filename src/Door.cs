/*
 * A Push hit swings the parent transform about rotationAxis by distance degrees over distance /
 * speed seconds, opening or closing it depending on opened, and plays a scrape sound.
 */
using UnityEngine;

public class Door : Unit
{
	public bool opened = false;
	public bool reverseDirection = false;
	public float distance = 90;
	public float speed = 90;
	public Vector3 rotationAxis = Vector3.up;

	bool moving = false;
	float rotated = 0;
	Quaternion initialRotation;
	float elapsed = 0;
	
	public void Awake()
	{
		initialRotation = transform.parent.localRotation;
	}

	public override void Hit(Attack a)
	{
		// only if pushed
		if(a["Push"] > 0)
		{
			this.moving = true;
			this.elapsed = 0;
			SoundMaster.Play("Scrape", transform.position);
		}
	}
	
	public void FixedUpdate()
	{		
		if(moving && transform.parent) 
		{
			elapsed += Time.fixedDeltaTime;
			// Resetting first makes each step an absolute rotation from the closed pose rather
			// than a cumulative one.
			transform.parent.localRotation = initialRotation;

			// With distance 90 and speed 90, t equals elapsed, so at 0.5 s the door is 45 degrees
			// along; Lerp clamps t at 1.
			rotated = Mathf.Lerp(0, distance, speed / distance * elapsed);

			
			if(!opened) 
			{
				if(reverseDirection)
				{
					transform.parent.RotateAround(transform.parent.position, rotationAxis, -rotated);
				} else			
				{
					transform.parent.RotateAround(transform.parent.position, rotationAxis, rotated);
				}
			}
			else 
			{
				if(reverseDirection) 
				{
					transform.parent.RotateAround(transform.parent.position, rotationAxis, rotated - distance);	
				}
				else
				{
					transform.parent.RotateAround(transform.parent.position,  rotationAxis, distance - rotated);	
				}
			}

			// set state
			if(elapsed >= distance / speed) 
			{
				moving = false;
				opened = !opened;
			}
		}
	}
}
