/*
 * Eye expressions Normal, Smile and Angry, numbered 0 to 2.
 */
using UnityEngine;

public enum EYETYPE {
	Normal,
	Smile,
	Angry
};
