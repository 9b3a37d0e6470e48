using System;
using UnityEngine;
using System.Collections.Generic;

public class RandomMesh : MonoBehaviour
{
	public List<Mesh> meshes;
	public static int seed = 124512354;

	void Start ()
	{
		int oldSeed = UnityEngine.Random.seed;
		// A fixed shared seed makes every instance pick the same mesh; the old seed is restored
		// afterwards.
		UnityEngine.Random.seed = seed;

		// Range with int arguments excludes the upper bound, so the index stays within the list.
		GetComponent<MeshFilter>().mesh = meshes[UnityEngine.Random.Range(0,meshes.Count)];

		UnityEngine.Random.seed = oldSeed;

		Destroy(this); //after finished destroy itself as it is not needed anymore
	}

	void Update ()
	{
	
	}
}
