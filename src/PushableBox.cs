/*
 * Each Push hit moves the box one unit along world forward.
 */
using UnityEngine;

public class PushableBox : Unit 
{
	public override void Hit(Attack a)
	{
		Debug.Log("hit");
		// only if pushed
		if(a["Push"] > 0)
		{
			transform.position += Vector3.forward;
		}
	}
}
