/*
 * Wraps PlayerPrefs in typed static properties, each reading and writing one key with a fixed
 * default, so an unset key reads as that default. BeatGame resets progress fields for a new run
 * but keeps money and achievements. ClearData wipes every PlayerPrefs entry, but first copies out
 * the achievement values and then writes them back. Wallet reads and writes the money keys too and
 * keeps its own in-memory copy, so Money here shows only what Wallet last saved.
 */
using UnityEngine;

public class SaveState : MonoBehaviour
{
    /// <summary>
    /// Key strings for every saved value; changing one makes data already saved under the old
    /// string unreachable.
    /// </summary>
    public class PlayerPrefKeys
    {
        /// <summary>
        /// Wallet also reads and writes MONEY and MONEY_EARNED directly through these constants.
        /// </summary>
        public const string PREF_MONEY = "MONEY";
        public const string PREF_MONEY_EARNED = "MONEY_EARNED";
        public const string PREF_LEVEL = "LEVEL";
        public const string PREF_OWNED = "OWNED";
        public const string PREF_ACHIEVEMENT_COUNT = "ACHIEVEMENT_COUNT";

        public const string PREF_GAME_COMPLETED = "GameCompleted";
        public const string PREF_AUDIO = "AUDIO";
        public const string PREF_RATE_APP = "RATE_APP";
		
		public const string PREF_HANDGUN = "HANDGUN";
		public const string PREF_RIFLE = "RIFLE";
		public const string PREF_MELEE = "MELEE";
        public const string PREF_MELEE_PURCHASED = "MELEE_PURCHASED";
        public const string PREF_SPECIAL_PURCHASED = "SPECIAL_PURCHASED";
        public const string PREF_HANDGUN_PURCHASED = "HANDGUN_PURCHASED";
		public const string PREF_WEAPON_PURCHASED_LVL = "WEAPON_PURCHASED_LVL";
		
		public const string PREF_ZOMBIES_KILLED = "ZOMBIES_KILLED";
		public const string PREF_TOTAL_BULLETS = "TOTAL_BULLETS";

        public const string PREF_CAN_SHOW_SOCIAL_NAG = "CAN_SHOW_SOCIAL_NAG";
        public const string PREF_SOCIAL_LOAD_NUMBER = "SOCIAL_LOAD_NUMBER";
        public const string PREF_SOCIAL_NAG_LOAD_TARGET = "SOCIAL_NAG_LOAD_TARGET";
		
		public const string PREF_STORE_TUTORIAL_STARTED = "STORE_TUTORIAL_STARTED";
		public const string PREF_DISPLAYED_HANDGUN_TUTORIAL = "DisplayedHandgunTutorial";
		public const string PREF_DISPLAYED_MELEE_TUTORIAL = "DisplayedMeleeTutorial";
		public const string PREF_DISPLAYED_SPECIAL_TUTORIAL = "DisplayedSpecialTutorial";
		
		//achievement connecttion at the end
		public const string PREF_ACHIEVEMENT_SOCIAL = "SOCIAL";
		public const string PREF_ACHIEVEMENT_DIVERSIFIED = "DIVERSIFIED";
		public const string PREF_ACHIEVEMENT_HARDENED = "HARDENED";
		public const string PREF_ACHIEVEMENT_POPULATION_CONTROL = "POPULATION_CONTROL";
		public const string PREF_ACHIEVEMENT_STUMBLERS = "STUMBLERS";
		public const string PREF_ACHIEVEMENT_RUNNERS = "RUNNERS";
		public const string PREF_ACHIEVEMENT_KABLEWY = "KABLEWY";
		public const string PREF_ACHIEVEMENT_MEAN_AND_GREEN = "MEAN_AND_GREEN";
		public const string PREF_ACHIEVEMENT_COMPLETION = "COMPLETION";
		public const string PREF_ACHIEVEMENT_BLING_BLING = "BLING_BLING";
		public const string PREF_ACHIEVEMENT_HOARDER = "HOARDER";

        public const string PREF_DIFFICULTY_MODIFIER = "DIFFICULTY_MODIFIER";
    }

