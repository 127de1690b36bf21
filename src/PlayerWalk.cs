/*
 * Moves the object with LeanTween along timed walks and plays footsteps for the walk's length. The
 * camera is found by name at Start so it can be told when walking may resume.
 */
using UnityEngine;
using System.Collections;

[RequireComponent (typeof(AudioSource))]
public class PlayerWalk : MonoBehaviour 
{
	public AudioClip			footsteps;
	GameObject playerCam;
	
	// Use this for initialization
	public void Start () 
	{
		playerCam = GameObject.Find ("Main Camera");
	}
	
	public IEnumerator WalkTo(Vector3 point)
	{
		// Steps to a fixed point over 0.75 s, then measures from there. For example, a target 4
		// units away takes 4 × 1.5 = 6 s.
		LeanTween.move (transform.gameObject, new Vector3 (0.0f, 0.5f, -2.15f), 0.75f).setEase(LeanTweenType.easeInOutSine);
		yield return new WaitForSeconds (0.75f);
		
		var time = Vector3.Distance (transform.position, point) * 1.5f;
		LeanTween.move( transform.gameObject, point, time).setEase(LeanTweenType.easeInOutSine);
		GetComponent<AudioSource>().clip = footsteps;
		GetComponent<AudioSource>().Play ();
		
		yield return new WaitForSeconds (time);
		GetComponent<AudioSource>().Stop ();
		// Only after the footsteps stop is the camera sent AllowWalk.
		playerCam.SendMessage ("AllowWalk", true);
	}
	
	public IEnumerator WalkToLift(Vector3 point)
	{
		var time = Vector3.Distance (transform.position, point) * 1.5f;
		LeanTween.move( transform.gameObject, point, time).setEase(LeanTweenType.easeInSine);
		GetComponent<AudioSource>().clip = footsteps;
		GetComponent<AudioSource>().Play ();
		
		yield return new WaitForSeconds (time);
		GetComponent<AudioSource>().Stop ();
		// Once the target is reached, the object drops to a fixed point at height zero over 0.75
		// s.
		LeanTween.move (transform.gameObject, new Vector3 (0.0f, 0.0f, -2.15f), 0.75f).setEase(LeanTweenType.easeInOutSine);
	}
}
