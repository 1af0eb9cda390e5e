// Stand-in for the Prime31 plugins (Etcetera, StoreKit, GoogleIAB): native UI prints what the user
// would see; StoreKit's restore finishes with nothing restored; Google billing is supported and
// answers every purchase unpaid. No call here ever reports a purchase as paid.
using System;
using UnityEngine;

public static class EtceteraBinding
{
	/// <summary>
	/// Each native view or alert is only logged; nothing is shown and no button press is raised.
	/// </summary>
	public static void showActivityView()
	{
		Debug.Log("[activity view] shown");
	}

	public static void hideActivityView()
	{
		Debug.Log("[activity view] hidden");
	}

	public static void showBezelActivityViewWithLabel(string label)
	{
		Debug.Log("[activity view] " + label);
	}

	public static void showAlertWithTitleMessageAndButton(string title, string message, string buttonTitle)
	{
		Debug.Log("[alert] " + title + " | " + message + " | " + buttonTitle);
	}
}

public static class EtceteraAndroid
{
	public static void showAlert(string title, string message, string positiveButton)
	{
		Debug.Log("[alert] " + title + " | " + message + " | " + positiveButton);
	}

	public static void showAlert(string title, string message, string positiveButton, string negativeButton)
	{
		Debug.Log("[alert] " + title + " | " + message + " | " + positiveButton + " | " + negativeButton);
	}
}

public static class EtceteraManager
{
	public static event Action<string> alertButtonClicked;
}

public static class EtceteraAndroidManager
{
	public static event Action<string> alertButtonClickedEvent;
}

public static class StoreKitManager
{
	public static event Action<string, string, int> purchaseSuccessful;
	public static event Action<string> purchaseCancelled;
	public static event Action<string> purchaseFailed;
	public static event Action<string> restoreTransactionsFailed;
	public static event Action restoreTransactionsFinished;

	internal static void RestoreFinished()
	{
		if (restoreTransactionsFinished != null)
			restoreTransactionsFinished();
	}
}

public static class StoreKitBinding
{
	/// <summary>Finishes with nothing restored.</summary>
	public static void restoreCompletedTransactions()
	{
		// Finishes at once; real StoreKit queries the App Store first.
		StoreKitManager.RestoreFinished();
	}
}

public class GooglePurchase
{
	public string productId;
}

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void BillingSupported()
	{
		if (billingSupportedEvent != null)
			billingSupportedEvent();
	}

	internal static void PurchaseFailed(string error)
	{
		if (purchaseFailedEvent != null)
			purchaseFailedEvent(error);
	}
}

public static class GoogleIAB
{
	/// <summary>
	/// Reports billing supported at once, ignoring the key; the real plugin connects first and can
	/// report it unsupported.
	/// </summary>
	public static void init(string publicKey)
	{
		GoogleIABManager.BillingSupported();
	}

	/// <summary>Answers unpaid.</summary>
	public static void purchaseProduct(string sku)
	{
		// Every purchase fails here, while the real plugin opens Google Play's purchase flow,
		// which can succeed.
		GoogleIABManager.PurchaseFailed(sku + " was not paid for");
	}
}
