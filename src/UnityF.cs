using UnityEngine;

public static class UnityF {
	/// <summary>
	/// Sends the message to the object and its children; none need receive it.
	/// </summary>
	public static void Broadcast(Transform t, string message) {
		t.gameObject.BroadcastMessage(message, null, SendMessageOptions.DontRequireReceiver);
	}
}
