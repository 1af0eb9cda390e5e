/*
 * Runs in-app purchases behind a guard that allows one request at a time. In testing mode
 * PurchaseProduct simulates success after dummyTestingTime seconds; otherwise it forwards to
 * InAppControllerAndroid, whose callbacks reach the same success and failure handlers as the
 * StoreKitManager events. On success the unlock product unlocks all players, the purchase is
 * recorded and game settings are saved. Both handlers clear the guard and hide the activity view.
 */
using UnityEngine;

public class InAppController : MonoBehaviour {

	internal static InAppController instance;
	private bool purchaseUnderProcess;

	public static int hasDoneIap = 0;//0 - no, 1 - yes
	
	private bool isRestoreShown = false;



	/* product identifier*/
	public static string coinPack1 = "com.obtazo.as.coinpack1";
	public static string unlockAllBirds = "com.obtazo.as.allbirds";
	
	/// <summary>
	/// Stays true unless Game.isReadyForAppStore is set when Awake runs.
	/// </summary>
	internal bool isTesting = true;
	
	float dummyTestingTime = 3f;
	string currentDummyIdentifier=string.Empty;
	// Use this for initialization
	void Awake()
	{
		instance = this;
		
		if(Game.isReadyForAppStore)
		{
			isTesting = false;
		}
	}
	void Start ()
	{
		hasDoneIap = PlayerPrefs.GetInt("Has Done IAP", hasDoneIap);
		
		StoreKitManager.purchaseSuccessful += OnPurchaseSuccessful;
		StoreKitManager.purchaseCancelled += OnPurchaseFailed;
		StoreKitManager.purchaseFailed += OnPurchaseFailed;
		StoreKitManager.restoreTransactionsFailed += restoreTransactionsFailed;
		StoreKitManager.restoreTransactionsFinished += restoreTransactionsFinished;
	}
	void OnDisable()
	{
		StoreKitManager.purchaseSuccessful -= OnPurchaseSuccessful;
		StoreKitManager.purchaseCancelled -= OnPurchaseFailed;
		StoreKitManager.purchaseFailed -= OnPurchaseFailed;
		StoreKitManager.restoreTransactionsFailed -= restoreTransactionsFailed;
		StoreKitManager.restoreTransactionsFinished -= restoreTransactionsFinished;
	}
	#region IOS InApp Purchase

	internal void OnPurchaseSuccessful(string productIdentifier, string receipt, int quantity)
	{
		if(productIdentifier == coinPack1)
		{
		}
		if(productIdentifier == unlockAllBirds)
		{
			// Unlock flags are set in place, then saved by SaveGameSettings below.
			for(int i =0 ; i < Game.playerUnlockedStatus.Length;i++)
			{
				Game.playerUnlockedStatus[i] = 1;
			}
		}


		hasDoneIap = 1;
		PlayerPrefs.SetInt("Has Done IAP",hasDoneIap);


		Game.SaveGameSettings();	

		EtceteraBinding.hideActivityView();
	   // Clearing the guard lets PurchaseProduct accept the next request.
	   purchaseUnderProcess = false;


		if(isTesting)
		{
			print("Dummy Purchase : "+currentDummyIdentifier+" Successful");
		}

	}
	
	internal void OnPurchaseFailed(string error)
	{	
		EtceteraBinding.showAlertWithTitleMessageAndButton("Failed !!", error, "Close");
		Debug.Log("purchase failed with error: " + error);
		purchaseUnderProcess=false;
		EtceteraBinding.hideActivityView();
	}
	#endregion IOS InApp Purchase

	#region Testings
	void DummyPurchase()
	{
		OnPurchaseSuccessful(currentDummyIdentifier, string.Empty , 1);	
	}
	#endregion Testings
	public void PurchaseProduct (string productIdentifier)
	{
		// While a purchase is pending, further requests are ignored.
		if(purchaseUnderProcess)
			return;
		print("productid :"+productIdentifier);

		purchaseUnderProcess = true;
		
		if(isTesting)
		{
			EtceteraBinding.showBezelActivityViewWithLabel("Test Purchase");
			
			// Stored because Invoke cannot pass arguments; DummyPurchase reads it back.
			currentDummyIdentifier = productIdentifier;
			Invoke("DummyPurchase", dummyTestingTime);
		}
		else
		{
			InAppControllerAndroid.instance.PurchaseProduct(productIdentifier);
		}
	}
	
	void RemoveActivityView()
	{
		EtceteraBinding.hideActivityView();
	}


	internal void InitiateRestoreProduct()
	{
		isRestoreShown = false;
		EtceteraBinding.showActivityView();
		StoreKitBinding.restoreCompletedTransactions();
	}
	 
	void restoreTransactionsFailed( string error )
	{
		Debug.Log( "restoreTransactionsFailed: " + error );
	
		
		EtceteraBinding.hideActivityView();

		
		// isRestoreShown limits the failure alert to one per restore attempt, and
		// InitiateRestoreProduct resets it.
		if(!isRestoreShown)
		{
			EtceteraBinding.showAlertWithTitleMessageAndButton("Restore Failed", "Please try again later !!! ", "OK");
			isRestoreShown = true;
		}
	}
	 
	void restoreTransactionsFinished()
	{
		Debug.Log( "restoreTransactionsFinished" );
		
		EtceteraBinding.hideActivityView();
		EtceteraBinding.showAlertWithTitleMessageAndButton("Restore Successful", string.Empty, "OK");
	}
}
