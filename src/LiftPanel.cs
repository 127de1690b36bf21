/*
 * Slides a panel along x between its starting position and x = 0.71, and switches a guiIcon
 * between the key and inspect textures. Start caches the starting position, replaces any assigned
 * liftControl with the one on playerCamera, and hides floor8Key until KeyActivate runs.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class LiftPanel : MonoBehaviour
{
	public Lift_Control liftControl;

	public Texture2D keyTexture;

	public Texture2D inspectTexture;

	public GameObject guiIcon;

	public GameObject playerCamera;

	public GameObject floor8Key;

	private Vector3 startPos;

	private Vector3 pos;

	public virtual void Start()
	{
		startPos = transform.position;
		liftControl = (Lift_Control)playerCamera.GetComponent(typeof(Lift_Control));
		floor8Key.SetActive(false);
	}

	public virtual void InspectIcon()
	{
		guiIcon.SetActive(true);
		// Reading material gives this renderer its own material instance, so the texture change
		// affects only this icon.
		guiIcon.GetComponent<Renderer>().material.mainTexture = inspectTexture;
	}

	public virtual void KeyIcon()
	{
		guiIcon.SetActive(true);
		guiIcon.GetComponent<Renderer>().material.mainTexture = keyTexture;
	}

	public virtual void IconOff()
	{
		guiIcon.SetActive(false);
	}

	public virtual IEnumerator PanelActivate()
	{
		guiIcon.SetActive(false);
		// allowControl stays false for the full 0.5 s move and is set to true again afterwards;
		// PanelOff follows the same pattern.
		liftControl.allowControl = false;
		LeanTween.moveX(gameObject, 0.71f, 0.5f);
		yield return new WaitForSeconds(0.5f);
		liftControl.allowControl = true;
	}

	public virtual void KeyActivate()
	{
		floor8Key.SetActive(true);
	}

	public virtual IEnumerator PanelOff()
	{
		liftControl.allowControl = false;
		// Returning to the cached startPos.x undoes the move made in PanelActivate.
		LeanTween.moveX(gameObject, startPos.x, 0.5f);
		yield return new WaitForSeconds(0.5f);
		liftControl.allowControl = true;
	}

	public virtual void Main()
	{
	}
}
