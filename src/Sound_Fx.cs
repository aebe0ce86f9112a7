using UnityEngine;

/// <summary>
/// Eat_0 to Eat_9 are 0 to 9. Inserting a member shifts button, CoinChange and everything after.
/// </summary>
public enum Sound_Fx
{
	Eat_0 = 0,
	Eat_1,
	Eat_2,
	Eat_3,
	Eat_4,
	Eat_5,
	Eat_6,
	Eat_7,
	Eat_8,
	Eat_9,
	GameOver,
	button,
	GameStart,
	CoinChange,
	CoinGet,
	PopUp,
	PurchaseComplete,
}
