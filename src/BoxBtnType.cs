/*
 * Two-value enum with One = 0 and Two = 1.
 */
using UnityEngine;

public enum BoxBtnType
{
	One = 0,
	Two,
}
