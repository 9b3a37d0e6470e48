/*
 * Knife hits go through mortality, while a Push only removes SpiderAI. Die leaves a frozen,
 * upside-down body by removing both components.
 */
using UnityEngine;

public class Spider : Unit 
{
	private SpiderAI ai;

	void Start()
   	{
		ai = GetComponent<SpiderAI>();
   	}

	public override void Die()
	{
		transform.position += Vector3.down * 0.5f;
		transform.rotation = Quaternion.Euler(180, 0, 0);
		
		Transform t = transform.Find("Spider");
		t.GetComponent<Animator>().speed = 0;
		
		Destroy(ai);
		Destroy(this);
	}

	public override void Hit(Attack a)
	{
		if(a["Knife"] > 0)
		{
			mortality.Hit(a);
		}

		if(a["Push"] > 0 && ai != null)
		{
			Destroy(ai);
		}
	}
}
