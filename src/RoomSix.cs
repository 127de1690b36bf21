using UnityEngine;
using System.Collections;

/// <summary>
/// Drives one room's scare in order: both screens seen, banging, clatter with block swap, whisper
/// build-up, then reveal.
/// </summary>
[System.Serializable]
[RequireComponent(typeof(AudioSource))]
public class RoomSix : MonoBehaviour {

	//Declare variables
	private bool seenOnTV;
	private bool seenOnCCTV;
	/// <summary>
	/// Latches so the banging starts once per load; StartTV clears the seen flags but never this
	/// one.
	/// </summary>
	private bool startedBanging = false;
	//GameObjects
	public GameObject neverSleep;
	public GameObject toyBlockStart;
	public GameObject toyBlockFinish;
	private GameObject bangingBox;
	private GameObject liftScript;
	private GameObject cctvScreen;
	private GameObject monitor01;
	//Audio
	public AudioClip sfxBanging;
	public AudioClip sfxClatter;
	public AudioClip sfxBuild;
	public AudioClip sfxWhisper;
	public AudioClip sfxReveal;
	//Materials
	public Texture noGhostTv;
	public Texture ghostTv;
	public Texture returnTv;
	public Texture matchesAd;

	//Called on load
	public virtual void  Start ()
	{
		//Set gameobjects
		bangingBox = GameObject.Find("BangingBox");
		cctvScreen = GameObject.Find("CCTVScreenImage");
		// Found by tag, while the other two objects are found by name, so a scene needs both the
		// names and the tag.
		monitor01 = GameObject.FindGameObjectWithTag("monitor01");
		//Hide banging box
		bangingBox.SetActive(false);
	}
	//Called on tv start
	public virtual void  StartTV ()
	{
		//Set booleans 
		seenOnTV = false; 
		// Both screens must be seen again after each StartTV call before banging can begin.
		seenOnCCTV = false; 
	}
	//Check as seen on
	public virtual void  AsSeenOn (string seenOn )
	{
		//Set true
		if(seenOn == "TV")
			seenOnTV = true;
		//Set true
		if(seenOn == "CCTV")
			seenOnCCTV = true;
		//Check state
		if(seenOnTV && (seenOnCCTV && startedBanging == false))
		{
			//Call banging
			StartBanging();
			//Set started
			startedBanging = true; 
		}
	}
	//Start banging
	public virtual void  StartBanging ()
	{
		//Set active
		bangingBox.SetActive(true);
		//Set clip
		bangingBox.GetComponent<AudioSource>().clip = sfxBanging;
		//Play clip
		bangingBox.GetComponent<AudioSource>().Play();
	}
	//Banging fades and calls clatter
	public virtual IEnumerator  StopBanging ()
	{
		//Fader
		float i = 0.0f;
		// One volume unit per second, so the fade takes about one second.
		float step = 1.0f;
		//Loop to fade
		while (i <= 1.0f)
		{
			// Frame-rate independent; the loop ends once i passes 1, so the last volume set is at
			// or just under zero.
			i += step * Time.deltaTime;
			//Lerp from 1.2 down to 0
			bangingBox.GetComponent<AudioSource>().volume = Mathf.Lerp(1.2f, 0, i);
			// Waits one frame between volume steps.
			yield return null;
		}
		//Stop banging
		bangingBox.GetComponent<AudioSource>().Stop();
		//Hide banging box
		bangingBox.SetActive(false);
		//Call next event
		StartClatter();
	}
	//Start clatter
	public virtual void  StartClatter ()
	{
		//Play clatter
		AudioSource.PlayClipAtPoint(sfxClatter, new Vector3(-0.5f, 0, 0));
		//Change TV
		cctvScreen.GetComponent<Renderer>().material.mainTexture = ghostTv;
		//Switch blocks
		toyBlockStart.SetActive(false);
		// Start and finish blocks are swapped in one call so both are never shown together.
		toyBlockFinish.SetActive(true);
	}
	//Called when ghost TV seen
	public virtual IEnumerator  SeenOnGhostTv ()
	{
		//Set active
		neverSleep.SetActive(true);
		//Set clip
		neverSleep.GetComponent<AudioSource>().clip = sfxWhisper;
		//Play clip
		neverSleep.GetComponent<AudioSource>().Play();
		//Loop
		neverSleep.GetComponent<AudioSource>().loop = true;
		//Set music clip
		GetComponent<AudioSource>().clip = sfxBuild;
		//Don't loop
		GetComponent<AudioSource>().loop = false;
		//Play music
		GetComponent<AudioSource>().Play();
		//Fader
		float i = 0.0f;
		// A step of one third per second makes the whisper fade in over about three seconds.
		float step = 1.0f / 3.0f;
		//Loop to fade
		while (i <= 1.0f)
		{
			i += step * Time.deltaTime;
			//Lerp from 0 up to 1
			neverSleep.GetComponent<AudioSource>().volume = Mathf.Lerp(0, 1, i);
			// The whisper keeps looping at full volume after the fade; NeverSleepSeen is what
			// stops it.
			yield return null;
		}
	}
	//Called when the neversleep box is found
	public virtual IEnumerator  NeverSleepSeen ()
	{
		//Switch blocks
		toyBlockFinish.SetActive(false);
		//Fader
		float i = 0.0f;
		// A step of 2 per second fades both sources out in about half a second.
		float step = 1.0f / 0.5f;
		//Loop to fade
		while (i <= 1.0f)
		{
			i += step * Time.deltaTime;
			//Lerp from 1 down to 0
			neverSleep.GetComponent<AudioSource>().volume = Mathf.Lerp(1, 0, i);
			// Fades the music as well; its volume is set back to 1 for the reveal.
			GetComponent<AudioSource>().volume = Mathf.Lerp(1, 0, i);
			yield return null;
		}
		//Stop music
		neverSleep.GetComponent<AudioSource>().Stop();
		//Stop music
		GetComponent<AudioSource>().Stop();
		GetComponent<AudioSource>().volume = 1;
		//Change TV
		cctvScreen.GetComponent<Renderer>().material.mainTexture = noGhostTv;
		//Wait for down
		yield return new WaitForSeconds(0.2f);
		//Play clip
		GetComponent<AudioSource>().PlayOneShot(sfxReveal, 1);
	}
	//Change looks
	public virtual void  Visited ()
	{
		//Set foyer camera
		cctvScreen.GetComponent<Renderer>().material.mainTexture = returnTv;
		//Set matches
		monitor01.GetComponent<Renderer>().material.mainTexture = matchesAd;
	}
	/// <summary>
	/// Empty; kept so the class shape matches the other scripts.
	/// </summary>
	public virtual void  Main ()
	{
	}
}
