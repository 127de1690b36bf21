/*
 * Swaps the renderer's whole material array to show button and base highlight states. Two-slot
 * arrays hold the button material first and the base material second. The key handlers use a
 * single button slot. baseHighlight remembers whether the base is lit, so OverState and OffState
 * change only the button slot and keep the base as last set.
 */
using UnityEngine;

public class MaterialSwitch : MonoBehaviour {
	
	Material[] mats;
	Material[] newMats;
	
	public Material buttonOn;
	public Material buttonOff;
	public Material baseOn;
	public Material baseOff;
	
	public bool baseHighlight;
	
	// Use this for initialization
	void Start () {
		mats = GetComponent<Renderer>().materials;
	
	}
	
	/// <summary>
	/// val only sets baseHighlight; the material shown is always baseOn, even for BaseOn(false).
	/// </summary>
	void BaseOn(bool val)
	{
		baseHighlight = val;
		
		newMats = new Material[2] {buttonOff, baseOn};
		GetComponent<Renderer>().materials = newMats;
	}
	
	void BaseOff(bool val)
	{
		baseHighlight = val;
		
		newMats = new Material[2] {buttonOff, baseOff};
		GetComponent<Renderer>().materials = newMats;
	}
	
	void ButtonOn()
	{
		newMats = new Material[2] {buttonOn, baseOn};
		GetComponent<Renderer>().materials = newMats;
	}
	
	/// <summary>
	/// Example: after BaseOff(false), OverState shows buttonOn with baseOff.
	/// </summary>
	void OverState()
	{
		if(baseHighlight)
			newMats = new Material[2] {buttonOn, baseOn};
		else
			newMats = new Material[2] {buttonOn, baseOff};
		
		GetComponent<Renderer>().materials = newMats;
	}
	
	void OffState()
	{
		if(baseHighlight)
			newMats = new Material[2] {buttonOff, baseOn};
		else
			newMats = new Material[2] {buttonOff, baseOff};
		
		GetComponent<Renderer>().materials = newMats;
	
	}
	
	void KeyOn()
	{
		newMats = new Material[1] {buttonOn};
		GetComponent<Renderer>().materials = newMats;
	}
	
	void KeyOff()
	{
		newMats = new Material[1] {buttonOff};
		GetComponent<Renderer>().materials = newMats;
	}
}
