/*
 * Runs a timed, gaze-driven horror sequence. Each frame, Update turns the time since Start into
 * whole seconds and uses them to step the title cards and room lights on a fixed schedule. It then
 * casts rays along the object's forward axis and matches the hit's tag against the current story
 * stage. Bool flags hold progress, so later scares (door slam, ashtray and eye, chair, hands,
 * dolls, music box, woman) depend on earlier ones. Coroutines carry the timed parts, and GhostEnd
 * finally clears the scene and sets torchControl.gameOver.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]
public class PlayerCollision : MonoBehaviour 
{
	public MusicBox			musicBox;
	public TorchControl 	torchControl;
	public GameGui			gameGui;
	public Gui				torchGui;
	Vector3 pos;
	RaycastHit hit;
	/// <summary>
	/// Reach of every gaze ray; tagged objects farther than 30 units are never hit.
	/// </summary>
	float rayDistance = 30f;
	/// <summary>
	/// Starts true; DoorSlam clears it, which stops further slams and lets the creak and ashtray
	/// stages begin.
	/// </summary>
	bool doorOpen = true;
	bool ashtrayDone;
	bool eyeRollDone;
	bool chairDone;
	bool chairFoundAudio;
	/// <summary>
	/// Set while the chair has been swapped for its tipped version and not yet found again with the
	/// torch.
	/// </summary>
	bool chairNotFound;
	bool liarDone;
	bool handsDone;
	/// <summary>
	/// Whole seconds since Start, recomputed every frame and compared against the fixed story times
	/// below.
	/// </summary>
	int timeCount;
	int startTime;
	bool doll1Done;
	bool doll2Done;
	bool musicBoxDone;
	bool hitWoman;
	bool theEnd;
	public bool musicBoxActive;
	public bool musicBoxPlaying;
	public bool torchEnabled;
	public AudioClip 		doorSlamSfx;
	public AudioClip		breathSfx;
	public AudioClip		cigSfx;
	public AudioClip		dadaNormalSfx;
	public AudioClip		badSound;
	public AudioClip		chairMove;
	public AudioClip		chairFound;
	public Animator			womanAnimator;
	public GameObject		torchObject;
	public GameObject		guiObject;
	public GameObject		torchGuiObject;
	public GameObject 		musicPlayer;
	public GameObject 		lightOff;
	public GameObject 		lightOn;
	public GameObject		door;
	public GameObject		doorCover;
	public GameObject		roomLight;
	public GameObject		outsideLight;
	public GameObject		footSteps;
	public GameObject		cig;
	public GameObject		smoke;
	public GameObject		ashtray;
	public GameObject		eye;
	public GameObject		musicBoxObject;
	public GameObject		cigLight;
	public GameObject		chair;
	public GameObject		chairTip;
	public GameObject		girlChair;
	public GameObject		liar;
	public GameObject		hands;
	public GameObject		doll1;
	public GameObject		doll2;
	public GameObject		woman;
	public GameObject 		room;
	public GameObject 		snow;
	public GameObject 		creak;
	public GameObject		womanCam;
	
	public void Awake()   
	{ 
		// Sizes LeanTween's tween storage before any tween is started in Start or later frames.
		LeanTween.init (800);
	}
	public void Start ()
	{
		// Resolves the component references from the assigned objects, so every object field used
		// here must be set in the scene.
		musicBox = (MusicBox)musicBoxObject.GetComponent(typeof(MusicBox));
		torchControl = (TorchControl)torchObject.GetComponent(typeof(TorchControl));
		gameGui = (GameGui)guiObject.GetComponent(typeof(GameGui));
		torchGui = (Gui)torchGuiObject.GetComponent(typeof(Gui));
		startTime = (int)Time.time;
		// The scene opens dark, and the lights are switched on only after 10 seconds in Update.
		lightOff.SetActive(true);
		roomLight.SetActive(false);
		lightOn.SetActive(false);
		torchControl.gameOver = false;
	}
	public void Update () 
	{
		// For example, Time.time 52.7 with startTime 0 gives 52, past the title phase and eligible
		// for the door slam.
		timeCount = (int)Time.time - startTime;
		pos = transform.position;
		Vector3 fwd = transform.TransformDirection (Vector3.forward)*10;
		
		if (Input.GetKey ("escape"))
			Application.LoadLevel(0);
		
		// Title schedule: card 1 after 0 s, lights after 10 s, card 2 after 15 s, card 3 after 30
		// s, card 4 after 45 s. At exactly 50 neither this block nor the next runs.
		if (timeCount < 50)
		{
			if (timeCount > 0)
				gameGui.title01 = true;
		
			if (timeCount > 10)
			{
				lightOff.SetActive(false);
				roomLight.SetActive(true);
				lightOn.SetActive(true);
			}
			
			if (timeCount > 15)
			{
				gameGui.title01 = false;
				gameGui.title02 = true;
			}
			
			if (timeCount > 30)
			{
				gameGui.title02 = false;
				gameGui.title03 = true;
				// Static switch on Gui, set once the third card shows.
				Gui.guiEnabled = true;
			}
			
			if (timeCount > 45)
			{
				gameGui.title03 = false;
				gameGui.title04 = true;
			}
		}
		if (timeCount > 50)
		{
			// Keeps the game GUI hidden after 50 seconds, except once the ending has re-enabled it
			// for the final title.
			if (!theEnd)
				gameGui.guiEnabled = false;
		}
			
		//door slam
		if (Physics.Raycast (transform.position, fwd, out hit, rayDistance) && hit.transform.tag == "door" && doorOpen && timeCount >= 50)
		{
			// DoorSlam clears doorOpen before its first yield, so this gaze condition fails from
			// the next frame on and the slam starts only once.
			StartCoroutine ("DoorSlam");
		}
		
		//creaking door
		if (timeCount > 80 && timeCount < 110)
		{
			// Between 81 and 109 seconds, the creak is audible at 0.4 only with the door shut and
			// the torch off; otherwise it is muted every frame.
			if (!doorOpen && !torchEnabled)
			{
				if (!creak.GetComponent<AudioSource>().isPlaying)
					creak.GetComponent<AudioSource>().Play();
				creak.GetComponent<AudioSource>().volume = 0.4f;
			}
			else
				creak.GetComponent<AudioSource>().volume = 0.0f;
		}
		//ashtray
		if (Physics.Raycast (transform.position, fwd, out hit, rayDistance) && hit.transform.tag == "ashtray" && !doorOpen && !ashtrayDone && torchEnabled)
		{
			// Ashtray sets ashtrayDone at once, so a continued gaze does not start it again.
			StartCoroutine ("Ashtray");
		}
		
		//eye
		if (ashtrayDone && !eyeRollDone && timeCount >= 130)
		{
			// Runs once the ashtray is done and 130 seconds have passed, without any gaze; the
			// creak is cut first.
			creak.GetComponent<AudioSource>().Stop();
			StartCoroutine ("EyeRoll");
		}
		
		//chair
		if (Physics.Raycast (transform.position, fwd, out hit, rayDistance) && hit.transform.tag == "chair" && !chairDone && torchEnabled && timeCount >= 140)
		{
			// Looking at the chair after 140 seconds with the torch on stops the music and reveals
			// the girl on the chair and the liar object.
			musicPlayer.GetComponent<AudioSource>().Stop();
			girlChair.SetActive (true);
			liar.SetActive (true);
			chairDone = true;
		}
		
		if (Physics.Raycast (transform.position, fwd, out hit, rayDistance) && hit.transform.tag == "girlChair")
		{
			// Kills the torch on every frame this object is looked at; the move sound plays only
			// the first time.
			torchControl.torchDead = true;
			if (!chairFoundAudio)
			{
				AudioSource.PlayClipAtPoint (chairMove, new Vector3 (0.0f, 1.25f, 1.88f), 1.0f);
				chairFoundAudio = true;
			}
			
			// Once the chair stage is done and the torch is off, the chair is swapped for its
			// tipped version and the liar audio starts if it is silent.
			if (chairDone && !torchEnabled)
			{	
				girlChair.SetActive (false);
				chair.SetActive (false);
				chairTip.SetActive (true);
				chairNotFound = true;
				
				if (!liar.GetComponent<AudioSource>().isPlaying)
					liar.GetComponent<AudioSource>().Play();
			}
		}
		
		// Plays the found sound once for each time the chair went missing, because chairNotFound
		// is cleared here and set again only by the girlChair block above.
		if (Physics.Raycast (transform.position, fwd, out hit, rayDistance) && hit.transform.tag == "chairFound" && torchEnabled && chairNotFound)
		{
			AudioSource.PlayClipAtPoint (chairFound, new Vector3 (0.0f, 1.25f, 1.88f), 1.0f);
			chairNotFound = false;
		}
		
		if (Physics.Raycast (transform.position, fwd, out hit, rayDistance) && hit.transform.tag == "liar" && torchEnabled && !liarDone)
		{
			liar.GetComponent<AudioSource>().Stop ();
			liarDone = true;
		}
		
		//hands
		if (Physics.Raycast (transform.position, fwd, out hit, rayDistance) && hit.transform.tag == "door" && chairDone && !handsDone)
		{
			// The door again, after the chair stage, reveals the hands and the first doll.
			hands.SetActive (true);
			handsDone = true;
			doll1.SetActive (true);
		}
		//doll
		if (Physics.Raycast (transform.position, fwd, out hit, rayDistance) && hit.transform.tag == "doll" && torchEnabled && !doll1Done)
		{
			// First doll with the torch on starts its audio and the music and brings out the
			// second doll.
			doll1.GetComponent<AudioSource>().Play ();
			musicPlayer.GetComponent<AudioSource>().Play();
			doll2.SetActive (true);
			doll1Done = true;
		}
		
		if (Physics.Raycast (transform.position, fwd, out hit, rayDistance) && hit.transform.tag == "doll2" && torchEnabled && !doll2Done)
		{
			// Doll sets doll2Done, so this fires once.
			Doll();
		}
		
		//music box
		if (doll2Done && !theEnd)
			musicBoxObject.SetActive (true);
		
		// The music box is re-enabled every frame between the second doll and the ending; when
		// looked at with the torch on, its playing flag is mirrored into the MusicBox component
		// once.
		if (Physics.Raycast (transform.position, fwd, out hit, rayDistance) && hit.transform.tag == "musicBox" && !musicBoxDone && torchEnabled)
		{
			if (musicBoxActive && !musicBoxPlaying)
			{
				musicBox.musicBoxPlaying = true;
				musicBoxPlaying = true;
			}
			// GhostInPlace sets musicBoxDone before yielding, so the woman's delayed appearance is
			// scheduled once.
			StartCoroutine ("GhostInPlace");
		}
		
		//hit woman
		if (Physics.Raycast (transform.position, fwd, out hit, rayDistance) && hit.transform.tag == "woman" && torchEnabled && !hitWoman)
		{
			GhostMad();
			hitWoman = true;
		}
		
		if (Physics.Raycast (transform.position, fwd, out hit, rayDistance) && hit.transform.tag == "womanCam" && !theEnd && torchEnabled)
		{
			// GhostEnd sets theEnd before its first yield, which blocks a second start.
			StartCoroutine ("GhostEnd");
		}
	}
	
	public IEnumerator DoorSlam()
	{
		doorOpen = false;
		
		// The outside light slides over 0.75 s, and the door swings shut only after the 1.25 s
		// wait.
		LeanTween.move (outsideLight, new Vector3 (2.9f, 1.35f, 4.2f), 0.75f).setEase(LeanTweenType.easeOutSine);
		
		yield return new WaitForSeconds (1.25f);
		
		lightOn.SetActive (false);
		lightOff.SetActive (true);
		
		LeanTween.move (door, new Vector3 (2.9f, 0.0f, 3.8f), 0.25f).setEase(LeanTweenType.easeInSine);
		LeanTween.rotate (door, new Vector3 (0.0f, 90.0f, 0.0f), 0.25f).setEase(LeanTweenType.easeInSine);
		
		AudioSource.PlayClipAtPoint (doorSlamSfx, new Vector3 (3.16f, 0.8f, 4.0f), 0.9f);
		
		musicPlayer.GetComponent<AudioSource>().Play();
		outsideLight.GetComponent<Light>().enabled = false;
		roomLight.SetActive(false);
		footSteps.SetActive(true);
	}
	
	public IEnumerator Ashtray()
	{
		ashtrayDone = true;
		// The cigarette turns over 2 s; at 1.5 s its sound plays and the smoke and glow are cut.
		LeanTween.rotate (cig, new Vector3 (61.6f, 336.5f, 44.8f), 2.0f);
		yield return new WaitForSeconds (1.5f);
		AudioSource.PlayClipAtPoint (cigSfx, new Vector3 (-5.1f, 0.855f, 1.5f), 0.7f);
		smoke.GetComponent<ParticleSystem>().enableEmission = false;
		cigLight.SetActive(false);
	}
	
	public IEnumerator EyeRoll()
	{
		eye.GetComponent<AudioSource>().Play();
		LeanTween.move (eye, new Vector3 (2.0f, 0.0386f, 0.45f), 8.0f).setEase(LeanTweenType.easeOutSine);
		// Rolls the eye 2160 degrees (six full turns) over 8 s while it moves; its sound is
		// stopped after 5 s.
		LeanTween.rotateAround (eye, new Vector3 (0.0f, -0.2f, -1.0f), 2160, 8.0f).setEase(LeanTweenType.easeOutSine);
		
		eyeRollDone = true;
		
		yield return new WaitForSeconds (5);
		eye.GetComponent<AudioSource>().Stop();
	}
	
	public void Doll()
	{
			doll2Done = true;
			doll1.GetComponent<AudioSource>().Stop ();
			musicPlayer.GetComponent<AudioSource>().Stop();
			AudioSource.PlayClipAtPoint (dadaNormalSfx, new Vector3 (-0.12f, 1.4f, 2.38f), 0.8f);
			// Kills the torch as the second doll vanishes.
			torchControl.torchDead = true;
			doll2.SetActive (false);
	}
	
	public IEnumerator GhostInPlace()
	{
		musicBoxDone = true;
		musicPlayer.GetComponent<AudioSource>().Play();
		
		// The woman appears 10 seconds after the music box is looked at.
		yield return new WaitForSeconds (10);
		woman.SetActive (true);
	}
	
	public void GhostMad()
	{
		// Lifts the woman over 3 s and enables the womanCam target, whose gaze starts GhostEnd.
		LeanTween.move (woman, new Vector3 (1.97f, 3.4f, 0.002f), 3.0f);
		womanCam.SetActive (true);
		hitWoman = true;
	}
	
	public IEnumerator GhostEnd()
	{
		theEnd = true;
		// First second: torch strobe, sound and attack animation. Then the torch dies and the room
		// objects are hidden so only the snow remains.
		torchControl.torchStrobe = true;
		
		AudioSource.PlayClipAtPoint (badSound, new Vector3 (0.23f, 1.14f, 1.65f), 1.0f);
		
		womanAnimator.SetBool("Attack", true);
		
		yield return new WaitForSeconds (1);
		
		womanCam.SetActive (false);
		musicPlayer.GetComponent<AudioSource>().Stop();
		torchControl.torchDead = true;
		
		doll1.SetActive (false);
		eye.SetActive (false);
		woman.SetActive (false);
		lightOff.SetActive (false);
		outsideLight.SetActive (false);
		footSteps.SetActive (false);
		liar.SetActive (false);
		hands.SetActive (false);
		cig.SetActive (false);
		musicBoxObject.SetActive (false);
		room.SetActive (false);
		doorCover.SetActive (false);
		ashtray.SetActive (false);
		snow.SetActive (true);
		
		gameGui.guiEnabled = true;
		gameGui.title05 = true;
		
		yield return new WaitForSeconds (5);
		// Ends play 5 seconds after the final title shows.
		torchControl.gameOver = true;
	}
}
