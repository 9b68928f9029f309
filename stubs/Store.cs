// Stand-in for the app store's in-app billing. It answers unpaid: only a test's own call to SetBought
// marks a product as bought. Each request prints what was asked and the answer.
using System;
using System.Collections.Generic;

public static class Store
{
	static readonly HashSet<string> bought = new HashSet<string> ();

	public static bool Buy (string product)
	{
		return Answer ("buy", product);
	}

	public static bool Restore (string product)
	{
		return Answer ("restore", product);
	}

	public static void SetBought (string product, bool paid)
	{
		if (paid) {
			bought.Add (product);
		} else {
			bought.Remove (product);
		}
	}

	static bool Answer (string request, string product)
	{
		bool paid = bought.Contains (product);
		Console.WriteLine ("Store: " + request + " " + product + ": " + (paid ? "paid" : "unpaid"));
		return paid;
	}
}
