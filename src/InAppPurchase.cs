/*
 * Runs a single coin-pack purchase through the Android in-app billing plugin. Start hides the
 * spinner, disables the purchase button, subscribes to the plugin's static events and initialises
 * billing. The billing-supported event then records whether purchases work and enables the button
 * to match. PurchaseCoins shows the spinner and acts on the recorded status. The success event
 * awards the coins, while the failure, cancel, refund, verification and restore-failure events log
 * and restore the normal UI. OnDestroy removes the subscriptions again.
 */
using UnityEngine;

public class InAppPurchase : MonoBehaviour
{
	/// <summary>
	/// Starts as Untested; the billing-supported event moves it to CanPurchase or UnableToPurchase.
	/// </summary>
	private enum BillingAvailability
	{
		Untested,
		Checking,
		CanPurchase,
		UnableToPurchase
	}
	
	private static string MOZCOINPURSEID = "mcp1k"; //2,000 coins
	/// <summary>
	/// Seconds between the CheckIfCanPurchase polls that PurchaseCoins starts in the Checking
	/// state.
	/// </summary>
	private static float CHECKBILLINGRATE = 1f;
	
	public AudioSource moneySound;
	public GameObject labelMoney;
	public UIButton purchaseButton;
	public GameObject spinner;
	public SpriteText loadingText;
	public GameObject manager;
	
	
	// your public key that you can find on the developer console
	private static string IABKEY = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
	
	private BillingAvailability billingStatus = BillingAvailability.Untested;
	private string debug = string.Empty;
	
	#region Monobehaviour Lifecycle
	
	/// <summary>
	/// The plugin's events are static, so without unsubscribing they would keep a reference to this
	/// component and call it after it is destroyed.
	/// </summary>
	void OnDestroy()
	{
		this.UnbindBillingEvents();
	}
	
	// Use this for initialization
	void Start()
	{
		Log("Start()");
		
		//Hide loading since we havn't clicked
		spinner.SetActiveRecursively(false);
		
		//disable purchase button
		purchaseButton.controlIsEnabled = false;
		
		this.BindBillingEvents();
		
		this.Init();
	}
	
	#endregion
	
	#region Public Functions
	
	/// <summary>
	/// Prepends, so the newest message comes first in the debug string.
	/// </summary>
	public void Log(string message)
	{
		debug = message + System.Environment.NewLine + debug;
	}
	
	#endregion
	
	#region Plugin Functions
	
	// At this point, we can stop the repeating billing check since we can purchase.
	void CheckIfCanPurchase()
	{
		// Polled through InvokeRepeating. Once billing is available it cancels its own repetition
		// before buying, so the product is requested only once.
		if ( billingStatus == BillingAvailability.CanPurchase)
		{
			this.CancelInvoke("CheckIfCanPurchase");
			this.PurchaseCoins();
		}
	} 
	
	#endregion
	
	#region Event Handlers
	
    void IABAndroidManager_billingSupportedEvent (bool obj)
    {
		Log("IABAndroidManager_billingSupportedEvent, obj = "+obj);
		
		HideSpinner();
		
		// The button is clickable only while the plugin reports billing support.
		purchaseButton.controlIsEnabled = (obj);
		
		billingStatus = (obj == true )? BillingAvailability.CanPurchase : BillingAvailability.UnableToPurchase;
    }
	
    void IABAndroidManager_purchaseCancelledEvent (string obj)
    {
		Log("IABAndroidManager_purchaseCancelledEvent, obj = "+obj);
		
		HideSpinner();
    }
	
    void IABAndroidManager_purchaseFailedEvent (string obj)
    {
		Log("IABAndroidManager_purchaseFailedEvent, obj = "+obj);
		
		HideSpinner();
    }
	
    void IABAndroidManager_purchaseRefundedEvent (string obj)	
    {
		Log("IABAndroidManager_purchaseRefundedEvent, obj = "+obj);
		
		HideSpinner();
    }
    void IABAndroidManager_purchaseSignatureVerifiedEvent (string arg1, string arg2)
    {
		Log("IABAndroidManager_purchaseSignatureVerifiedEvent, arg1 = "+arg1+" | arg2 = "+arg2);
		
		HideSpinner();
    }
    /// <summary>
    /// This is the only handler that grants coins; the others just log and hide the spinner.
    /// </summary>
    void IABAndroidManager_purchaseSucceededEvent (string obj)
    {
		Log("IABAndroidManager_purchaseSucceededEvent, obj = "+obj);
		
		AwardMozsCoinPurse();
				
		HideSpinner();
    }
	
    /// <summary>
    /// Unlike the other handlers, this one leaves the spinner as it is.
    /// </summary>
    void IABAndroidManager_transactionsRestoredEvent ()
    {
		Log("IABAndroidManager_transactionsRestoredEvent");
    }
	
