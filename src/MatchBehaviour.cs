/*
 * Lights a match each time the object is enabled. The light intensity and flame size start at zero
 * and rise by 2.5 and 0.05 per second until intensity reaches 2.5, which takes about one second.
 * They hold for matchLife seconds, then fall at the same rates. Two seconds after the light
 * reaches zero, the Main Camera object is sent MatchFalse. The three match objects are looked up
 * by name on every enable.
 */
using UnityEngine;
using System.Collections;

public class MatchBehaviour : MonoBehaviour {
	
	GameObject liftControl;
	
	GameObject matchFlame;
	GameObject matchLight;
	GameObject matchStick;
	
	public AudioClip sfxStrike;
	public AudioClip sfxBurnOut;
	
	void OnEnable () {
		
		liftControl = GameObject.Find("Main Camera");
		
		matchFlame  = GameObject.Find("MatchFlame");
		matchLight 	= GameObject.Find("MatchLight");
		matchStick 	= GameObject.Find("FPS_Match");
		
		matchLight.GetComponent<Light>().intensity = 0;
		matchFlame.GetComponent<ParticleSystem>().startSize = 0;
		
		StartCoroutine(Light(10));
	}
	
	IEnumerator Light(float matchLife)
	{
		GetComponent<AudioSource>().PlayOneShot(sfxStrike, 1);
		
		while(matchLight.GetComponent<Light>().intensity < 2.5f)
		{
			matchLight.GetComponent<Light>().intensity += 2.5f * Time.deltaTime;
			matchFlame.GetComponent<ParticleSystem>().startSize += 0.05f * Time.deltaTime;
			yield return null;
		}
		
		// With matchLife 10, the match stays lit about eleven seconds in all before BurnOut
		// starts.
		yield return new WaitForSeconds(matchLife);
		
		StartCoroutine(BurnOut());
	}
	
	IEnumerator BurnOut()
	{
		GetComponent<AudioSource>().PlayOneShot(sfxBurnOut, 1);
		
		while(matchLight.GetComponent<Light>().intensity > 0)
		{
			matchLight.GetComponent<Light>().intensity -= 2.5f * Time.deltaTime;
			matchFlame.GetComponent<ParticleSystem>().startSize -= 0.05f * Time.deltaTime;
			yield return null;
		}
		
		yield return new WaitForSeconds(2);
		
		liftControl.SendMessage("MatchFalse");
	}
}
