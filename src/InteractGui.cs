/*
 * Shows prompts on a full-screen renderer, fading the object named "InteractGui" in and out. Other
 * code sets the public one-shot flags, and OnGUI clears each flag once it has handled it.
 */
using UnityEngine;

[System.Serializable]
public class InteractGui : MonoBehaviour
{

	public Texture2D contextualGui;
	public Texture2D comingSoonGui;
	public Texture2D ep1Gui;
	public Texture2D ep2Gui;
	public Texture2D introGui;
	
	private GameObject gui_02;
	private bool fade01;
	public bool actionSprite;
	public bool comingSoon;
	public bool ep1;
	public bool ep2;
	/// <summary>
	/// While false, every OnGUI call starts a 0.2s fade to transparent.
	/// </summary>
	public bool intro;
	public bool guiEnabled;
	public bool guiOff;

	
	public InteractGui()
	{
		guiEnabled = true;
	}
	
	// Use this for initialization
	public virtual void  Start ()
	{
		gui_02 = GameObject.Find("InteractGui");
		GetComponent<Renderer>().material.mainTexture = introGui;
		
	}
	
	
	public virtual void  OnGUI ()
	{
		// This fade runs again on each call, so a prompt shows only while something keeps asking
		// for it.
		if ( !intro )
			LeanTween.alpha(gui_02, 0, 0.2f);
		// If several flags are set in one call, each swaps the texture in turn, so the last one
		// checked wins: coming soon, then episode 2, episode 1, then the action prompt.
		if ( actionSprite )
		{
			GetComponent<Renderer>().material.mainTexture = contextualGui;
			LeanTween.alpha(gui_02, 1f, 0.3f);
			actionSprite = false;
		}
		
		if ( ep1 )
		{
			GetComponent<Renderer>().material.mainTexture = ep1Gui;
			LeanTween.alpha(gui_02, 1f, 0.3f);
			ep1 = false;
		}

		if ( ep2 )
		{
			GetComponent<Renderer>().material.mainTexture = ep2Gui;
			LeanTween.alpha(gui_02, 1f, 0.3f);
			ep2 = false;
		}
		if ( comingSoon )
		{
			GetComponent<Renderer>().material.mainTexture = comingSoonGui;
			LeanTween.alpha(gui_02, 1f, 0.3f);
			comingSoon = false;
		}
		if ( guiOff )
		{
			// The colour is set to half-transparent white before fading out, which also replaces
			// any tint.
			gui_02.GetComponent<Renderer>().material.color = new Color(1, 1, 1, 0.5f);
			LeanTween.alpha(gui_02, 0, 0.2f);
			guiOff = false;
		}
		if ( !guiEnabled )
			GetComponent<Renderer>().enabled = false;
		else
			GetComponent<Renderer>().enabled = true;
	}
	public virtual void  Main()
	{
	}
}
