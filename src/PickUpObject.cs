/*
 * Hides a pickup icon at start and shows or hides it on IconOn and IconOff; Grab deactivates this
 * object.
 */
using UnityEngine;

public class PickUpObject : MonoBehaviour {
	
	public GameObject icon;

	// Use this for initialization
	void Start () {
		icon.SetActive(false);
	}
	
	void IconOn () {
		
		icon.SetActive(true);
	}
	
	void IconOff () {
		
		icon.SetActive(false);
	}
	
	void Grab() {
		gameObject.SetActive(false);
		
	}
}
