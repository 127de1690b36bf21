/*
 * Makes a light flick between two intensities while switched on, optionally showing or hiding
 * another object's renderer in step.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(Light))]
public class FlickerFast : MonoBehaviour
{
	
	private float random;
	public GameObject parentLight;
	/// <summary>
	/// While false, Update changes nothing, so the light keeps its last intensity.
	/// </summary>
	public bool on;
	public float lowIntensity;
	public float highIntensity;
	
	public FlickerFast()
	{
		lowIntensity = 0.2f;
		highIntensity = 2;
	}

	public virtual void  Update()
	{
		if ( on )
		{
			// A new x in 0.4–0.6 each frame, with y at twice the time, gives jittery noise.
			random = Random.Range(0.4f, 0.6f);
			float noise = Mathf.PerlinNoise(random, Time.time*2);
			// Above 0.46 counts as lit: high intensity with the parent renderer shown; otherwise
			// low intensity with it hidden.
			if ( noise > 0.46f )
			{
				GetComponent<Light>().intensity = highIntensity;
				if ( parentLight != null )
					parentLight.GetComponent<Renderer>().enabled = true;
			}
			else
			{
				GetComponent<Light>().intensity = lowIntensity;
				if ( parentLight != null )
					parentLight.GetComponent<Renderer>().enabled = false;
			}
		}
	}

	public virtual void  On(bool isOn)
	{
		on = isOn;

	}

	public virtual void  Main()
	{
	}
}
