/*
 * Plays the Spike sound here each frame that hov.oscis[0].value lies between activationVal - 0.1
 * and activationVal.
 */
using UnityEngine;

public class SpikeAudio : MonoBehaviour {

	public string audio;
	public Hover hov;
	public float activationVal;


	// Update is called once per frame
	void Update () {
		if (activationVal >= hov.oscis [0].value && activationVal  <= hov.oscis[0].value + 0.1 ) {
			SoundMaster.Play ("Spike", transform.position);		
				}

			}
		}
