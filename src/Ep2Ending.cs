/*
 * Plays the two lift endings as timed coroutines. Start finds the child, camera, player, lift
 * controller and lift audio by scene name, and GoodEnding or BadEnding is then started with the
 * GUI object to show at the end. The bad path runs BadEnding, then LiftFalling, then a gaze loop.
 * In that loop, LookOutFor raycasts from the camera each frame until it hits a "woman"-tagged
 * object, SeenObject picks the next of four ghost stages from the seen flags, and each of the
 * first three stages restarts LookOutFor. WomanFour ends the chain by showing the GUI with
 * HappyEnding false.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class Ep2Ending
  : MonoBehaviour
  {
    public GameObject screenCover;
    GameObject kid;
    Animator kidAnimator;
    GameObject playerCam;
    GameObject player;
    Lift_Control liftControl;
    GameObject sfxRoom;
    GameObject sfxLift;
    /// <summary>
    /// LookOutFor resets objectSpotted to false when it ends. The four ghost flags record which
    /// stages SeenObject has already started and are checked in order.
    /// </summary>
    bool objectSpotted;
    bool ghostOneSeen;
    bool ghostTwoSeen;
    bool ghostThreeSeen;
    bool ghostFourSeen;
    PatientControl patientControl;
    GameObject liftParticles;
    public GameObject gameGui;
    /// <summary>
    /// Shared by LookOutFor: each frame pos holds the camera position and hit holds the raycast
    /// result.
    /// </summary>
    Vector3 pos;
    RaycastHit hit;
    /// <summary>
    /// Scales only the debug ray drawn in LookOutFor.
    /// </summary>
    float rayDistance = 30.0f;
    public GameObject badEnding;
    public GameObject badLight;
    public GameObject shaft;
    public GameObject victimLift;
    public GameObject patient;
    public AudioClip sfxDada;
    public AudioClip sfxWhisper;
    public AudioClip sfxBuild;
    public AudioClip sfxLiftDoorSlow;
    public AudioClip sfxCableTension;
    public AudioClip sfxScrapeBang;
    public AudioClip sfxLiftFalling;
    public AudioClip sfxHum;
    public AudioClip sfxLightOn;
    public AudioClip sfxBadEnd;

    public void Start ()
    {
      // These name lookups need the objects in the scene at Start, and both endings use
      // kidAnimator and liftControl.
      kid = GameObject.Find("Child_Playing");
      kidAnimator = (Animator)kid.GetComponent("Animator");
      playerCam = GameObject.Find("Main Camera");
      player = GameObject.Find("Player");
      liftControl = (Lift_Control)playerCam.GetComponent("Lift_Control");
      sfxLift = GameObject.Find("LiftSFX");
    }

    /// <summary>
    /// Timeline: 6 s after the cover is hidden, the doors start closing over 8 s. 5 s later the
    /// audio stops and the child turns, and 2 s into the 6 s fade the GUI appears with HappyEnding
    /// true.
    /// </summary>
    public IEnumerator GoodEnding (GameObject gameGuiPass)
    {
      gameGui = gameGuiPass;
      liftControl.AllowControl(false);
      screenCover.SetActive(false);
      yield return new WaitForSeconds(6);
      liftControl.CloseDoors(8.0f);
      yield return new WaitForSeconds(5);
      // Looks up local room and lift sources instead of using the fields, so this path does not
      // depend on BadEnding having run.
      GameObject sfxRoom = GameObject.Find ("SFX_Room1");
      GameObject sfxLift = GameObject.Find ("LiftSFX");
      sfxRoom.GetComponent<AudioSource>().Stop ();
      sfxLift.GetComponent<AudioSource>().Stop ();
      kidAnimator.SetBool("GoodTurn", true);
      StartCoroutine(liftControl.FadeTo(1.0f, 6));
      yield return new WaitForSeconds(2);
      gameGui.SetActive(true);
      gameGui.SendMessage("HappyEnding", true);
      sfxRoom.GetComponent<AudioSource>().PlayOneShot(sfxDada, 1.0f);
    }

    /// <summary>
    /// Scripted waits before the fall add up to 8 + 6.5 + 10 + 8 + 3.5 + 1.5 = 37.5 s. It sets
    /// sfxRoom and patientControl, which RoomSFX, LiftFalling and the Woman stages use later, so it
    /// must run before them.
    /// </summary>
    public IEnumerator BadEnding (GameObject gameGuiPass)
    {
    patientControl = (PatientControl)patient.GetComponent("PatientControl");
    liftParticles = GameObject.FindGameObjectWithTag("dustLift");
    gameGui = gameGuiPass;
    sfxRoom = GameObject.Find ("SFX_Room8b");
    player.GetComponent<AudioSource>().clip = sfxBuild;
    player.GetComponent<AudioSource>().loop = false;
    player.GetComponent<AudioSource>().Play();
    sfxLift.GetComponent<AudioSource>().Stop ();
    yield return new WaitForSeconds (8);
    StartCoroutine(RoomSFX(6.0f));
    AudioSource.PlayClipAtPoint (sfxLiftDoorSlow, new Vector3(0, 1.2f, 0), 1.0f);
    yield return new WaitForSeconds (6.5f);
    sfxLift.GetComponent<AudioSource>().clip = sfxCableTension;
    sfxLift.GetComponent<AudioSource>().loop = false;
    sfxLift.GetComponent<AudioSource>().Play();
    yield return new WaitForSeconds (10);
    // Tilts this object 14 degrees on Z; after the child's turn it is rotated back to 0 while
    // rising to y = 8.5.
    LeanTween.rotateZ(gameObject, 14.0f, 0.8f).setEase(LeanTweenType.easeOutBounce);
    liftParticles.SetActive(false);
    yield return new WaitForSeconds (8);
    kidAnimator.SetBool("EvilTurn", true);
    yield return new WaitForSeconds (3.5f);
    sfxRoom.GetComponent<AudioSource>().Stop();
    sfxLift.GetComponent<AudioSource>().PlayOneShot(sfxScrapeBang, 1.0f);
    StartCoroutine(liftControl.LiftLightMalfunction(false));
    LeanTween.rotateZ(gameObject, 0, 0.4f).setEase(LeanTweenType.easeOutBounce);
    LeanTween.moveY(gameObject, 8.5f, 1.5f).setEase(LeanTweenType.easeInOutBounce);
    yield return new WaitForSeconds (1.5f);
    // Keeps x and y but moves this object to z = 10 once the 1.5 s rise has finished.
    transform.position = new Vector3(
      transform.position.x,
      transform.position.y,
      10
    );
    StartCoroutine(LiftFalling(0.2f, 30));
    }

    /// <summary>
    /// With BadEnding's arguments (0.2, 30) the loop runs 31 passes, because i goes from 1 to
    /// repeat + 1. Each pass sweeps the shaft from y = -2 to 8 in about 0.2 s, so the fall lasts a
    /// little over 6 s.
    /// </summary>
    public IEnumerator LiftFalling (float timer, int repeat)
    {
      sfxLift.GetComponent<AudioSource>().clip = sfxLiftFalling;
      sfxLift.GetComponent<AudioSource>().loop = true;
      sfxLift.GetComponent<AudioSource>().Play();
      badEnding.SetActive(true);
      victimLift.SetActive(false);
      // The victim's material alpha is set to 0.2 once, before the passes start.
      var colour = 0.2f; //Initial alpha value
      Color newColour = victimLift.GetComponent<Renderer>().material.color;
      newColour.a = colour;
      victimLift.GetComponent<Renderer>().material.color = newColour;
      bool showGhost = false;
      for (int i = 1; i<=repeat + 1; i++)
      {
        // Only passes 20 and 27 place the victim lift and allow it to show. If repeat is below 19,
        // neither pass happens and no ghost appears.
        if (i == 20)
        {
          victimLift.transform.position = new Vector3(1.222f, 1.02f, -0.707f);
          var euler = new Vector3 (90, 230, 0);
          var rotation = victimLift.transform.rotation;
          rotation.eulerAngles = euler;
          victimLift.transform.rotation = rotation;
          showGhost = true;
        }
        else if (i == 27)
        {
          victimLift.transform.position = new Vector3(0.63f, 0.96f, -0.2f);
          var euler = new Vector3 (90, 0, 0);
          var rotation = victimLift.transform.rotation;
          rotation.eulerAngles = euler;
          victimLift.transform.rotation = rotation;
          showGhost = true;
        }
        else
          showGhost = false;
        float e = 0;
        // e advances by deltaTime / timer, so it reaches 1 after timer seconds. A zero timer makes
        // step infinite and ends each pass after one frame.
        float step = 1.0f / timer;
        shaft.transform.position = new Vector3(
          shaft.transform.position.x,
          -2,
          shaft.transform.position.z
        );
        while (e <= 1.0f)
        {
          e += step * Time.deltaTime;
          shaft.transform.position = new Vector3(
            shaft.transform.position.x,
            Mathf.Lerp(-2, 8, e),
            shaft.transform.position.z
          );
          // The lit band is shaft y between 1 and 3, which is e from 0.3 to 0.5. With timer 0.2,
          // the brighter light and any ghost show for about 0.04 s per pass.
          if(shaft.transform.position.y <= 1 || shaft.transform.position.y >= 3)
          {
              badLight.GetComponent<Light>().intensity = 0.3f;
              victimLift.SetActive(false);
          }
          else
          {
            badLight.GetComponent<Light>().intensity = 0.75f;
            if (showGhost == true)
              victimLift.SetActive(true);
          }
          yield return null;
        }
        yield return null;
      }
      sfxLift.GetComponent<AudioSource>().Stop();
      // Brings back the lift particles that BadEnding hid and hides the object tagged "remove".
      GameObject removeDust = GameObject.FindGameObjectWithTag("remove");
      liftParticles.SetActive(true);
      removeDust.SetActive(false);
      badLight.GetComponent<Light>().intensity = 0;
      sfxLift.GetComponent<AudioSource>().PlayOneShot(sfxScrapeBang, 1.0f);
      patient.SetActive(true);
      yield return new WaitForSeconds (3);
      patientControl.Hanging();
      sfxLift.GetComponent<AudioSource>().clip = sfxHum;
      sfxLift.GetComponent<AudioSource>().PlayOneShot(sfxLightOn, 1.0f);
      sfxLift.GetComponent<AudioSource>().Play();
      badLight.GetComponent<Light>().intensity = 1;
      // Starts the gaze loop that drives the four ghost stages.
      StartCoroutine(LookOutFor("woman"));
    }

    /// <summary>
    /// First stage: 0.5 s after the sighting the light and hum cut out. The patient then cries in
    /// darkness for 3 s, the light returns at 0.7, and watching resumes.
    /// </summary>
    public IEnumerator WomanOne ()
    {
    yield return new WaitForSeconds (0.5f);
    sfxLift.GetComponent<AudioSource>().Stop();
    badLight.GetComponent<Light>().intensity = 0;
    patientControl.Crying();
    yield return new WaitForSeconds (3);
    sfxLift.GetComponent<AudioSource>().PlayOneShot(sfxLightOn, 1.0f);
    sfxLift.GetComponent<AudioSource>().Play();
    badLight.GetComponent<Light>().intensity = 0.7f;
    StartCoroutine(LookOutFor("woman"));
    }

    /// <summary>
    /// Same pattern as WomanOne, but with a 0.25 s lead-in, the Spider pose and full intensity.
    /// </summary>
    public IEnumerator WomanTwo ()
    {
    yield return new WaitForSeconds (0.25f);
    sfxLift.GetComponent<AudioSource>().Stop();
    badLight.GetComponent<Light>().intensity = 0;
    patientControl.Spider();
    yield return new WaitForSeconds (3);
    sfxLift.GetComponent<AudioSource>().PlayOneShot(sfxLightOn, 1.0f);
    sfxLift.GetComponent<AudioSource>().Play();
    badLight.GetComponent<Light>().intensity = 1;
    StartCoroutine(LookOutFor("woman"));
    }

    /// <summary>
    /// Cuts the light and hum without turning them back on, so this stage and the next sighting
    /// happen in the dark.
    /// </summary>
    public IEnumerator WomanThree ()
    {
    sfxLift.GetComponent<AudioSource>().Stop();
    badLight.GetComponent<Light>().intensity = 0;
    patientControl.Agro();
    yield return new WaitForSeconds (0.25f);
    StartCoroutine(LookOutFor("woman"));
    }

    public IEnumerator WomanFour ()
    {
    badLight.GetComponent<Light>().intensity = 1.4f;
    // 65 / 20 gives a range of 3.25.
    badLight.GetComponent<Light>().range = 65.0f/20.0f;
    badLight.transform.position  = new Vector3(
      0,
      1.2f,
      -2.253f
    );
    sfxLift.GetComponent<AudioSource>().PlayOneShot(sfxBadEnd, 1.0f);
    sfxLift.GetComponent<AudioSource>().Play();
    // The light shows for 0.5 s and is then deactivated. 5 s later the patient is hidden and the
    // GUI is shown with HappyEnding false. No new LookOutFor is started here, so the chain stops.
    badLight.SendMessage("On", true);
    yield return new WaitForSeconds (0.5f);
    badLight.SetActive(false);
    yield return new WaitForSeconds (5);
    patient.SetActive(false);
    gameGui.SetActive(true);
    gameGui.SendMessage("HappyEnding", false);
    }

    public IEnumerator LookOutFor (string anObject)
    {
      // objectSpotted is only ever assigned false, so the loop leaves only through the break on a
      // tag match and otherwise keeps casting every frame.
      while(!objectSpotted)
      {
        pos = playerCam.transform.position;
        var fwd = playerCam.transform.TransformDirection(Vector3.forward) * rayDistance;
        Debug.DrawRay(playerCam.transform.position, fwd, Color.red);

        // This Raycast overload treats fwd only as a direction and sets no distance limit. Only
        // the first collider hit is tested, so any closer object blocks the woman.
        if(Physics.Raycast(pos,fwd, out hit))
        {
          if(hit.transform.tag == anObject)
          {
            SeenObject(anObject);
            break;
          }
        }
        yield return null;
      }
      objectSpotted = false;
    }

    public void SeenObject (string anObject)
    {
      // The unbraced if covers the whole else-if chain. Each branch needs the previous stage's
      // flag, so stages fire strictly in order, one per sighting, and after the fourth a sighting
      // starts nothing.
      if(anObject == "woman")
        if(ghostOneSeen == false && ghostTwoSeen == false)
        {
          StartCoroutine(WomanOne());
          ghostOneSeen = true;
        }
        else if(ghostTwoSeen == false && ghostOneSeen == true)
        {
          StartCoroutine(WomanTwo());
          ghostTwoSeen = true;
        }
        else if(ghostThreeSeen == false && ghostTwoSeen == true)
        {
          StartCoroutine(WomanThree());
          ghostThreeSeen = true;
        }
        else if(ghostFourSeen == false && ghostThreeSeen == true)
        {
          StartCoroutine(WomanFour());
          ghostFourSeen = true;
        }
    }

    /// <summary>
    /// Fades sfxRoom from silent to full volume over timer seconds; with BadEnding's 6, t grows by
    /// 1/6 per second. sfxRoom must already have been set by BadEnding.
    /// </summary>
    public IEnumerator RoomSFX (float timer)
    {
      float t = 0;
      float step = 1.0f / timer;
      sfxRoom.GetComponent<AudioSource>().clip = sfxWhisper;
      sfxRoom.GetComponent<AudioSource>().Play();
      while(t <= 1.0f)
      {
        t += step * Time.deltaTime;
        sfxRoom.GetComponent<AudioSource>().volume = Mathf.Lerp(0, 1, t);
        yield return null;
      }
    }

    public void Main () {

    }
  }
