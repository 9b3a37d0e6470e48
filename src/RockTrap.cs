/*
 * Hit resolves the trap once. Push replaces the child fake villager with a villager prefab,
 * launches the rock away from the player and scores a good point. Knife turns the fake villager
 * red and scores a bad point.
 */
using UnityEngine;

public class RockTrap : Unit 
{
	public Transform villager;

	private Transform rock;
	private Transform fakeVillager;

	void Start()
	{
		fakeVillager = transform.Find("Villager");
		rock = transform.Find("Rock");
	}
	
	public override void Hit(Attack a)
	{
		// only if pushed
		if(a["Push"] > 0)
		{
			Instantiate(villager, fakeVillager.position + Vector3.up * 2, Quaternion.identity);
			Destroy(fakeVillager.gameObject);
			
			Transform player = GameObject.Find("Player").transform;
			Vector3 direction = (transform.position - player.position).normalized;

			SoundMaster.Play("Scrape", transform.position);
			rock.gameObject.AddComponent<SphereCollider>( );
			rock.gameObject.AddComponent<Rigidbody>();

			rock.position += direction;
			rock.rigidbody.AddForce(direction * 2, ForceMode.VelocityChange);
			ZScript.Add("GoodPoints", 1);
			// Removes only this component, so later hits on the object do nothing.
			Destroy(this);
		}
		if(a["Knife"] > 0)
		{
			fakeVillager.TurnRed();
			SoundMaster.Play("Death", transform.position);
			ZScript.Add("BadPoints", 1);
			Destroy(this);
		}
	}
}
