/*
 * Shows a prompt asking the player to share the game on Facebook or Twitter and rewards a
 * completed share with coins. Init, which nothing in this class calls, uses PlayerPrefs counters
 * to decide whether to show the prompt. The buttons start a login-then-post sequence on each
 * network, driven by the plugins' static events. Those events are bound on first use and unbound
 * when the window closes or the object is destroyed. ShowSpinner and HideSpinner swap the buttons
 * for a spinner while a request is pending. A successful share pays out, disables the prompt for
 * good and closes it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SocialConnection : MonoBehaviour
{
	public bool forceGoSocial;
	
	public GameObject buttonFacebook;
	public GameObject buttonTwitter;
	public GameObject buttonNever;
	public GameObject buttonNotNow;
	
	public GameObject spinner;
	public SpriteText text;
	/// <summary>
	/// Coins that RewardForSocialSharing pays for one completed share.
	/// </summary>
	public int monyToReward = 250;
	
	public GameObject[] UIToHide;
	public GameObject socialMessage;
	public GameObject moneyLabel;
	public AudioSource purchaseSound;

	/// <summary>
	/// Guard flags that make binding and unbinding idempotent; a second += would make each handler
	/// run twice per event.
	/// </summary>
	private bool twitterEventsBound = false;
	private bool facebookEventsBound = false;
	/// <summary>
	/// Blocks repeated Facebook clicks until a failed login, a failed or unfinished dialog, or a
	/// logout clears it.
	/// </summary>
	private bool FBButtonPressed = false;
	private bool FBInitialized = false;
	private bool TwitterInitialized = false;
	private string debug = string.Empty;
	/// <summary>
	/// Captured by Init from the label so that HideSpinner can restore it.
	/// </summary>
	private string defaultText = string.Empty;
	
	private static string CAN_SHOW_SOCIAL_NAG = "CAN_SHOW_SOCIAL_NAG";
	private static string SOCIAL_LOAD_NUMBER = "SOCIAL_LOAD_NUMBER";
	/// <summary>
	/// PlayerPrefs keys: whether the prompt may show (1, the default, means yes), how many Init
	/// calls have been counted, and the count at which the prompt shows next.
	/// </summary>
	private static string SOCIAL_NAG_LOAD_TARGET = "SOCIAL_NAG_LOAD_TARGET";
	
	//TWITTER
	private static string TWITTER_MESSAGE = "I am blastin' away zombies. No zombie can nom me! #zomnomnom http://studio.example/projects/zomnomnom/";
	private static string CONSUMER_KEY = "YOUR_TWITTER_CONSUMER_KEY";
	private static string CONSUMER_SECRET = "YOUR_TWITTER_CONSUMER_SECRET";
	
	//FACEBOOK/////////////////////////////////
	
	//Zombie No Mo! Page
	private static string APP_LOGO_URL = "http://studio.example/wordpress/wp-content/uploads/2012/03/znn_icon.png";
	private static string APP_PAGE_URL = "http://studio.example/projects/zomnomnom/";
	private static string APPLICATION_ID = "YOUR_FACEBOOK_APP_ID";
	private static string APP_NAME = "ZomNomNom";
	private static string APP_CAPTION = "Game available for iPhone and Android";
	private static string APP_DESCRIPTION = "Face off against the rotting flesh munchers and put them back in their place. Use your lighting quick reflexes and superior intellect to survive the end of the world!";
	
	/// <summary>
	/// Prepends, so the newest message comes first, and also writes the message to the Unity
	/// console.
	/// </summary>
	public void Log(string message)
	{
		debug = message + System.Environment.NewLine + debug;
		
		Debug.Log(message);
	}
	
	void MaybeLaterClicked()
	{
		// Closes the prompt for now only; the load counter keeps running, so the prompt comes
		// back.
		HideSocialWindow(false);
	}
	
	void NeverClicked()
	{
		// Closes the prompt and stores 0 under CAN_SHOW_SOCIAL_NAG, so Init's counter logic never
		// shows it again.
		HideSocialWindow(true);
	}
	
	void PostFBClicked()
	{
		if (FBButtonPressed)
		{
			return;
		}
		
		FBButtonPressed = true;
		
		ShowSpinner("Posting to Facebook...");
		
		BindFacebookEvents();
		
		// The plugin is initialised only on the first click, but login is requested on every
		// click; facebookLoginSucceeded continues the flow.
		if (!FBInitialized)
		{
			//Initialize our Facebook component
			FacebookAndroid.init(APPLICATION_ID);
			FBInitialized = true;
			Log("Initialized Facebook");
		}
		
		string[] permissions = new string[] { "publish_actions", "user_games_activity" };
		FacebookAndroid.loginWithRequestedPermissions(permissions);
		
		Log("Logging in with permissions...");
	}
	
	void PostTwitterClicked()
	{
		BindTwitterEvents();
		
		ShowSpinner("Posting to Twitter...");
		
		Log("Twitter button pressed.");
		// The first press only initialises; twitterInitializedEvent then posts or asks for login.
		// Later presses make that check here directly.
		if (!TwitterInitialized)
		{
			TwitterInitialized = true;
			TwitterAndroid.init(CONSUMER_KEY, CONSUMER_SECRET);	
		}
		else
		{
			if (TwitterAndroid.isLoggedIn())
			{
				TwitterAndroid.postUpdate(TWITTER_MESSAGE);
			}
			else
			{
				TwitterAndroid.showLoginDialog();
			}
		}
	}
	
	//BINDING FACEBOOK EVENTS
	void BindFacebookEvents()
	{
		if (facebookEventsBound)
		{
			return;
		}
		facebookEventsBound = true;
		
		Log("Binding facebook events.");
		
		FacebookManager.loginSucceededEvent += 			facebookLoginSucceeded;
		FacebookManager.loginFailedEvent += 				facebookLoginFailed;
		FacebookManager.loggedOutEvent += 					facebookDidLogoutEvent;
		FacebookManager.accessTokenExtendedEvent += 		facebookDidExtendTokenEvent;
		FacebookManager.sessionInvalidatedEvent += 			facebookSessionInvalidatedEvent;
		FacebookManager.dialogCompletedEvent += 			facebookDialogCompleted;
		FacebookManager.dialogCompletedWithUrlEvent += 		facebookDialogCompletedWithUrl;
		FacebookManager.dialogDidNotCompleteEvent += 		facebookDialogDidntComplete;
		FacebookManager.dialogFailedEvent += 				facebookDialogFailed;
		FacebookManager.customRequestReceivedEvent += 		facebookReceivedCustomRequest;
		FacebookManager.customRequestFailedEvent += 		facebookCustomRequestFailed;
	}
	
	// UNBINDING FACEBOOK EVENTS
	void UnbindFacebookEvents()
	{
		// Returns at once when nothing is bound, so the close and destroy paths can call it
		// unconditionally.
		if (!facebookEventsBound)
		{
			return;
		}
		facebookEventsBound = false;
		
		Log("Unbinding facebook events.");
		
		FacebookManager.loginSucceededEvent -= 				facebookLoginSucceeded;
		FacebookManager.loginFailedEvent -= 				facebookLoginFailed;
		FacebookManager.loggedOutEvent -= 					facebookDidLogoutEvent;
		FacebookManager.accessTokenExtendedEvent -=			facebookDidExtendTokenEvent;
		FacebookManager.sessionInvalidatedEvent -= 			facebookSessionInvalidatedEvent;
		FacebookManager.dialogCompletedEvent -= 			facebookDialogCompleted;
		FacebookManager.dialogCompletedWithUrlEvent -=		facebookDialogCompletedWithUrl;
		FacebookManager.dialogDidNotCompleteEvent -=		facebookDialogDidntComplete;
		FacebookManager.dialogFailedEvent -=				facebookDialogFailed;
		FacebookManager.customRequestReceivedEvent -= 		facebookReceivedCustomRequest;
		FacebookManager.customRequestFailedEvent -= 		facebookCustomRequestFailed;
	}
	
	//FACEBOOK LISTENERS
	void facebookCustomRequestFailed(string error)
	{
		Log("facebookCustomRequestFailed failed: " + error);
		HideSpinner();
	}
	
	void facebookDialogCompleted()
	{
		Log("facebookDialogCompleted");
	}
	
	void facebookDialogCompletedWithUrl(string url)
	{
		Log("facebookDialogCompletedWithUrl: " + url);
		// Logs out after every dialog. Only a non-empty URL counts as a completed post and earns
		// the reward.
		FacebookAndroid.logout();
		
		if (!string.IsNullOrEmpty(url))
		{
			RewardForSocialSharing();
		}
	}
	
	void facebookDialogDidntComplete()
	{
		Log("facebookDialogDidntComplete");
		FBButtonPressed = false;
		HideSpinner();
	}
	
	void facebookDialogFailed(string error)
	{
		Log("facebookDialogFailed: " + error);
		FBButtonPressed = false;
		HideSpinner();
	}
	
	void facebookDidExtendTokenEvent(System.DateTime newExpiry)
	{
		Log("facebookDidExtendTokenEvent: " + newExpiry);
		HideSpinner();
	}
	
	void facebookDidLogoutEvent()
	{
		Log("facebookDidLogoutEvent");
		FBButtonPressed = false;
		HideSpinner();
	}
	
	void facebookLoginFailed(string error)
	{
		Log("facebookLoginFailed: " + error);
		FBButtonPressed = false;
		HideSpinner();
	}
	
	void facebookLoginSucceeded()
	{
		Log("facebookLoginSucceeded");
		
		ShowSpinner("Posting to Facebook...");
		
		// Opens the feed dialog with the app's link, picture, name, caption and description;
		// facebookDialogCompletedWithUrl handles the result.
		Dictionary<string, string> data = new Dictionary<string, string>();
		data.Add("link", APP_PAGE_URL);
		data.Add("picture", APP_LOGO_URL);
		data.Add("name", APP_NAME);
		data.Add("caption", APP_CAPTION);
		data.Add("description", APP_DESCRIPTION);
		FacebookAndroid.showDialog("stream.publish", data);
		
	}
	
	void facebookReceivedCustomRequest(object obj)
	{
		Log("facebookReceivedCustomRequest");
		HideSpinner();
	}
	
	void facebookSessionInvalidatedEvent()
	{
		Log("facebookSessionInvalidatedEvent");
		HideSpinner();
	}
	
	/////////////////////////////////
	
	void HideSocialWindow(bool hideForever)
	{
		if (hideForever)
		{
			Log("Remembering to never show social dialog again.");
			PlayerPrefs.SetInt(CAN_SHOW_SOCIAL_NAG, 0);
		}
		
		// Handlers are removed whenever the window closes, so a later share press binds them
		// afresh.
		this.UnbindFacebookEvents();
		this.UnbindTwitterEvents();
		
		Log("Hiding Social Dialog");
		// Restores the UI that ShowSocialWindow hid; null entries are skipped.
		for (int i = 0; i < UIToHide.Length; i++)
		{
			if (UIToHide[i] != null)
			{
				UIToHide[i].SetActiveRecursively(true);
			}
		}
		
		socialMessage.SetActiveRecursively(false);
	}
	
	void HideSpinner()
	{
		// Returns the label to the text saved by Init and brings back all four buttons.
		text.Text = defaultText;
		buttonFacebook.SetActiveRecursively(true);
		buttonTwitter.SetActiveRecursively(true);
		buttonNever.SetActiveRecursively(true);
		buttonNotNow.SetActiveRecursively(true);
		spinner.SetActiveRecursively(false);
	}
	
	void RewardForSocialSharing()
	{
		Log("Rewarding user for sharing.");
		
		// Pays monyToReward coins, then closes the prompt with hideForever set, so the player is
		// never asked again after one share.
		Wallet.AddAndCommitMoney(monyToReward, moneyLabel);
		purchaseSound.Play();
		Achievement.Instance.SocialAchievement();
		
		Log("Success");
				
		HideSocialWindow(true);
	}
	
	void ShowSpinner( string spinnerText )
	{
		text.Text = spinnerText.ToUpper();
		
		buttonFacebook.SetActiveRecursively(false);
		buttonTwitter.SetActiveRecursively(false);
		buttonNever.SetActiveRecursively(false);
		buttonNotNow.SetActiveRecursively(false);
		spinner.SetActiveRecursively(true);
	}
	
	void ShowSocialWindow()
	{
		for (int i = 0; i < UIToHide.Length; i++)
		{
			if (UIToHide[i] != null)
			{
				UIToHide[i].SetActiveRecursively(false);
			}
		}
		
		socialMessage.SetActiveRecursively(true);
		// Resets to the idle state, so the buttons are visible and the label shows the default
		// text.
		HideSpinner();
	}
	
	#region Mono Implementation
	void OnDestroy()
	{
		UnbindFacebookEvents();
		UnbindTwitterEvents();
	}
	
	public void Init()
	{
		defaultText = text.Text;
		
		// With the defaults, the first call stores 2, and the prompt shows on the fourth call,
		// when the count reaches 5. The target then moves to 9, so the prompt shows on every
		// fourth call after that.
		if (PlayerPrefs.GetInt(CAN_SHOW_SOCIAL_NAG, 1) == 1)
		{
			int loadCounter = PlayerPrefs.GetInt( SOCIAL_LOAD_NUMBER, 1);
			
			int nagTargetLoadCount = PlayerPrefs.GetInt(SOCIAL_NAG_LOAD_TARGET, 5);
			var incrementedLoadCount = loadCounter+1;
			
			PlayerPrefs.SetInt(SOCIAL_LOAD_NUMBER, incrementedLoadCount);
			
			if (incrementedLoadCount == nagTargetLoadCount)
			{
				PlayerPrefs.SetInt(SOCIAL_NAG_LOAD_TARGET, nagTargetLoadCount+4);
				ShowSocialWindow();
			}
		}

		// Shows the prompt regardless of the saved counters and the never flag.
		if (forceGoSocial)
		{
			ShowSocialWindow();
		}
	}
	
	void BindTwitterEvents()
	{
		if ( twitterEventsBound)
		{
			return;
		}
		
		twitterEventsBound = true;
		
		Log("Binding twitter events.");
		TwitterAndroidManager.loginDidFailEvent += 		TwitterAndroidManager_loginDidFailEvent;
		TwitterAndroidManager.loginDidSucceedEvent += 	TwitterAndroidManager_loginDidSucceedEvent;
		TwitterAndroidManager.requestFailedEvent += 	TwitterAndroidManager_requestFailedEvent;
		TwitterAndroidManager.requestSucceededEvent += 	TwitterAndroidManager_requestSucceededEvent;
		TwitterAndroidManager.twitterInitializedEvent += TwitterAndroidManager_twitterInitializedEvent;
	}
	
	void UnbindTwitterEvents()
	{
		if (!twitterEventsBound)
		{
			return;
		}
		twitterEventsBound = false;
		
		Log("Unbinding twitter events.");
		TwitterAndroidManager.loginDidFailEvent -= 		TwitterAndroidManager_loginDidFailEvent;
		TwitterAndroidManager.loginDidSucceedEvent -= 	TwitterAndroidManager_loginDidSucceedEvent;
		TwitterAndroidManager.requestFailedEvent -= 	TwitterAndroidManager_requestFailedEvent;
		TwitterAndroidManager.requestSucceededEvent -= 	TwitterAndroidManager_requestSucceededEvent;
		TwitterAndroidManager.twitterInitializedEvent -= TwitterAndroidManager_twitterInitializedEvent;
	}
	
	void TwitterAndroidManager_loginDidFailEvent (string obj)
	{
		Log("TwitterAndroidManager_loginDidFailEvent, obj = "+obj);
		
		// A failed login only restores the buttons, so the window stays open for another try.
		HideSpinner();
	}
	
	void TwitterAndroidManager_loginDidSucceedEvent (string obj)
	{
		Log("TwitterAndroidManager_loginDidSucceedEvent");
		
		ShowSpinner("Posting to Twitter");
		
		TwitterAndroid.postUpdate(TWITTER_MESSAGE);
	}
	
	void TwitterAndroidManager_requestFailedEvent (string obj)
	{
		// Twitter request failed. Error is generally handled by the plugin itself so if you have nothing to say above
		// that logging out of there is no further processing that needs to be done for a request failure.
		Log("Twitter requestFailedEvent. Error: " + obj);
		
		HideSpinner();
	}
	
	void TwitterAndroidManager_requestSucceededEvent (object obj)
	{
		Log("Twitter Android Request Succeeded Event");
		bool wasSuccessful = true;
		bool containsTag = true;
		
		// Only a Hashtable response is inspected. An "error" key marks failure, and the request
		// text is searched for the hashtag with '#' percent-encoded as %23.
		if (obj.GetType () == typeof(System.Collections.Hashtable)) {
			System.Collections.Hashtable response = (System.Collections.Hashtable)obj;
			wasSuccessful = (! response.ContainsKey ("error"));
			if (response.ContainsKey ("request")) {
				containsTag = response ["request"].ToString ().Contains ("%23zomnomnom");
			}
		}
		
		Log("Tweet Successful? " + wasSuccessful.ToString() );
		Log("Tweet has znn hashtag? " + containsTag.ToString());
		
		// The reward is paid whatever the two flags say.
		RewardForSocialSharing();
		Log("Twitter requestSucceededEvent!");
		TwitterAndroid.logout();
	}
	
	void TwitterAndroidManager_twitterInitializedEvent ()
	{
		Log("Twitter has been initialized!");
		// Reached after the first initialisation from PostTwitterClicked. It posts straight away
		// if a session already exists; otherwise it opens the login dialog, whose success handler
		// posts.
		if (TwitterAndroid.isLoggedIn())
		{
			TwitterAndroid.postUpdate(TWITTER_MESSAGE);
		}
		else
		{
			TwitterAndroid.showLoginDialog();
		}
	}
	
	#endregion
}