    #region Properties
    public static int Money
    {
        // Reads 0 when nothing is saved; Wallet.Load starts from this same stored value.
        get { return PlayerPrefs.GetInt(PlayerPrefKeys.PREF_MONEY, 0); }
        set { PlayerPrefs.SetInt(PlayerPrefKeys.PREF_MONEY, value); }
    }
    public static int MoneyEarned
    {
        // Wallet's commits add to this too, but its SubtractMoney does not lower it.
        get { return PlayerPrefs.GetInt(PlayerPrefKeys.PREF_MONEY_EARNED, 0); }
        set { PlayerPrefs.SetInt(PlayerPrefKeys.PREF_MONEY_EARNED, value); }
    }
    public static int Level
    {
        // Reads 0 when unset, while BeatGame writes 1.
        get { return PlayerPrefs.GetInt(PlayerPrefKeys.PREF_LEVEL, 0); }
        set { PlayerPrefs.SetInt(PlayerPrefKeys.PREF_LEVEL, value); }
    }
    public static string Owned
    {
        // Kept as a single string, which is empty when unset.
        get { return PlayerPrefs.GetString(PlayerPrefKeys.PREF_OWNED, string.Empty); }
        set { PlayerPrefs.SetString(PlayerPrefKeys.PREF_OWNED, value); }
    }
    public static int UnviewedAchievementCount
    {
        // Shares its key with AchievementCount, so the two properties read and write the same
        // stored number.
        get { return PlayerPrefs.GetInt(PlayerPrefKeys.PREF_ACHIEVEMENT_COUNT, 0); }
        set { PlayerPrefs.SetInt(PlayerPrefKeys.PREF_ACHIEVEMENT_COUNT, value); }
    }
	
	public static int EquippedHandgunID
    {
        // When unset, falls back to GameManager's default handgun rather than 0.
        get {return PlayerPrefs.GetInt(PlayerPrefKeys.PREF_HANDGUN, GameManager.DefaultHandgunID);}
        set { PlayerPrefs.SetInt(PlayerPrefKeys.PREF_HANDGUN, value); }
    }
	
	public static int EquippedMeleeWeaponID
    {
        // Uses the same fallback pattern, with the default melee weapon.
        get { return PlayerPrefs.GetInt(PlayerPrefKeys.PREF_MELEE, GameManager.DefaultMeleeWeaponID); }
        set { PlayerPrefs.SetInt(PlayerPrefKeys.PREF_MELEE, value); }
    }
	
	public static int EquippedSpecialWeaponID
    {
        // Stored under the RIFLE key rather than a key named for special weapons; reads 0 when
        // unset.
        get { return PlayerPrefs.GetInt(PlayerPrefKeys.PREF_RIFLE, 0); }
        set { PlayerPrefs.SetInt(PlayerPrefKeys.PREF_RIFLE, value); }
    }
	
	public static int WeaponPurchasedLevel
    {
        get { return PlayerPrefs.GetInt(PlayerPrefKeys.PREF_WEAPON_PURCHASED_LVL, 0); }
		set { PlayerPrefs.SetInt(PlayerPrefKeys.PREF_WEAPON_PURCHASED_LVL, value); }
	}

    public static int SocialNagLoadTarget
    {
        // BeatGame sets this back to 0.
        get { return PlayerPrefs.GetInt(PlayerPrefKeys.PREF_SOCIAL_NAG_LOAD_TARGET, 0); }
        set { PlayerPrefs.SetInt(PlayerPrefKeys.PREF_SOCIAL_NAG_LOAD_TARGET, value); }
    }
	
	public static int AchievementSocial
	{
		// Each achievement property below keeps one int under its own key and reads 0 when unset;
		// ClearData carries all of them across a wipe.
		get { return PlayerPrefs.GetInt(PlayerPrefKeys.PREF_ACHIEVEMENT_SOCIAL, 0);}
		set { PlayerPrefs.SetInt(PlayerPrefKeys.PREF_ACHIEVEMENT_SOCIAL, value); }
	}
	
	public static int AchievementDiversified
	{
		get { return PlayerPrefs.GetInt(PlayerPrefKeys.PREF_ACHIEVEMENT_DIVERSIFIED, 0);}
		set { PlayerPrefs.SetInt(PlayerPrefKeys.PREF_ACHIEVEMENT_DIVERSIFIED, value); }
	}
	
	public static int AchievementHardened
	{
		get { return PlayerPrefs.GetInt(PlayerPrefKeys.PREF_ACHIEVEMENT_HARDENED, 0);}
		set { PlayerPrefs.SetInt(PlayerPrefKeys.PREF_ACHIEVEMENT_HARDENED, value); }
	}
	
	public static int AchievementPopulationControl
	{
		get { return PlayerPrefs.GetInt(PlayerPrefKeys.PREF_ACHIEVEMENT_POPULATION_CONTROL, 0);}
		set { PlayerPrefs.SetInt(PlayerPrefKeys.PREF_ACHIEVEMENT_POPULATION_CONTROL, value); }
	}
	
	public static int AchievementStumblers
	{
		get { return PlayerPrefs.GetInt(PlayerPrefKeys.PREF_ACHIEVEMENT_STUMBLERS, 0);}
		set { PlayerPrefs.SetInt(PlayerPrefKeys.PREF_ACHIEVEMENT_STUMBLERS, value); }
	}
	
