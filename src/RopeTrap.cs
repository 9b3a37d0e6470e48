/*
 * Push spawns deadEffect as a physics body, turns it red, moves the parent's cloth attachment from
 * this collider to it, launches it upward and scores a bad point. Knife spawns villager and scores
 * a good point. Both stop the parent's audio and destroy this object.
 */
using UnityEngine;

public class RopeTrap : Unit 
{
	public Transform villager;
	private Transform rope;

	void Start()
	{
		rope = transform.Find("Rope");
	}
	
	public override void Hit(Attack a)
	{
		// only if pushed
		if(a["Push"] > 0)
		{
			Transform t = Instantiate(deadEffect, transform.position, transform.rotation) as Transform;
			t.gameObject.layer = 8;
			t.gameObject.AddComponent<BoxCollider>( );
			t.gameObject.AddComponent<Rigidbody>();
			
			t.TurnRed();
			SoundMaster.Play("Death", transform.position);

           Transform dude = t.Find("GameJamDude");
			FakeParent f   = dude.gameObject.AddComponent<FakeParent>();
			f.target = t;
			f.doLate=true;
			f.takeRotation = true;
			// Unparented so it follows only through FakeParent, which targets t with doLate and
			// takeRotation set.
			dude.parent = null;
			transform.parent.GetComponentInChildren<AudioSource>().Stop();
			InteractiveCloth cloth = transform.parent.GetComponentInChildren<InteractiveCloth>();
			cloth.DetachFromCollider(collider);
			cloth.AttachToCollider(t.collider, false, true);

			t.rigidbody.AddForce(Vector3.up * 1000);

			ZScript.Add("BadPoints", 1);
			Destroy(this.gameObject);
		}
		if(a["Knife"] > 0)
		{
			ZScript.Add("GoodPoints", 1);
			transform.parent.GetComponentInChildren<AudioSource>().Stop();
			Instantiate(villager, transform.position, Quaternion.identity);
			Destroy(this.gameObject);	
		}
	}
}
