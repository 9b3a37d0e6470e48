/*
 * Plays the "Idle" animation at a tenth of its normal speed when started.
 */
using UnityEngine;

public class IdlesOnStart : MonoBehaviour
{
	void Start ()
	{
		animation["Idle"].speed = 0.1f;
		animation.Play("Idle");
	}

	void Update ()
	{
	
	}
}
