/*
 * Makes a light flicker smoothly by sampling Perlin noise each frame and mapping it into an
 * intensity range.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(Light))]
public class Flicker : MonoBehaviour
{

	public float minIntensity;
	public float maxIntensity;
	private float random;
	
	public Flicker()
	{
		minIntensity = 0.25f;
		maxIntensity = 0.5f;
	}

	// Update is called once per frame
	public virtual void  Update ()
	{
		// Noise is usually between 0 and 1; with the default range, 0.5 gives an intensity of
		// 0.375.
		float noise = Mathf.PerlinNoise(random, Time.time);
		GetComponent<Light>().intensity = Mathf.Lerp(minIntensity, maxIntensity, noise);

	}

	public virtual void  Main ()
	{
		// Until this runs, random is 0 and the noise is sampled along x = 0.
		random = Random.Range(0.001f, 0.01f);

	}
}
