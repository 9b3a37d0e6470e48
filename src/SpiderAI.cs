/*
 * Once the player comes within activationDistance, the spider stays active and first chases prey.
 * Within grabDistance of the prey it spawns ridingVillager as a child, destroys prey and turns on
 * the player. Die scores a good point if prey was never grabbed and a bad one otherwise.
 */
using UnityEngine;

public class SpiderAI : MonoBehaviour 
{
	public bool active = false;
	public Transform prey;
	public Transform ridingVillager;
	public float speed = 5;
	public float startChaseDistance = 20;
	public float stopChaseDistance = 50;
	public float grabDistance = 2;
	public float activationDistance = 10;

	public bool dead = false;

	bool capturingPrey = true;
	bool hasGrabbed = false;

	float stabTime = 3.0f;
	float grabCoolDown = 3.0f;

	
	private Transform player;
	private CharacterController controller;
	
	void Start ()
	{ 
		controller = transform.Require<CharacterController>();
		player = GameObject.Find("Player").transform;

		Transform t = transform.Find("Spider");
		// The animation stays frozen until the spider starts chasing prey.
		t.GetComponent<Animator>().speed = 0;
	}
	
	void Update () 
	{ 
		if(distanceToPlayer < activationDistance) { active = true; }
		
		if(!dead && active) 
		{
			//Capture Prey
			if(capturingPrey)
			{
				Transform t = transform.Find("Spider");
				t.GetComponent<Animator>().speed = 1;
				transform.LookAt(prey.transform);
				transform.FlattenZX();
				Vector3 direction = (prey.transform.position - transform.position).normalized;
				controller.Move(direction * speed * Time.deltaTime);
				
				if(distanceToPrey < grabDistance)
				{
					capturingPrey = false;
					Transform g = Instantiate(ridingVillager, transform.position + Vector3.up, Quaternion.identity) as Transform;
					Debug.Log(g);
					g.parent = transform;
					Destroy(prey.gameObject);
				}
			}
			//Attack Player
			if(!capturingPrey)
			{
				transform.LookAt(player);
				transform.FlattenZX();
				
				Vector3 playerDirection = (player.transform.position - transform.position).normalized;
				controller.Move(playerDirection * speed * Time.deltaTime);
				
				if(distanceToPlayer < grabDistance)
				{
					// Sent on every frame the player stays within grabDistance.
					player.Broadcast("Stabbed");
				}
			}
		}
		// Applied every frame, even when inactive or dead, as a constant downward move of 3 units
		// per second.
		controller.Move(Vector3.down * Time.deltaTime * 3);
	}
	
	private float distanceToPrey
	{
		get
		{
			return (transform.position - prey.position).magnitude;
		}
	}

	private float distanceToPlayer
	{
		get
		{
			return (transform.position - player.position).magnitude;
		}
	}

	public void Die()
	{
		dead = true;
		if(capturingPrey)
		{
			ZScript.Add("GoodPoints", 1);
		} else
		{
			ZScript.Add("BadPoints", 1);
		}
	}
}
