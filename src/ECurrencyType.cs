/*
 * Currency kinds, with None = 0 ahead of Gold, Cash, Event and AD.
 */
using UnityEngine;

public enum ECurrencyType
{
	None = 0,
	Gold,
	Cash,
	Event,
	AD
}
