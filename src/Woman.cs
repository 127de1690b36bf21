using UnityEngine;

/// <summary>
/// Holds an Animator reference only.
/// </summary>
[System.Serializable]
public class Woman : MonoBehaviour {

	//Declare animator
	public Animator animator;

	// Use this for initialization
	public virtual void Start ()
	{
	
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
	
	}

	/// <summary>
	/// Empty placeholder.
	/// </summary>
	public virtual void Main ()
	{
	}
}
