/*
 * Shows title cards and end credits on a full-screen renderer. Another script sets the public
 * title flags, and OnGUI reacts to each one once. Each reaction swaps this renderer's texture and
 * starts a fade in, then a delayed fade out, on the object named "GameGui". Title05 also starts
 * EndTitles, which shows the credits after the end card has faded.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class GameGui : MonoBehaviour
{

	public Texture2D intro01;
	public Texture2D intro02;
	public Texture2D intro03;
	public Texture2D intro04;
	public Texture2D theEnd;
	public Texture2D credits;

	
	private GameObject gui_02;
	/// <summary>
	/// Private latches, one per title flag, so each title plays only once even though OnGUI runs
	/// several times per frame.
	/// </summary>
	private bool fade01;
	private bool fade02;
	private bool fade03;
	private bool fade04;
	private bool fade05;
	private bool fade06;
	public bool title01;
	public bool title02;
	public bool title03;
	public bool title04;
	public bool title05;
	public bool title06;
	public bool guiEnabled;
	
	public GameGui()
	{
		guiEnabled = true;
	}
	
	// Use this for initialization
	public virtual void  Start ()
	{
		gui_02 = GameObject.Find("GameGui");
		// A near-instant fade to 0 so the card starts hidden.
		LeanTween.alpha(gui_02, 0, 0.01f);
		
	}
	
	
	public virtual void  OnGUI ()
	{
		if ( title01 && !fade01 )
		{
			GetComponent<Renderer>().material.mainTexture = intro01;
			// The card fades in over 0–3s and stays shown until the delayed fade-out runs from 9s
			// to 12s.
			LeanTween.alpha(gui_02, 1f, 3f);
			LeanTween.alpha(gui_02, 0, 3f).setDelay(9);
			fade01 = true;
		}
		if ( title02 && !fade02 )
		{
			GetComponent<Renderer>().material.mainTexture = intro02;
			LeanTween.alpha(gui_02, 1f, 3f);
			LeanTween.alpha(gui_02, 0, 3f).setDelay(9);
			fade02 = true;
		}
		if ( title03 && !fade03 )
		{
			GetComponent<Renderer>().material.mainTexture = intro03;
			LeanTween.alpha(gui_02, 1f, 3f);
			LeanTween.alpha(gui_02, 0, 3f).setDelay(9);
			fade03 = true;
		}
		if ( title04 && !fade04 )
		{
			GetComponent<Renderer>().material.mainTexture = intro04;
			// This shorter card fades in over 1s and fades out from 3.5s to 4s.
			LeanTween.alpha(gui_02, 1f, 1f);
			LeanTween.alpha(gui_02, 0, 0.5f).setDelay(3.5f);
			fade04 = true;
		}
		if ( title05 && !fade05 )
		{
			GetComponent<Renderer>().material.mainTexture = theEnd;
			LeanTween.alpha(gui_02, 1f, 3f);
			// The end card fades out from 6s to 9s, before the 12s wait in EndTitles ends.
			LeanTween.alpha(gui_02, 0, 3f).setDelay(6);
			StartCoroutine(EndTitles());
			fade05 = true;
		}
		
		// Applied on every OnGUI call, so changing guiEnabled hides or shows the renderer at once.
		if ( !guiEnabled )
			GetComponent<Renderer>().enabled = false;
		else
			GetComponent<Renderer>().enabled = true;
	}

	public virtual IEnumerator EndTitles()
	{
		// The 12s wait starts when title05 fires, so the credits follow the end card with a gap of
		// about 3s.
		yield return new WaitForSeconds(12);
		GetComponent<Renderer>().material.mainTexture = credits;
		LeanTween.alpha(gui_02, 1f, 3f);
		LeanTween.alpha(gui_02, 0, 3f).setDelay(6);
	}
	
	public virtual void  Main()
	{
	}
}
