/*
 * Drives a scripted floor-five sequence. The figure walks along z from 26 to 16, jumps to z 9 and
 * walks to 0.75, then turns while sliding to a fixed spot. After that, the suite animator gets
 * Searching, the corridor animator gets wasteOpen, and the lights step from light02 to light03.
 * Walk, Walk02 and Turn each start the next when done and share the counter field. Start does not
 * begin the walk; it only caches scene objects by name, sets onFloor5 and loops the walking sound.
 * Floor5Over and ReturnToFloor reset the animator flags and lights afterwards.
 */
using UnityEngine;
using System.Collections;

public class ManAnimation : MonoBehaviour {
	
	public AudioClip sfxWalking;
	public AudioClip sfxSearching;
	public AudioClip sfxReveal;
	
	GameObject playerCam;
	Animator animator;
	Animator corridorAnimator;
	GameObject suite;
	GameObject corridor;
	
	float counter;
	float walkTime = 20;
	
	Vector3 originalPos;
	
	public GameObject light01;
	public GameObject light02;
	public GameObject light03;
	
	// Use this for initialization
	void Start () {
		suite = GameObject.Find("suite");
		corridor = GameObject.Find ("25_Corridor");
		playerCam = GameObject.Find("Main Camera");
		animator = (Animator)suite.GetComponent("Animator");
		corridorAnimator = (Animator)corridor.GetComponent("Animator");
		corridorAnimator.SetBool("onFloor5", true);
		originalPos = transform.position;
		light02.SetActive(false);
		light03.SetActive(false);
		GetComponent<AudioSource>().clip = sfxWalking;
			
			GetComponent<AudioSource>().Play();
			GetComponent<AudioSource>().loop = true;
		
		
		
	}
	
	IEnumerator Walk ()
	{
		counter = 0;
		transform.position = originalPos;
		
		while(counter < walkTime)
		{
			counter += Time.deltaTime;
			// x and y are forced to 0, so only originalPos's z matters before the first frame. At
			// counter 10 of 20, z is 21.
			transform.position = new Vector3(0,0, Mathf.Lerp(26,16, counter/walkTime));
			yield return null;
		}
		
		StartCoroutine(Walk02());
	}
	
	IEnumerator Walk02 ()
	{			
		AudioSource.PlayClipAtPoint(sfxReveal, new Vector3(0,1, -0.5f));
		light01.SetActive(false);
		light02.SetActive(true);
		
		counter = 0;
		int newZ = 9;
		var newVec = transform.position;
		newVec.z = newZ;
		transform.position = newVec;
		while(counter < walkTime)
		{
			counter += Time.deltaTime;
			// Same 20-second walk time over a shorter span, from 9 to 0.75.
			transform.position = new Vector3(0,0, Mathf.Lerp(9,0.75f, counter/walkTime));
			yield return null;
		}
		
		StartCoroutine(Turn (transform.position));
	}
	
	IEnumerator Turn(Vector3 startPos)
	{
		float turnTime = 4;
		counter = 0;
		while(counter < turnTime)
		{
			counter += Time.deltaTime;
			// Position and yaw share t = counter/4, so the slide to (-1.15, 0, 0.61) and the half
			// turn end together after four seconds.
			transform.position = new Vector3(Mathf.Lerp(startPos.x, -1.15f, counter/turnTime), 0,Mathf.Lerp(startPos.z, 0.61f, counter/turnTime));
			transform.eulerAngles = new Vector3(0, Mathf.LerpAngle(0, -180, counter/turnTime),0);	
			
			yield return null;
		}
		
		animator.SetBool("Searching", true);
		corridorAnimator.SetBool("wasteOpen",true);
		
		GetComponent<AudioSource>().clip = sfxSearching;
			GetComponent<AudioSource>().Play();
		
		light02.SetActive(false);
		light03.SetActive(true);
		
		// Reports the visit to the Main Camera object through SendMessage with true as the
		// argument.
		playerCam.SendMessage("Room5Visited", true);
	}
	
	void Floor5Over()
	{
		corridorAnimator.SetBool("onFloor5", false);
		corridorAnimator.SetBool("wasteOpen",false);
		
		light03.SetActive(false);
		GetComponent<AudioSource>().Stop();
	}
	
	void ReturnToFloor()
	{
		// Puts the figure back at its start position and reopens the corridor state without
		// replaying the walk.
		transform.position = originalPos;
		corridorAnimator.SetBool("wasteOpen", true);
		corridorAnimator.SetBool("onFloor5", true);
		
		light01.SetActive(false);
		light02.SetActive(false);
		light03.SetActive(false);
		
		suite.SetActive(false);
	}
}
