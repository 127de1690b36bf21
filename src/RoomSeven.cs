/*
 * Stages a scripted hospital-room haunting. Each time the camera ray strikes an object tagged
 * "woman", the ghost fades out, and the flags ghostOneSeen and ghostTwoSeen decide whether it
 * reappears elsewhere or the lights go out. Lighting the match then drives a walk to the lift
 * while the ghost closes in. Coroutines chain into one another, and all of them rely on the
 * objects Start looks up by name.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof (AudioSource))]

public class RoomSeven : MonoBehaviour {
	Vector3 pos;
	RaycastHit hit;
	float rayDistance = 30.0f;
	
	GameObject player, playerCam, ghost, cart, cartAudio, doorAudio;
	
	PatientControl patientControl;
		
	public GameObject fpsMatch;
	
	//Declare & assign audio objects
	public AudioClip sfxWhisper, sfxDoorSlam, sfxLiftDoorSlam, sfxBuild, sfxCrying;
	
	
	public GameObject patient;
	
	/// <summary>
	/// Once both sighting flags are true, further sightings change nothing.
	/// </summary>
	bool objectSpotted, ghostOneSeen, ghostTwoSeen, matchActive, lightsOut;

    public virtual void Start ()
	{
	
		player = GameObject.Find("Player");
		playerCam = GameObject.Find("Main Camera");
		ghost = GameObject.Find("GhostVictim");
		cart = GameObject.Find("Cart");
		cartAudio = GameObject.Find("CartAudio");
		doorAudio = GameObject.Find("Hospital Door SFX");
		
		//Play sobbing
		doorAudio.GetComponent<AudioSource>().clip = sfxCrying; doorAudio.GetComponent<AudioSource>().loop = true; doorAudio.GetComponent<AudioSource>().Play();
		
		
		// Alpha 0 hides the ghost until a tween or StartGhostTwo raises it. The whisper clip is
		// assigned but held silent for FadeAudio to start.
		Color aC = ghost.GetComponent<Renderer>().material.color; aC.a = 0; ghost.GetComponent<Renderer>().material.color = aC;	
		ghost.GetComponent<AudioSource>().clip = sfxWhisper; ghost.GetComponent<AudioSource>().Stop();
		
		
		patientControl = (PatientControl)patient.GetComponent("PatientControl");
		
	}
	
	public virtual IEnumerator StartGhost ()
	{
		yield return new WaitForSeconds (5);
		
		ghost.transform.position = new Vector3(-3f, 0.69f, 16.91f);
		
		// A yaw of 500 degrees is the same turn as 140 (500 - 360).
		Vector3 angles = new Vector3(90, 500, 0);
		Quaternion rotate = ghost.transform.rotation;
		rotate.eulerAngles = angles;
		ghost.transform.rotation = rotate;
		
		LeanTween.moveX(cart, -6, 10);
		cartAudio.GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds (5);
		
		// The move tween targets the point the ghost was already placed at. The visible change is
		// the alpha rising to 0.6 while the whisper fades in.
		StartCoroutine(FadeAudio(ghost, Slide.In, 4));
		LeanTween.alpha(ghost, 0.6f, 3);
		LeanTween.move(ghost, new Vector3(-3f, 0.69f, 16.91f), 3).setEase(LeanTweenType.easeOutSine);
		
		yield return new WaitForSeconds (3);
		StartCoroutine(LookOutFor("woman"));
		
		yield return new WaitForSeconds (2);
		cartAudio.GetComponent<AudioSource>().Stop();
	
	}
	
	public virtual IEnumerator FadeOutGhostOne (float fadeTime)
	{
		LeanTween.alpha(ghost, 0, fadeTime).setEase(LeanTweenType.easeInSine);
		StartCoroutine(FadeAudio(ghost, Slide.Out, fadeTime));
		
		yield return new WaitForSeconds (fadeTime);
		StartCoroutine(StartGhostTwo());
	}
	
	public virtual IEnumerator StartGhostTwo ()
	{
		// Alpha jumps straight to 1, so the second ghost shows at full opacity at once. Only its
		// whisper fades in, over 2 seconds.
		Color aC = ghost.GetComponent<Renderer>().material.color; aC.a = 1; ghost.GetComponent<Renderer>().material.color = aC;	
		
		ghost.transform.position = new Vector3(4f, 0.82f, 11.58f);
		Vector3 angles = new Vector3(90, 287, 0);
		Quaternion rotate = ghost.transform.rotation;
		rotate.eulerAngles = angles;
		ghost.transform.rotation = rotate;
		
		StartCoroutine(FadeAudio(ghost, Slide.In, 2));
		yield return new WaitForSeconds (3);
		StartCoroutine(LookOutFor("woman"));
		
	}
	
	public virtual IEnumerator FadeOutGhostTwo (float fadeTime)
	{
		LeanTween.alpha(ghost, 0, fadeTime).setEase(LeanTweenType.easeInSine);
		StartCoroutine(FadeAudio(ghost, Slide.Out, fadeTime));
		yield return new WaitForSeconds (fadeTime);
		LightsOut();
	}
	
	/// <summary>
	/// Turns the lights off through LightController on this object. It moves the ghost to the room
	/// centre with its whisper rising, then starts polling for the match.
	/// </summary>
	public virtual void LightsOut ()
	{
		LightController lightController = (LightController)GetComponent("LightController");
		lightController.LightOff();
		
		StartCoroutine(FadeAudio(ghost, Slide.In, 5));
		ghost.transform.position = new Vector3(0, 0.82f, 15);
		
		StartCoroutine(CheckForMatch());
	}
	
	public virtual IEnumerator CheckForMatch ()
	{
		while (!matchActive)
		{
			if (fpsMatch.activeSelf)
			{
				StartCoroutine(MatchStarted());
				break;
			}
			
			yield return null;
			
		}
	
	}
	
	public virtual IEnumerator MatchStarted ()
	{
	
		playerCam.SendMessage("CloseRoom", 1);
        playerCam.SendMessage("MatchesInInventory", false); //set match status to "spent" so the player doesn't open inventory again
		GetComponent<AudioSource>().clip = sfxBuild;
		GetComponent<AudioSource>().Play();
		
		yield return new WaitForSeconds (3);
		
		// The two loops below poll the player's z each frame. The first stage fires at z 7.2 or
		// below, and the second once the player nears the lift target at z -2.15.
		player.SendMessage("WalkToLift", new Vector3(0, 0.5f, -2.15f));
		
		while (player.transform.position.z > 7.2f) yield return null;
		
		StartCoroutine(LightMalfunction());
		//Slam hospital ward door
		doorAudio.GetComponent<AudioSource>().clip = sfxDoorSlam; doorAudio.GetComponent<AudioSource>().loop = false; doorAudio.GetComponent<AudioSource>().Play();
	
		ghost.transform.position = new Vector3(0, 0.72f, 5.5f);
		Vector3 angles = new Vector3(90, 180, 0);
		Quaternion rotate = ghost.transform.rotation;
		rotate.eulerAngles = angles;
		ghost.transform.rotation = rotate;
		
		while (player.transform.position.z > -2.14f) yield return null;
		
		// The alpha tween reaches 0.5 at 8 seconds, but the wait below exits at 0.49. The lift
		// doors therefore slam while the ghost is still drifting forward.
		LeanTween.move(ghost, new Vector3(0, 0.72f,6.3f), 10).setEase(LeanTweenType.easeInSine);
		LeanTween.alpha(ghost, 0.5f, 8).setEase(LeanTweenType.easeInSine);
		
		while (ghost.GetComponent<Renderer>().material.color.a < 0.49f)yield return null;
		
		GetComponent<AudioSource>().Stop(); ghost.GetComponent<AudioSource>().Stop();
		
		//Trigger lift closing sound
		playerCam.SendMessage("SlamDoors");
		GetComponent<AudioSource>().PlayOneShot(sfxLiftDoorSlam, 1);
	
	}
	
	public virtual IEnumerator LightMalfunction ()
	{
		GameObject corridorLight = GameObject.Find("Light Hospital Corridor");
	
		corridorLight.SendMessage("On", true);
		yield return new WaitForSeconds (1.5f);
		corridorLight.SendMessage("On", false);
		corridorLight.GetComponent<Light>().intensity = 2;
		
	}
	
	public virtual IEnumerator LookOutFor (string anObject)
	{
		// The loop exits only through the break on a hit, casting one ray per frame until then.
		while (!objectSpotted)
		{
			pos = playerCam.transform.position;
			Vector3 fwd = playerCam.transform.TransformDirection(Vector3.forward) * rayDistance;
			Debug.DrawRay(playerCam.transform.position, fwd, Color.red);
			// Only the nearest collider counts, so anything in front of the tagged object blocks
			// the sighting.
			if (Physics.Raycast(pos, fwd, out hit))
	    {
				if (hit.transform.tag == anObject) 
				{
					SeenObject(anObject);
					break;
				}
			}				
		
		yield return null;
		
		}	
		
	}
	
	public virtual void SeenObject (string anObject)
	{
		// Cleared on each sighting so the next LookOutFor loop runs.
		objectSpotted = false;
		if (anObject == "woman")
		{
			if (!ghostOneSeen)
			{
				StartCoroutine(FadeOutGhostOne(2));
				ghostOneSeen = true;
			}
			else if (ghostOneSeen && !ghostTwoSeen)
			{
				StartCoroutine(FadeOutGhostTwo(2));
				ghostTwoSeen = true;
			
			}
		}
		
	}
	
	
	/// <summary>
	/// Swaps the ghost for the patient and waits briefly before calling Hospital. It then sets the
	/// door audio back to looping crying and flickers the corridor light 3 seconds later.
	/// </summary>
	public virtual IEnumerator Visited()
	{
		ghost.SetActive(false);
		patient.SetActive(true);
		yield return new WaitForSeconds (0.1f);
		
		patientControl.Hospital();
		
		doorAudio.GetComponent<AudioSource>().clip = sfxCrying;
		doorAudio.GetComponent<AudioSource>().loop = true;
		doorAudio.GetComponent<AudioSource>().Play(); 
		
		yield return new WaitForSeconds (3);
		
		StartCoroutine(LightMalfunction());
		
	}
	
	public virtual IEnumerator FadeAudio (GameObject obj, Slide fadeType, float timer)//in dbl, and out dbl
	{
	float start = (fadeType != Slide.In) ? 1 : 0;
	float end = (fadeType != Slide.In) ? 0 : 1;
	float i = 0.0f;
	// i gains deltaTime / timer per frame, so it passes 1 after about timer seconds. With timer 4
	// at 60 fps, that is about 0.0042 per frame, roughly 240 frames.
	float step = 1.0f/timer;
	
	//for fade ins need this or don't play until volume is up
	if (fadeType == Slide.In) obj.GetComponent<AudioSource>().Play();
	
	// The last pass can push i just past 1, but Mathf.Lerp clamps, so volume ends exactly at end.
	while (i <= 1.0f) {
		i += step * Time.deltaTime;
		obj.GetComponent<AudioSource>().volume = Mathf.Lerp(start, end, i);
		yield return null;
		}
	
	}

}
