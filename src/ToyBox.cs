using UnityEngine;

/// <summary>
/// The toy box in room 2; the lift's gaze sends CardboardHit once the trigger is seen after it.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class ToyBox : MonoBehaviour {
	
	void CardboardHit () {
		GetComponent<AudioSource>().Play();
	}
}
