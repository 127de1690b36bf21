using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a caption for whichever named object is looked at.
/// </summary>
[System.Serializable]
public class Subtitles : MonoBehaviour {

	//Text string
	public Text SubtitleText;
	/// <summary>
	/// Plain captions, not keys; a change shows up on screen exactly as written.
	/// </summary>
	private string newspaperOne = "Chemioxin Corp. trial starts today";
	private string newspaperTwo = "Police investigate lawyer fall";
	private string newspaperThree = "Business partner linked to lawyer fall";
	private string resetInstruction = "Press again to exit";

	//Called on load
	public virtual void Start ()
	{
		//Get subtitles canvas
		SubtitleText = (Text)GetComponentInChildren(typeof(Text));
		//Do not show this gameobject for all scenes!
		gameObject.SetActive(false);
	}
	//Over event
	public virtual void Over(GameObject theObject)
	{
		// Matching is by exact object name, so renaming a scene object silently drops its caption.
		if(theObject.name == "ReadNews01")
			SubtitleText.text = newspaperOne;
		if(theObject.name == "ReadNews02")
			SubtitleText.text = newspaperTwo;
		if(theObject.name == "ReadNews03")
			SubtitleText.text = newspaperThree;
		// Other names leave the previous caption showing.
		if(theObject.name == "Button0")
			SubtitleText.text = resetInstruction;
	}
	//Called on main
	public virtual void Main ()
	{

	}
}
