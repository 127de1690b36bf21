/*
 * Controls one inventory item's guiIcon: when inspect or use is set, the icon is hidden at start,
 * shown by RiseUp, and hidden again by SitDown or Click.
 */
using System;
using UnityEngine;

[Serializable]
public class InventoryItem : MonoBehaviour
{
	private Vector3 startPos;

	private GameObject mainCam;

	private Lift_Control liftControl;

	private float tweenTime = 0.15f;

	private float waitTime = 0.25f;

	public bool inspect;

	public bool use;

	public bool removeItem;

	public GameObject guiIcon;

	public virtual void Start()
	{
		if (inspect || use)
			guiIcon.SetActive(false);
		mainCam = GameObject.FindGameObjectWithTag("MainCamera");
		liftControl = (Lift_Control)mainCam.GetComponent("Lift_Control");
	}

	public virtual void RiseUp()
	{
		if (inspect || use)
			guiIcon.SetActive(true);
	}

	public virtual void SitDown()
	{
		if (inspect || use)
			guiIcon.SetActive(false);
	}

	public virtual void Click()
	{
		if (inspect || use)
			guiIcon.SetActive(false);
		// The object's name is passed to NullInventory before the object itself goes to
		// InventoryInHand.
		liftControl.NullInventory(gameObject.transform.name);
		liftControl.InventoryInHand(gameObject);
	}

	public virtual void Main()
	{
	}
}
