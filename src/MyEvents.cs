/*
 * Declares the serializable enum MyEvents; LENGTH, its last member, has default value 2, the count
 * of members before it.
 */
using UnityEngine;

[System.Serializable]
public enum MyEvents {
	CHANGE_COLOR,
	JUMP,
	LENGTH
}
