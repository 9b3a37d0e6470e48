using UnityEngine;

public class ShowsGoodBadPts : MonoBehaviour {

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnaGUI() {
		GUILayout.BeginHorizontal();
		// Builds one row such as "Good: 3/Bad: 1".
		GUILayout.Label("Good: " + ZScript.Get("GoodPoints") + "/Bad: " + ZScript.Get("BadPoints"));
		GUILayout.EndHorizontal();
	}
}
