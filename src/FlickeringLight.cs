using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(Light))]
public class FlickeringLight : MonoBehaviour
{

	public float lowIntensity;
	public float highIntensity;
	public float strobeRate;
	
	public FlickeringLight()
	{
		lowIntensity = 0;
		highIntensity = 2;
		strobeRate = 10;
	}

	// Update is called once per frame
	public virtual void  Update ()
	{
		// Jumps between the two levels strobeRate times a second while enabled.
		if ( (int)(Time.time * strobeRate) % 2 == 0 )
			GetComponent<Light>().intensity = highIntensity;
		else
			GetComponent<Light>().intensity = lowIntensity;

	}

	public virtual void  Main ()
	{
	}
}
