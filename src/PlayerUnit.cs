/*
 * When the player dies, the child named "Camera" is detached and turned into a light physics body
 * with random impulses, and this component is disabled. Hits run the base handling, then broadcast
 * "Shake".
 */
using UnityEngine;

public class PlayerUnit : Unit{
    
	public override void Die(){
		Transform cam = transform.Find("Camera");
		if( cam != null ){
			// Unparenting lets the camera move apart from the unit's transform.
			cam.parent = null;
			
			BoxCollider cl = cam.gameObject.AddComponent<BoxCollider>();
			cl.size *= 0.4f;
			cam.gameObject.AddComponent<Rigidbody>();
			cam.rigidbody.mass = 0.1f;
			cam.rigidbody.angularDrag = 0.01f;
			
			cam.rigidbody.AddForceAtPosition(Vector3.up*2, transform.position+Random.insideUnitSphere, ForceMode.Impulse);
			cam.rigidbody.AddForceAtPosition(Random.insideUnitSphere*2, transform.position+Random.insideUnitSphere, ForceMode.Impulse);
			
			SoundMaster.Play("Death");
		}
		
		// Runs even when no camera is found.
		enabled = false;
	}
	
	public override void Hit( Attack a ){
		base.Hit(a);
		
		UnityF.Broadcast(transform, "Shake");
	}
}
