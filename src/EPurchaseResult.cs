/*
 * Outcome given to BuyProduct callbacks. ShopCell acts on Purchased and NotEnoughPrice only.
 */
using UnityEngine;

public enum EPurchaseResult
{
	Purchased,
	Cancelled,
	PurchasingUnavailable,
	NotEnoughPrice,
}
