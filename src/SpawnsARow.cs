/*
 * Spawns num copies of obj in a row stepping by offset from this position, and previews that row
 * with editor gizmos.
 */
using UnityEngine;

public class SpawnsARow : MonoBehaviour {
	public Transform obj;
	public Vector3 offset;
	public int num = 10;

	void Start () {
		Vector3 nextPos = transform.position;

		for (int j = 0; j < num; j++) {
			Transform t = Instantiate(obj, nextPos, Quaternion.identity) as Transform;
			nextPos += offset;

			t.parent = transform;
		}

		// Removes only this component, so the spawned children remain.
		Destroy(this);
	}

	void OnDrawGizmos () {
		Gizmos.color = Color.red;

		Vector3 nextPos = transform.position;

		for (int i = 0; i < num; i++) {
			Gizmos.DrawCube(nextPos,Vector3.one);
			
			if (i>0)
				Gizmos.DrawLine(nextPos,nextPos-offset);
			nextPos += offset;
		}
	}
}