	public static int AchievementRunners
	{
		get { return PlayerPrefs.GetInt(PlayerPrefKeys.PREF_ACHIEVEMENT_RUNNERS, 0);}
		set { PlayerPrefs.SetInt(PlayerPrefKeys.PREF_ACHIEVEMENT_RUNNERS, value); }
	}
	
	public static int AchievementKablewy
	{
		get { return PlayerPrefs.GetInt(PlayerPrefKeys.PREF_ACHIEVEMENT_KABLEWY, 0);}
		set { PlayerPrefs.SetInt(PlayerPrefKeys.PREF_ACHIEVEMENT_KABLEWY, value); }
	}
	
	public static int AchievementMeanAndGreen
	{
		get { return PlayerPrefs.GetInt(PlayerPrefKeys.PREF_ACHIEVEMENT_MEAN_AND_GREEN, 0);}
		set { PlayerPrefs.SetInt(PlayerPrefKeys.PREF_ACHIEVEMENT_MEAN_AND_GREEN, value); }
	}
	
	public static int AchievementCompletion
	{
		get { return PlayerPrefs.GetInt(PlayerPrefKeys.PREF_ACHIEVEMENT_COMPLETION, 0);}
		set { PlayerPrefs.SetInt(PlayerPrefKeys.PREF_ACHIEVEMENT_COMPLETION, value); }
	}
	
	public static int AchievementBlingBling
	{
		get { return PlayerPrefs.GetInt(PlayerPrefKeys.PREF_ACHIEVEMENT_BLING_BLING, 0);}
		set { PlayerPrefs.SetInt(PlayerPrefKeys.PREF_ACHIEVEMENT_BLING_BLING, value); }
	}

    public static int AchievementHoarder
    {
        get { return PlayerPrefs.GetInt(PlayerPrefKeys.PREF_ACHIEVEMENT_HOARDER, 0); }
        set { PlayerPrefs.SetInt(PlayerPrefKeys.PREF_ACHIEVEMENT_HOARDER, value); }
    }

    public static int AchievementCount
    {
        // Uses the same key as UnviewedAchievementCount; ClearData preserves it along with the
        // achievements.
        get { return PlayerPrefs.GetInt(PlayerPrefKeys.PREF_ACHIEVEMENT_COUNT, 0); }
        set { PlayerPrefs.SetInt(PlayerPrefKeys.PREF_ACHIEVEMENT_COUNT, value); }
    }

    public static int DifficultyModifier
    {
        // BeatGame leaves this alone and ClearData does not preserve it, so a wipe returns it to
        // 0.
        get { return PlayerPrefs.GetInt(PlayerPrefKeys.PREF_DIFFICULTY_MODIFIER, 0); }
        set { PlayerPrefs.SetInt(PlayerPrefKeys.PREF_DIFFICULTY_MODIFIER, value); }
    }

    #endregion

    /// <summary>
    /// Sets level to 1 and the equipped weapons to GameManager's defaults, with the tutorial weapon
    /// as the special weapon. Purchase level and social target go back to 0, while money,
    /// achievements and difficulty keep their saved values.
    /// </summary>
    public static void BeatGame()
    {
        Level = 1;
        EquippedHandgunID = GameManager.DefaultHandgunID;
        EquippedMeleeWeaponID = GameManager.DefaultMeleeWeaponID;
        EquippedSpecialWeaponID = GameManager.TUTORIAL_WEAPON_ID;
        WeaponPurchasedLevel = 0;
        SocialNagLoadTarget = 0;
    }
	
	//remembers achievements
	public static void ClearData()
	{
		// These values must be read before DeleteAll, because after it every getter returns its
		// default.
		int social = AchievementSocial;
		int diversified = AchievementDiversified;
		int hardened = AchievementHardened;
		int populationControl = AchievementPopulationControl;
		int stumblers = AchievementStumblers;
		int runners = AchievementRunners;
		int kablewy = AchievementKablewy;
		int meanAndGreen = AchievementMeanAndGreen;
		int completion = AchievementCompletion;
		int blingBling = AchievementBlingBling;
        int hoarder = AchievementHoarder;
        int count = AchievementCount;
		
		// Removes every PlayerPrefs key, including money, level, equipped weapons and all flags,
		// not just the keys that have properties here.
		PlayerPrefs.DeleteAll();
		//achievements
		AchievementSocial = social;
		AchievementDiversified = diversified;
		AchievementHardened = hardened;
		AchievementPopulationControl = populationControl;
		AchievementStumblers = stumblers;
		AchievementRunners = runners;
		AchievementKablewy = kablewy;
		AchievementMeanAndGreen = meanAndGreen;
		AchievementCompletion = completion;
		AchievementBlingBling = blingBling;
        AchievementHoarder = hoarder;
        AchievementCount = count;
	}
}
