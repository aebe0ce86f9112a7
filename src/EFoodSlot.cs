using UnityEngine;

/// <summary>
/// One to Five equal their lane number. None is 0.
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
