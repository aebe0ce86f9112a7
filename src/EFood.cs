/*
 * Food kinds R, O, G, B and P numbered 0 to 4, with End equal to the count, 5.
 */
using UnityEngine;

public enum EFood
{
	R = 0,
	O,
	G,
	B,
	P,
	End
}
