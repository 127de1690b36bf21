/*
 * Declares Fade, a serializable enum with two members, In and Out.
 */
using UnityEngine;

[System.Serializable]
public enum Fade {
	In,
	Out
}
