/*
 * Displays three pickup items and a removal item as small objects that grow and rise into view
 * when opened, then shrink back when closed. Start records each object's rest position, shrinks
 * all four, and disables the colliders on the three items. Open raises, enlarges and enables the
 * colliders of only those items whose flags were set through MatchAvailable, DocsAvailable and
 * KeyAvailable. CloseItems reverses this for all three items, while Remove and CloseRemove do the
 * same for the removal item. Each coroutine passes false to AllowControl on the camera's
 * Lift_Control, starts its tweens, waits waitTime and then passes true.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Inventory : MonoBehaviour
{
	public GameObject item1;

	public GameObject item2;

	public GameObject item3;

	public GameObject itemRemove;

	private GameObject mainCam;

	private GameObject player;

	private Lift_Control liftControl;

	private Vector3 smallScale;

	private Vector3 fullScale;

	private float tweenTime = 0.15f;

	private float waitTime = 0.25f;

	private float moveAmount = 0.08f;

	private Vector3 startPos1;

	private Vector3 startPos2;

	private Vector3 startPos3;

	private Vector3 startPosR;

	private float standing;

	private bool item1Available;

	private bool item2Available;

	private bool item3Available;

	public virtual void Start()
	{
		// Only x and z change, and closed objects are a quarter of full width (0.01 against 0.04);
		// y stays at 1 in both scales.
		smallScale = new Vector3(0.01f, 1f, 0.01f);
		fullScale = new Vector3(0.04f, 1f, 0.04f);
		startPos1 = item1.transform.position;
		startPos2 = item2.transform.position;
		startPos3 = item3.transform.position;
		startPosR = itemRemove.transform.position;
		item1.transform.localScale = smallScale;
		item2.transform.localScale = smallScale;
		item3.transform.localScale = smallScale;
		itemRemove.transform.localScale = smallScale;
		// Colliders start off so closed items take no hits; Open turns them on only for available
		// items.
		item1.GetComponent<Collider>().enabled = false;
		item2.GetComponent<Collider>().enabled = false;
		item3.GetComponent<Collider>().enabled = false;
		mainCam = GameObject.Find("Main Camera");
		liftControl = (Lift_Control)mainCam.GetComponent("Lift_Control");
		player = GameObject.Find("Player");
	}

	public virtual IEnumerator Open()
	{
		liftControl.AllowControl(false);
		// standing adds 0.5 to every target height when the player is above y 0.49, so an item
		// resting at y 1.0 rises to 1.0 + 0.08 + 0.5 = 1.58.
		if (!(player.transform.position.y <= 0.49f))
			standing = 0.5f;
		else
			standing = 0.0f;
		if (item1Available)
		{
			LeanTween.moveY(item1, startPos1.y + moveAmount + standing, tweenTime);
			LeanTween.scale(item1, fullScale, tweenTime).setEase(LeanTweenType.easeOutCubic);
			item1.GetComponent<Collider>().enabled = true;
		}
		if (item2Available)
		{
			LeanTween.moveY(item2, startPos2.y + moveAmount + standing, tweenTime);
			LeanTween.scale(item2, fullScale, tweenTime).setEase(LeanTweenType.easeOutCubic);
			item2.GetComponent<Collider>().enabled = true;
		}
		if (item3Available)
		{
			LeanTween.moveY(item3, startPos3.y + moveAmount + standing, tweenTime);
			LeanTween.scale(item3, fullScale, tweenTime).setEase(LeanTweenType.easeOutCubic);
			item3.GetComponent<Collider>().enabled = true;
		}
		// waitTime (0.25 s) is longer than tweenTime (0.15 s), so control is restored only after
		// the tweens have ended.
		yield return new WaitForSeconds(waitTime);
		liftControl.AllowControl(true);
	}

	public virtual IEnumerator CloseItems()
	{
		liftControl.AllowControl(false);
		// Closing acts on all three items whatever their availability, and their colliders are
		// switched off before the shrink starts.
		item1.GetComponent<Collider>().enabled = false;
		item2.GetComponent<Collider>().enabled = false;
		item3.GetComponent<Collider>().enabled = false;
		// standing is not recomputed here; the value comes from the last Open call, or 0 if Open
		// has never run, so Open must run first for heights to match.
		LeanTween.moveY(item1, startPos1.y + standing, tweenTime);
		LeanTween.scale(item1, smallScale, tweenTime).setEase(LeanTweenType.easeOutCubic);
		LeanTween.moveY(item2, startPos2.y + standing, tweenTime);
		LeanTween.scale(item2, smallScale, tweenTime).setEase(LeanTweenType.easeOutCubic);
		LeanTween.moveY(item3, startPos3.y + standing, tweenTime);
		LeanTween.scale(item3, smallScale, tweenTime).setEase(LeanTweenType.easeOutCubic);
		yield return new WaitForSeconds(waitTime);
		liftControl.AllowControl(true);
	}

	public virtual IEnumerator CloseRemove()
	{
		liftControl.AllowControl(false);
		LeanTween.moveY(itemRemove, startPosR.y + standing, tweenTime);
		LeanTween.scale(itemRemove, smallScale, tweenTime).setEase(LeanTweenType.easeOutCubic);
		yield return new WaitForSeconds(waitTime);
		liftControl.AllowControl(true);
	}

	public virtual IEnumerator Remove()
	{
		liftControl.AllowControl(false);
		LeanTween.moveY(itemRemove, startPosR.y + moveAmount + standing, tweenTime);
		LeanTween.scale(itemRemove, fullScale, tweenTime).setEase(LeanTweenType.easeOutCubic);
		yield return new WaitForSeconds(waitTime);
		liftControl.AllowControl(true);
	}

	public virtual void MatchAvailable(bool isit)
	{
		// The availability flags are read only by the next Open; setting one to false does not
		// close an item that is already shown.
		item1Available = isit;
	}

	public virtual void DocsAvailable(bool isit)
	{
		item2Available = isit;
	}

	public virtual void KeyAvailable(bool isit)
	{
		item3Available = isit;
	}

	public virtual void Main()
	{
	}
}
