/*
 * Holds money, lifetime earnings and an uncommitted pending amount as static fields. Load fills
 * the first two from PlayerPrefs. AddMoney only grows the pending amount, while CommitPending and
 * AddAndCommitMoney add to both totals and call Save. Save runs the BlingBling and Hoarder
 * achievement checks before writing.
 */
using UnityEngine;

public class Wallet
{
    static int money = 0;   //money on disk
    static int moneyEarned;
    /// <summary>
    /// Filled by AddMoney; it does not reach money until CommitPending.
    /// </summary>
    static int pendingMoney;

    #region Singleton instance

    Wallet() { }

    private class Nested
    {
        // Explicit static constructor to tell C# compiler not to mark type as beforefieldinit
        static Nested() { }
        internal static readonly Wallet instance = new Wallet();
    }

    public static Wallet Instance
    {
        get { return Nested.instance; }
    }
    #endregion

    #region Money Methods
    public static void SetMoney(int amount, int totalEarned)
    {
        money = amount;
        moneyEarned = totalEarned;
    }
    public static void AddMoney(int amount)
    {
        pendingMoney += amount;
    }

    public static void AddAndCommitMoney(int amount)
    {
        money += amount;
        moneyEarned += amount;
        Save();
    }
    public static void AddAndCommitMoney(int amount, GameObject label)
    {
        iTween.PunchScale(label, new Vector3(6.0f, 6.0f, 1.0f), 1.85f);
        AddAndCommitMoney(amount);
    }

    public static void SubtractMoney(int amount)
    {
        // Only the in-memory total drops: nothing is saved and moneyEarned is unchanged. Results
        // below zero clamp to 0, so 30 minus 50 leaves 0.
        money -= amount;

        if (money < 0)
            money = 0;
    }

    public static int Money
    {
        get { return money; }
    }

    public static int MoneyEarned
    {
        get { return moneyEarned; }
    }

    public static string FormattedMoney
    {
        get { return Color.white + "$" + new Color(1.0f, 0.5f, 0.0f) + money.ToString(); }
    }
    #endregion

    #region Saving & Loading
    public static void Load()
    {
        SetMoney(PlayerPrefs.GetInt(SaveState.PlayerPrefKeys.PREF_MONEY, 0), PlayerPrefs.GetInt(SaveState.PlayerPrefKeys.PREF_MONEY_EARNED, 0));
    }

    public static void Save()
    {
		// The achievement checks run before the write, when money and moneyEarned already hold the
		// new totals.
		Achievement.Instance.BlingBling();
        Achievement.Instance.Hoarder();

        PlayerPrefs.SetInt(SaveState.PlayerPrefKeys.PREF_MONEY, Money);
        PlayerPrefs.SetInt(SaveState.PlayerPrefKeys.PREF_MONEY_EARNED, moneyEarned);
    }
    #endregion

    #region Pending Methods
    public static int PendingTransaction
    {
        get { return pendingMoney; }
    }

    public static void ClearPending()
    {
        pendingMoney = 0;
    }

    public static void CommitPending()
    {
        // pendingMoney is left as it is, so calling this twice without ClearPending adds the
        // amount twice.
        money += pendingMoney;
        moneyEarned += pendingMoney;
        Save();
    }
    #endregion
}
