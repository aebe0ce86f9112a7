using UnityEngine;

public static class GameDefine
{
	/// <summary>
	/// Gold price of each bear, by costume number (EProductType bear_normal to bear_robot).
	/// </summary>
	public static readonly int[] BearPrice = { 0, 300, 300, 500, 500, 800, 1000 };
	/// <summary>
	/// Gold that coin_s, coin_m, coin_l and coin_free add, in that order.
	/// </summary>
	public static readonly int[] CoinAmount = { 1000, 3300, 6000, 100 };
	/// <summary>
	/// Plates eaten that clear the eat achievements, AchievementData 0 to 5 in order.
	/// </summary>
	public static readonly ulong[] EatPlates = { 100, 300, 500, 1000, 5000, 10000 };
	/// <summary>
	/// The sprite colour name of each EFood, as Bear_Food spells them.
	/// </summary>
	public static readonly string[] FoodColor = { "Rad", "Yellow", "Green", "Blue", "Purple" };

	public const float FoodLineGap = 120f;
	/// <summary>
	/// Units a second that the stack rises.
	/// </summary>
	public const float FoodLineSpeed = 40f;
	/// <summary>
	/// Lowest height a line enters at.
	/// </summary>
	public const float FoodLineBottom = -600f;
	public const float FoodLineOverHeight = 400f;

	public const string InterstitialAdUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

	/// <summary>
	/// e.g. "Bear_3_Arm_L" for costume 3's left arm.
	/// </summary>
	public static string GetBearCostumeSpriteName(BearPart _ePart, int _iCostume)
	{
		return string.Format("Bear_{0}_{1}", _iCostume, _ePart);
	}

	public static string GetFoodSpriteName(EFood _eFood)
	{
		return "Food_" + FoodColor[(int)_eFood];
	}
}
