/*
 * Adds up elapsed time each frame; once it reaches stunDelay, spawns the Villager prefab from
 * Resources half a unit higher and destroys this object.
 */
using UnityEngine;

public class StunnedVillager : MonoBehaviour {

    public Transform villager;
    float timeout;
    public float stunDelay = 3;
    
	void Start () {
        villager = Resources.Load("Villager", typeof(Transform)) as Transform;
	}

    void Update()
    {
        timeout += Time.deltaTime;

        if (timeout >= stunDelay)
        {
            Instantiate(villager, transform.position + Vector3.up * 0.5f, Quaternion.identity);
            Destroy(gameObject);
        }
    }
}
