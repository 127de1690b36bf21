using UnityEngine;

/// <summary>
/// No behaviour yet.
/// </summary>
[System.Serializable]
public class VrOn : MonoBehaviour {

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
