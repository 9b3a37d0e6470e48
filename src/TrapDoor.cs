/*
 * Works like Door without the sound. A Push hit swings the parent about rotationAxis by distance
 * degrees over distance / speed seconds. At the end of each swing, whether opening or closing, a
 * spider is spawned at spawner.
 */
using UnityEngine;

public class TrapDoor : Unit
{
	public bool opened = false;
	public bool reverseDirection = false;
	public float distance = 90;
	public float speed = 90;
	public Vector3 rotationAxis = Vector3.up;
	public GameObject spider;
	public Transform spawner;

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
		}
	}
	
	public void FixedUpdate()
	{		
		if(moving && transform.parent) 
		{
			elapsed += Time.fixedDeltaTime;
			// Each step rotates from the rotation saved in Awake, so the angle is absolute, not
			// accumulated.
			transform.parent.localRotation = initialRotation;

			// For example, distance 90 and speed 90 reach the full 90 degrees after 1 s; Lerp
			// clamps beyond that.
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
				Instantiate(spider, spawner.position, Quaternion.identity);
			}
		}
	}
}
