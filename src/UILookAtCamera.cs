using UnityEngine;

/// <summary>
/// Turns the object to face along the camera's down axis every frame.
/// </summary>
[System.Serializable]
public class UILookAtCamera : MonoBehaviour {

	// Use this for initialization
	public virtual void Start ()
	{
	
	}
	
	// Update is called once per frame
	public virtual void Update () {

		//Look at cam
		transform.rotation = Quaternion.LookRotation(-Camera.main.transform.up);

	}

	/// <summary>
	/// Empty placeholder.
	/// </summary>
	public virtual void Main ()
	{
	}
}
