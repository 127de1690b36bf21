/*
 * Shows a battery meter by choosing one of six textures from a static charge value, and hides or
 * shows the renderer from a static flag.
 */
using UnityEngine;

[System.Serializable]
public class Gui : MonoBehaviour
{

	public Texture2D t0;
	public Texture2D t1;
	public Texture2D t2;
	public Texture2D t3;
	public Texture2D t4;
	public Texture2D t5;
	[System.NonSerialized]
	public static bool guiEnabled;
	
	[System.NonSerialized]
	public static float batteryLife = 100f;
	public virtual void  OnGUI ()
	{
		if ( !guiEnabled )
			GetComponent<Renderer>().enabled = false;
		else
			GetComponent<Renderer>().enabled = true;
		
		// Bands: above 80 t5, above 60 t4, above 40 t3, above 20 t2, above 0 t1, otherwise t0. A
		// bound value falls into the lower band, so 80 shows t4 and 55 shows t3.
		if ( !(batteryLife <= 80) )
			GetComponent<Renderer>().material.mainTexture = t5;
		else
		{
			if ( !(batteryLife <= 60) )
				GetComponent<Renderer>().material.mainTexture = t4;
			else
			{
				if ( !(batteryLife <= 40) )
					GetComponent<Renderer>().material.mainTexture = t3;
				else
				{
					if ( !(batteryLife <= 20) )
						GetComponent<Renderer>().material.mainTexture = t2;
					else
					{
						if ( !(batteryLife <= 0) )
							GetComponent<Renderer>().material.mainTexture = t1;
						else
						{
							if ( !(batteryLife > 0) )
								GetComponent<Renderer>().material.mainTexture = t0;
						}
					}
				}
			}
		}
	}

	public virtual void  Main()
	{
	}
	
}
