// Stand-ins for the Android Facebook, Twitter and billing plug-ins. Facebook and Twitter are
// sign-in services: a local account with which init, login, posting and logout succeed and raise
// the managers' events at once. Billing answers unpaid: billing is supported, and every purchase
// comes back cancelled.
using System;
using System.Collections;
using System.Collections.Generic;

public static class FacebookManager
{
    public static event Action loginSucceededEvent;
    public static event Action<string> loginFailedEvent;
    public static event Action loggedOutEvent;
    public static event Action<DateTime> accessTokenExtendedEvent;
    public static event Action sessionInvalidatedEvent;
    public static event Action dialogCompletedEvent;
    public static event Action<string> dialogCompletedWithUrlEvent;
    public static event Action dialogDidNotCompleteEvent;
    public static event Action<string> dialogFailedEvent;
    public static event Action<object> customRequestReceivedEvent;
    public static event Action<string> customRequestFailedEvent;

    internal static void LoginSucceeded() { if (loginSucceededEvent != null) loginSucceededEvent(); }
    internal static void LoggedOut() { if (loggedOutEvent != null) loggedOutEvent(); }
    internal static void DialogCompleted(string url)
    {
        if (dialogCompletedEvent != null) dialogCompletedEvent();
        if (dialogCompletedWithUrlEvent != null) dialogCompletedWithUrlEvent(url);
    }
}

public static class FacebookAndroid
{
    private static string s_appId;
    private static bool s_loggedIn;
    private static int s_posts;

    public static void init(string appId) { s_appId = appId; }

    /// <summary>
    /// Permissions are ignored and login succeeds at once with no dialog, where the real plug-in
    /// signs in through Facebook and can fail.
    /// </summary>
    public static void loginWithRequestedPermissions(string[] permissions)
    {
        s_loggedIn = true;
        FacebookManager.LoginSucceeded();
    }

    public static void showDialog(string method, Dictionary<string, string> parameters)
    {
        // The post id comes from the app id and a local counter; nothing is posted.
        string url = s_loggedIn ? "fbconnect://success?post_id=" + s_appId + "_" + (++s_posts) : string.Empty;
        FacebookManager.DialogCompleted(url);
    }

    public static void logout()
    {
        s_loggedIn = false;
        FacebookManager.LoggedOut();
    }
}

public static class TwitterAndroidManager
{
    public static event Action<string> loginDidFailEvent;
    public static event Action<string> loginDidSucceedEvent;
    public static event Action<string> requestFailedEvent;
    public static event Action<object> requestSucceededEvent;
    public static event Action twitterInitializedEvent;

    internal static void Initialized() { if (twitterInitializedEvent != null) twitterInitializedEvent(); }
    internal static void LoggedIn(string user) { if (loginDidSucceedEvent != null) loginDidSucceedEvent(user); }
    internal static void RequestSucceeded(object response) { if (requestSucceededEvent != null) requestSucceededEvent(response); }
}

public static class TwitterAndroid
{
    private static bool s_loggedIn;

    /// <summary>
    /// Both keys are ignored and initialization is reported at once.
    /// </summary>
    public static void init(string consumerKey, string consumerSecret) { TwitterAndroidManager.Initialized(); }
    public static bool isLoggedIn() { return s_loggedIn; }

    public static void showLoginDialog()
    {
        s_loggedIn = true;
        TwitterAndroidManager.LoggedIn("local player");
    }

    public static void postUpdate(string status)
    {
        // Nothing is sent to Twitter; success is raised even without a login.
        Hashtable response = new Hashtable();
        response["request"] = "status=" + Uri.EscapeDataString(status);
        TwitterAndroidManager.RequestSucceeded(response);
    }

    public static void logout() { s_loggedIn = false; }
}

public static class IABAndroidManager
{
    public static event Action<bool> billingSupportedEvent;
    public static event Action<string> purchaseCancelledEvent;
    public static event Action<string> purchaseFailedEvent;
    public static event Action<string> purchaseRefundedEvent;
    public static event Action<string, string> purchaseSignatureVerifiedEvent;
    public static event Action<string> purchaseSucceededEvent;
    public static event Action transactionsRestoredEvent;
    public static event Action<string> transactionRestoreFailedEvent;

    internal static void BillingSupported(bool supported) { if (billingSupportedEvent != null) billingSupportedEvent(supported); }
    internal static void PurchaseCancelled(string productId) { if (purchaseCancelledEvent != null) purchaseCancelledEvent(productId); }
}

public static class IABAndroid
{
    public static void init(string publicKey) { IABAndroidManager.BillingSupported(true); }
    /// <summary>
    /// No store is reached: every purchase is reported cancelled.
    /// </summary>
    public static void purchaseProduct(string productId) { IABAndroidManager.PurchaseCancelled(productId); }
}
