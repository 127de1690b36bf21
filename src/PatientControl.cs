/*
 * Poses the patient in one of several states. Each state sets animator bools and places the object
 * at a fixed world position and rotation. Hanging, Crying, Spider and Agro each clear only the
 * bool of the state before it in that order, so they rely on being called in sequence. Hospital
 * clears Hanging, Spider and Agro and sets Crying.
 */
using UnityEngine;

public class PatientControl : MonoBehaviour {
	
	Animator animator;

	// Use this for initialization
	void Start ()
	{
		animator = (Animator)gameObject.GetComponent("Animator");
	}

	
	public void Hanging()
	{
		animator.SetBool("Hanging", true);
		transform.position = new Vector3(0.6f, 1.08f, -2.6f);
		Vector3 vect = new Vector3 (0, 194.3f, 0);
		// The rotation is copied, its eulerAngles replaced, and it is written back. The result is
		// the given Euler angles whatever the prior rotation was.
		Quaternion quat = transform.rotation;
		quat.eulerAngles = vect;
		transform.rotation = quat;	
	}
	
	public void Crying()
	{
		animator.SetBool("Hanging", false);
		animator.SetBool("Crying", true);
		transform.position = new Vector3(-1.28f, 0.01f, -0.5f);
		Vector3 vect = new Vector3 (356, 93, 0);
		Quaternion quat = transform.rotation;
		quat.eulerAngles = vect;
		transform.rotation = quat;	
	}
	
	public void Spider()
	{
		animator.SetBool("Crying", false);
		animator.SetBool("Spider", true);
		transform.position = new Vector3(-0.528f, 1.093f, -3.378f);
		Vector3 vect = new Vector3 (351, 48.6f, 4.85f);
		Quaternion quat = transform.rotation;
		quat.eulerAngles = vect;
		transform.rotation = quat;	
	}
	
	public void Agro(){
		animator.SetBool ("Spider", false); 
		animator.SetBool ("Agro", true); 
		transform.position = new Vector3 (0, 0, -1.3f); 
		Vector3 vect = new Vector3 (0, 180, 0); 
		Quaternion quat = transform.rotation; 
		quat.eulerAngles = vect; 
		transform.rotation = quat;	
	}
	
	public void Hospital()
	{
		animator.SetBool("Hanging", false);
		animator.SetBool("Spider", false);
		animator.SetBool("Agro", false);
		animator.SetBool("Crying", true);
		transform.position = new Vector3(-0.008f, 0.024f, 6.174f);
		Vector3 vect = new Vector3 (1.1521f, 56, 4.891f);
		Quaternion quat = transform.rotation;
		quat.eulerAngles = vect;
		transform.rotation = quat;	
	}
	
	
}
