// Stand-in for the Android billing store that InAppPurchases talks to. No store is reached: every
// purchase is answered unpaid. Only a test's own call to PayNextPurchase makes one purchase pay.
using System;

public static class BillingStore
{
	static bool s_payNext;

	public static void RequestProductData(string[] a_productIds)
	{
		Console.WriteLine("Billing: product data asked for " + string.Join(", ", a_productIds));
	}

	/// <summary>
	/// True when the purchase is paid.
	/// </summary>
	public static bool Purchase(string a_productId)
	{
		bool l_paid = s_payNext;
		s_payNext = false;
		Console.WriteLine("Billing: purchase of " + a_productId + " answered " + (l_paid ? "paid" : "unpaid"));
		return l_paid;
	}

	internal static void PayNextPurchase()
	{
		s_payNext = true;
	}
}
