/*
 * Language choices, with None = 0 first, then Korean through TraditionalChinese.
 */
using UnityEngine;

public enum ELanguage
{
	None,
	Korean,
	Japanese,
	English,
	SimplifiedChinese,
	TraditionalChinese,
}
