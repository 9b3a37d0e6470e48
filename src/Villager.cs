/*
 * Knife hits go through mortality, and Die leaves a red deadEffect and scores a bad point. A Push
 * instead swaps the villager for a deadEffect carrying StunnedVillager and scores no points.
 */
using UnityEngine;

public class Villager : Unit 
{

	private VillagerAI ai;

	void Start()
	{
		ai = GetComponent<VillagerAI>();
	}


	void Update()
	{

	}
	
	public override void Die()
	{
		
		Transform t = Instantiate(deadEffect, transform.position, transform.rotation) as Transform;
		t.TurnRed();
		ZScript.Add("BadPoints", 1);
		SoundMaster.Play("Death", transform.position);
		Destroy(gameObject);
	}

	public override void Hit(Attack a)
	{
		if(a["Knife"] > 0)
		{
			mortality.Hit(a);
		}
		if(a["Push"] > 0)
		{
			SoundMaster.Play("Thump", transform.position);
			Transform t = Instantiate(deadEffect, transform.position, transform.rotation) as Transform;
			t.gameObject.AddComponent<StunnedVillager>();
			Destroy(gameObject);
		}

	}
}