    void IABAndroidManager_transactionRestoreFailedEvent (string obj)
    {
		Log("IABAndroidManager_transactionRestoreFailedEvent, obj = "+obj);
		
		HideSpinner();
    }
	
	#endregion
	
	#region Plugin Function Wrappers
	
	void Init()
	{
		Log("Init");
		IABAndroid.init(IABKEY);
	}
	
	// I do not recommend calling this directly from button press or trigger. Web connection is required.
	// Have this Mono method with a delay call this, after you've enabled the button you would to click.
	void PurchaseCoins()
	{
		ShowSpinner("Opening Store...");
		
		// Untested retries initialisation, Checking polls every CHECKBILLINGRATE seconds until
		// CheckIfCanPurchase calls back here, CanPurchase buys the product, and UnableToPurchase
		// requests nothing further.
		switch(billingStatus)
		{
		case BillingAvailability.Untested:
			IABAndroid.init(IABKEY);
			break;
		case BillingAvailability.Checking:
			this.InvokeRepeating("CheckIfCanPurchase", 0f, CHECKBILLINGRATE);
			break;
		case BillingAvailability.CanPurchase:
			IABAndroid.purchaseProduct(MOZCOINPURSEID);
			break;
		default:
			break;
		}
	}
	#endregion
	
	#region Plugin Wrappers
	void AwardMozsCoinPurse()
	{
		Log("AwardMozsCoinPurse()");
		HideSpinner();
		moneySound.Play();
		// Hands Wallet.AddAndCommitMoney the 2000 coins of the pack together with the label it
		// should update.
		Wallet.AddAndCommitMoney(2000, labelMoney);
	}
	
	void BindBillingEvents()
	{
		Log("Binding billing events...");
		
		IABAndroidManager.billingSupportedEvent 			+= IABAndroidManager_billingSupportedEvent;
		IABAndroidManager.purchaseCancelledEvent 			+= IABAndroidManager_purchaseCancelledEvent;
		IABAndroidManager.purchaseFailedEvent 				+= IABAndroidManager_purchaseFailedEvent;
		IABAndroidManager.purchaseRefundedEvent 			+= IABAndroidManager_purchaseRefundedEvent;
		IABAndroidManager.purchaseSignatureVerifiedEvent	+= IABAndroidManager_purchaseSignatureVerifiedEvent;
		IABAndroidManager.purchaseSucceededEvent 			+= IABAndroidManager_purchaseSucceededEvent;
		IABAndroidManager.transactionRestoreFailedEvent 	+= IABAndroidManager_transactionRestoreFailedEvent;
		IABAndroidManager.transactionsRestoredEvent 		+= IABAndroidManager_transactionsRestoredEvent;
		
	}
	
	void HideSpinner()
	{
		Log("HideSpinner()");
		
		// manager and spinner are swapped so that only one of them is active at a time;
		// ShowSpinner does the reverse.
		manager.SetActiveRecursively(true);
		spinner.SetActiveRecursively(false);
		
	}
	
	void ShowSpinner(string spinnerText)
	{
		Log("UpdateSpinnerText( "+spinnerText+" )");
		
		loadingText.Text = spinnerText.ToUpper();
		
		manager.SetActiveRecursively(false);
		spinner.SetActiveRecursively(true);
	}
	
	void UnbindBillingEvents()
	{
		Log("Unbinding billing events...");
		
		IABAndroidManager.billingSupportedEvent 			-= IABAndroidManager_billingSupportedEvent;
		IABAndroidManager.purchaseCancelledEvent 			-= IABAndroidManager_purchaseCancelledEvent;
		IABAndroidManager.purchaseFailedEvent 				-= IABAndroidManager_purchaseFailedEvent;
		IABAndroidManager.purchaseRefundedEvent 			-= IABAndroidManager_purchaseRefundedEvent;
		IABAndroidManager.purchaseSignatureVerifiedEvent 	-= IABAndroidManager_purchaseSignatureVerifiedEvent;
		IABAndroidManager.purchaseSucceededEvent 			-= IABAndroidManager_purchaseSucceededEvent;
		IABAndroidManager.transactionRestoreFailedEvent 	-= IABAndroidManager_transactionRestoreFailedEvent;
		IABAndroidManager.transactionsRestoredEvent 		-= IABAndroidManager_transactionsRestoredEvent;
	}
	
	/// <summary>
	/// Changes only the text and leaves untouched which of manager and spinner is shown.
	/// </summary>
	void UpdateSpinnerText(string spinnerText)
	{
		Log("UpdateSpinnerText( "+spinnerText+" )");
		
		loadingText.Text = spinnerText.ToUpper();
	}
	
	#endregion
}
