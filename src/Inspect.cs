/*
 * Shows a hover icon and switches an inspection view object on and off.
 */
using UnityEngine;

[System.Serializable]
public class Inspect : MonoBehaviour
{

	public GameObject icon;
	public GameObject FPS_Object;
	
	public virtual void  Start()
	{
		// Both start hidden, and only Over and Click make them visible.
		FPS_Object.SetActive(false);
		icon.SetActive(false);

	}

	public virtual void  Over()
	{
		icon.SetActive(true);

	}

	public virtual void  Out()
	{
		icon.SetActive(false);

	}

	public virtual void  Click(GameObject lastObject)
	{
		FPS_Object.SetActive(true);
		icon.SetActive(false);
		// The clicked object is told to close its inspection through SendMessage.
		lastObject.SendMessage("CloseInspect");
	}

	public virtual void  Close()
	{
		FPS_Object.SetActive(false);
	}

	public virtual void  Main()
	{
	}
}
