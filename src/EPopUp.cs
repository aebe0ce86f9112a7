/*
 * Popup window kinds: GameOver = 0, Shop, PurchaseComplete and Exit.
 */
using UnityEngine;

public enum EPopUp
{
	GameOver = 0,
	Shop,
	PurchaseComplete,
	Exit
}
