/*
 * Declares Axes, a serializable enum with three members.
 */
using UnityEngine;

[System.Serializable]
public enum Axes {
	MouseXandY, 
	MouseX, 
	MouseY
}
