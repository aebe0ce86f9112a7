using UnityEngine;

/// <summary>
/// Each value equals its slot count. None is 0.
/// </summary>
public enum EFoodSlot
{
	None = 0,
	One,
	Two,
	Three,
	Four,
	Five,
	Stop
}
