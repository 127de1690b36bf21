/*
 * Declares Slide, a serializable enum with two members, In and Out.
 */
using UnityEngine;

[System.Serializable]
public enum Slide {
	In,
	Out
}
