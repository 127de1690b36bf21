// Stand-in for the Cardboard device SDK (not the SDK itself): the component type and the trigger.
// The start program sets Triggered for the one frame in which it taps.
using UnityEngine;

public class Cardboard : MonoBehaviour
{
	static Cardboard sdk;

	public static Cardboard SDK => sdk ??= new Cardboard();

	/// <summary>True for the one frame in which the trigger is tapped.</summary>
	public bool Triggered { get; set; }
}
