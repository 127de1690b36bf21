/*
 * Drives a gaze-based menu. After a timed intro, rays along the forward axis show an episode or
 * "coming soon" label the first time a tagged target is looked at. Looking at an untagged object
 * clears those flags and hides the labels, and a trigger press while on a door loads its scene.
 */
using UnityEngine;

public class PlayerMenuControl : MonoBehaviour 
{
	public InteractGui		interactGui;
	public GameObject		interactGuiObject;
	Vector3 pos;
	RaycastHit hit;
	float rayDistance = 30f;
	int timeCount;
	int startTime;
	public bool doorSeen;
	public bool doorSeen2;
	public bool comingSoonSeen;
	
	public void Start ()
	{
		interactGui = (InteractGui)interactGuiObject.GetComponent(typeof(InteractGui));
		startTime = (int)Time.time;
		interactGui.intro = true;
	}
	public void Update () 
	{
		// Whole seconds since Start, matched against the intro times below.
		timeCount = (int)Time.time - startTime;
		pos = transform.position;
		// Unscaled forward direction; the hit reach comes from rayDistance.
		Vector3 fwd = transform.TransformDirection (Vector3.forward);
		
		if (Input.GetKey("escape"))
			Application.Quit();
		
		// Intro text hides during second 5, and nothing here runs during second 6. From second 7
		// it is turned on again every frame and gaze checks begin.
		if (timeCount == 5)
			interactGui.intro = false;
		
		if (timeCount > 6)
		{
			interactGui.intro = true;
			if (Physics.Raycast (transform.position, fwd, out hit, rayDistance) && hit.transform.tag == "door01")
			{
				// The flag keeps the label request from repeating every frame while the gaze stays
				// on the door.
				if(!doorSeen)
				{
					interactGui.ep1 = true;
					doorSeen = true;
				}
					
				// The Cardboard trigger or Fire2 loads scene 1 for the first door and scene 2 for
				// the second.
				if (Cardboard.SDK.Triggered || Input.GetButtonDown ("Fire2"))
					Application.LoadLevel (1);	
			}
			if (Physics.Raycast (transform.position, fwd, out hit, rayDistance) && hit.transform.tag == "door02")
			{
				if(!doorSeen2)
				{
					interactGui.ep2 = true;
					doorSeen2 = true;
				}
					
				if (Cardboard.SDK.Triggered || Input.GetButtonDown ("Fire2"))
					Application.LoadLevel (2);	
			}

			if (Physics.Raycast (transform.position, fwd, out hit, rayDistance) && hit.transform.tag == "comingSoon")
			{
				if (!comingSoonSeen)
				{
					interactGui.comingSoon = true;
					comingSoonSeen = true;
				}
			}
			
			// Looking at an untagged object sets guiOff for each label that was shown and clears
			// its flag, so the next look at that target shows it again.
			if (Physics.Raycast (transform.position, fwd, out hit, rayDistance) && hit.transform.tag == "Untagged")
			{
				if (doorSeen)
				{
					interactGui.guiOff = true;
					doorSeen = false;
				}
				
				if (comingSoonSeen)
				{
					interactGui.guiOff = true;
					comingSoonSeen = false;
				}
				
				if(doorSeen2)
				{
					interactGui.guiOff = true;
					doorSeen2 = false;
				}
			}
		}
	}
}
