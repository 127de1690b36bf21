/*
 * Shows a sequence of full-screen images on this object's renderer, fading each in and out by
 * tweening the material alpha with LeanTween. The intro chain runs Intro01, then Intro02, Intro03,
 * Intro04 and Intro05, each starting the next after its timed waits. Intro03 waits for the main
 * camera to look at an object tagged "inventory". HappyEnding picks one of three ending images,
 * then shows the credits. The camera object found in Start is used for the raycast and receives
 * "AllowControl", "PanelActive" and "AllOver" messages, so Start must run before any step.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Ep2Gui : MonoBehaviour
{
	
	private GameObject playerCam;
	private Vector3 pos;
	private RaycastHit hit;
	private float rayDistance;
	/// <summary>
	/// Latch for the Intro03 raycast loop; it is reset after the loop so a later call polls again.
	/// </summary>
	private bool objectSpotted;
	/// <summary>
	/// Chooses between the two bad ending images in HappyEnding.
	/// </summary>
	public bool docsInInventory;
	
	public Texture2D intro01;
	public Texture2D intro02;
	public Texture2D intro03;
	public Texture2D intro04;
	public Texture2D intro05;
	
	public Texture2D endingGood;
	public Texture2D endingBad;
	public Texture2D endingBadNoDocs;
	public Texture2D endingFin;
	public Texture2D endingCredits;
	
	public Ep2Gui()
	{
		rayDistance = 30f;
	}

	public virtual void Start()
	{
		playerCam = GameObject.FindGameObjectWithTag("MainCamera");
		// Alpha is zeroed so the first image starts invisible and only appears when a tween raises
		// it.
		GetComponent<Renderer>().material.mainTexture = intro01;
		Color color = GetComponent<Renderer>().material.color;
		color.a = 0;
		GetComponent<Renderer>().material.color = color;
	}

	public virtual IEnumerator Intro01()
	{
		// The fade-in starts after a 1s delay and lasts 2s, so the image is fully shown at 3s and
		// held until the fade-out at 6s.
		LeanTween.alpha(gameObject, 1f, 2f).setDelay(1f);
		yield return new WaitForSeconds(6);
		LeanTween.alpha(gameObject, 0, 2f);
		// Waiting out the 2s fade keeps the texture swap in Intro02 hidden.
		yield return new WaitForSeconds(2);
		Intro02();
	}

	public virtual void Intro02()
	{
		playerCam.SendMessage("AllowControl", true);
		GetComponent<Renderer>().material.mainTexture = intro02;
		LeanTween.alpha(gameObject, 1f, 2f);
		StartCoroutine(Intro03("inventory"));
	}

	public virtual IEnumerator Intro03(string anObject)
	{
		// Polls once per frame until the camera ray hits a collider with the given tag.
		while ( !objectSpotted )
		{
			pos = playerCam.transform.position;
			Vector3 fwd = playerCam.transform.TransformDirection(Vector3.forward) * rayDistance;
			if ( Physics.Raycast(pos, fwd, out hit) && hit.transform.tag == anObject )
			{
				GetComponent<Renderer>().material.mainTexture = intro03;
				LeanTween.alpha(gameObject, 0, 2f).setDelay(2f);
				objectSpotted = true;
				break;
			}
			yield return null;
		}
		objectSpotted = false;
		// The 4s wait covers the 2s delay plus the 2s fade-out started above.
		yield return new WaitForSeconds(4);
		StartCoroutine(Intro04());
	}

	public virtual IEnumerator Intro04()
	{
		GetComponent<Renderer>().material.mainTexture = intro04;
		LeanTween.alpha(gameObject, 1f, 2f);
		yield return new WaitForSeconds(5);
		LeanTween.alpha(gameObject, 0, 2f);
		yield return new WaitForSeconds(2);
		StartCoroutine(Intro05());
	}

	public virtual IEnumerator Intro05()
	{
		playerCam.SendMessage("PanelActive", 1);
		GetComponent<Renderer>().material.mainTexture = intro05;
		LeanTween.alpha(gameObject, 1f, 2f);
		yield return new WaitForSeconds(5);
		LeanTween.alpha(gameObject, 0, 2f);
		yield return new WaitForSeconds(2);
		// Deactivating the object hides it and ends the intro chain.
		gameObject.SetActive(false);
	}

	public virtual IEnumerator HappyEnding(bool good)
	{
		if ( good )
			GetComponent<Renderer>().material.mainTexture = endingGood;
		else
		{
			if ( docsInInventory )
				GetComponent<Renderer>().material.mainTexture = endingBad;
			else
				GetComponent<Renderer>().material.mainTexture = endingBadNoDocs;
		}
		// Alpha is reset to 0 so the ending fades in from transparent.
		Color color = GetComponent<Renderer>().material.color;
		color.a = 0;
		GetComponent<Renderer>().material.color = color;
		LeanTween.alpha(gameObject, 1f, 2f);
		// 8s wait: 2s fade-in, then about 6s fully shown before the fade-out.
		yield return new WaitForSeconds(8);
		LeanTween.alpha(gameObject, 0, 2f);
		yield return new WaitForSeconds(2);
		GetComponent<Renderer>().material.mainTexture = endingCredits;
		LeanTween.alpha(gameObject, 1f, 2f);
		yield return new WaitForSeconds(5);
		LeanTween.alpha(gameObject, 0, 2f);
		yield return new WaitForSeconds(2);
		playerCam.SendMessage("AllOver", true);
	}

	public virtual void Main()
	{
	}
}
