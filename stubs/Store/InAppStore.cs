// Stand-in for the app store's in-app billing (a billing service), asked by product id: it answers
// unpaid and knows no price. Only a test's own call may set Paid.
using System;

public static class InAppStore
{
	internal static bool Paid;

	public static void Purchase(string productId, Action<bool> onResult)
	{
		Console.WriteLine("store: " + productId + (Paid ? " paid" : " not paid"));
		onResult(Paid);
	}

	public static string GetPrice(string productId) => string.Empty;
}
