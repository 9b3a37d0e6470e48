/*
 * On the first trigger entry by any collider, changes hov's first oscillator, and only once.
 */
using UnityEngine;

public class TripWire : MonoBehaviour
{
	public Hover hov; //connect to top of spike
	private bool isSpikeing = false;

	void Start()
	{
	}

	void Update()
	{
		
	}

	void OnTriggerEnter()
	{
		if (!isSpikeing)
		{
			hov.oscis[0].maxVal = 1.7f;
			hov.oscis[0].curTime = 1;
			isSpikeing = true;
		}
	}
}
