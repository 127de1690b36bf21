/*
 * Fades a set of room lights between zero and the intensity each light had at startup. Start
 * records each light's editor intensity in fullBright and then switches it off, so LightOn and
 * LightOff rely on Start having run. Both start one LightChange coroutine per light.
 */
using UnityEngine;
using System.Collections;

public class LightController : MonoBehaviour
{
	public GameObject[] roomLights;
	private float[] fullBright;
	private float[] targetIntensity;
	private float fadeTime = 2;
	
	// Use this for initialization
	void Start ()
	{
		fullBright = new float[roomLights.Length];
		for(int i = 0; i < roomLights.Length; i++)
		{
			fullBright[i] = roomLights[i].GetComponent<Light>().intensity;
			roomLights[i].GetComponent<Light>().intensity = 0;
		}
	}
	
	void LightOn ()
	{
		for(int i = 0; i < roomLights.Length; i++)
			StartCoroutine(LightChange(roomLights[i].GetComponent<Light>(), 0, fullBright[i]));
	}
	
	public void LightOff ()
	{
		for(int i = 0; i < roomLights.Length; i++)
			StartCoroutine(LightChange(roomLights[i].GetComponent<Light>(), fullBright[i], 0));
	}
	
	IEnumerator LightChange(Light iLight, float start, float target)
	{
		float counter = 0;
		
		while(counter < fadeTime)
		{
			counter += Time.deltaTime;
			// Mathf.Lerp clamps t at 1, so the last frame lands exactly on target. With fadeTime
			// 2, at counter 1 a fade-in sits at half of fullBright.
			iLight.intensity = Mathf.Lerp(start, target, counter/fadeTime);
			yield return null;
		}
	}
	
}
