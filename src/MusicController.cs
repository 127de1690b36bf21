/*
 * Picks a music clip per room name and cross-fades it against the LiftSFX sound. NewRoom only
 * records the clip. OpenRoom starts that clip from silence and fades it up to 0.9 while the lift
 * sound falls from 0.8 to 0.2 over two seconds. CloseRoom does the reverse.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(AudioSource))]
public class MusicController : MonoBehaviour { 
	
	public AudioClip music01;
	public AudioClip music02;
	public AudioClip music03;
	public AudioClip music04;
	public AudioClip music05;
	public AudioClip music06;
	public AudioClip music07;
	public AudioClip music08;
	
	GameObject liftSfx;
	
	AudioClip newRoom;		
	
	// Use this for initialization
	void Start () {
		liftSfx = GameObject.Find("LiftSFX");
	}
	
	public void NewRoom (string roomName)
	{		
		// A name that matches no branch leaves newRoom as it was, so the previous room's clip
		// plays again.
		if(roomName == "21_Room")
			newRoom = music01;
		else if(roomName == "22_Room")
			newRoom = music02;
		else if(roomName == "23_Corridor")
			newRoom = music03;
		else if(roomName == "24_Apartment")
			newRoom = music04;
		else if(roomName == "25_Corridor" || roomName == "28_RoomDirt")
			newRoom = music05;
		else if(roomName == "26_CCTV" || roomName == "room0")
			newRoom = music06;
		else if(roomName == "27_HospitalRoom" || roomName == "25_Return")
			newRoom = music07;
		
		else if(roomName == "HappyEnd")
			newRoom = music08;
	}
	
	public void CloseRoom (float fadeTime)
	{
		StartCoroutine(FadeAudio(fadeTime, Fade.Out));
		StartCoroutine(FadeSfx(Fade.In, 0.2f, 0.8f, 2));
			
	}
	
	public void OpenRoom (float fadeTime)
	{

		StartCoroutine(FadeAudio(fadeTime, Fade.In));
		StartCoroutine(FadeSfx(Fade.Out, 0.2f, 0.8f, 2));
	}
	
	public void CutMusic ()
	{
		GetComponent<AudioSource>().Stop();	
	}
			
	IEnumerator FadeAudio(float timer, Fade fadeType)
	{
		float start = fadeType == Fade.In ? 0.0f : 0.9f;
		float end = fadeType == Fade.In ? 0.9f : 0.0f;
		float i = 0.0f;
		// i reaches 1 after timer seconds. With timer 4 on a fade-in, the volume at 2 seconds is
		// 0.45. Lerp clamps, so the final pass sets the end value exactly.
		float step = 1.0f/timer;
		
		if(fadeType == Fade.In)
		{
			// The clip is swapped only on fade-in, so a fade-out keeps lowering whatever is
			// playing.
			GetComponent<AudioSource>().clip = newRoom;
			GetComponent<AudioSource>().Play();
		}
		
		while(i <= 1.0f)
		{
			i += step * Time.deltaTime;
			GetComponent<AudioSource>().volume = Mathf.Lerp(start, end, i);
			yield return null;
		}	
	}
	
	public IEnumerator FadeSfx (Fade fadeType, float low, float high, float timer)
	{
		float start = fadeType == Fade.In ? low : high;
		float end = fadeType == Fade.In ? high : low;
		float i = 0;
		float step = 1.0f/timer;
		
		while(i <= 1.0f)
		{
			i += step * Time.deltaTime;
			liftSfx.GetComponent<AudioSource>().volume = Mathf.Lerp(start, end, i);
			yield return null;
		}
			
	}
}
