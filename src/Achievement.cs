/*
 * Tracks eleven achievements through a lazily created singleton component. It keeps a dictionary
 * of each achievement's uppercased title, description and stored state, and reads every state from
 * PlayerPrefs under the achievement's ID string. The same ID strings serve as dictionary keys,
 * PlayerPrefs keys and the IDs reported to GameCenterSingleton. ProcessUnCommitedAchievements
 * reruns the check of every achievement whose stored state is AchievementState.NOTCOMITTED. Each
 * check reports 100 percent progress only when its game condition, read from PlayerStatistics,
 * Wallet or GameManager, holds. SaveAchievementState writes a state back, and
 * RefreshAchievementStatus must run afterwards for the dictionary to show it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Achievement : MonoBehaviour
{
    #region Singleton Support

    private static Achievement instance;

    /// <summary>
    /// On first access this creates a GameObject named _AchievementSingleton and adds this
    /// component to it; AddComponent runs Awake at once, so the dictionary is already filled when
    /// the getter returns.
    /// </summary>
    public static Achievement Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject container = new GameObject("_AchievementSingleton");
                instance = container.AddComponent<Achievement>();
            }

            return instance;
        }
    }

    #endregion

    #region Fields

    /// <summary>
    /// Mirror of the persisted ACHIEVEMENT_COUNT value; the property getter overwrites it from
    /// PlayerPrefs on every read.
    /// </summary>
    private int _achievementsNotViewed;

    /// <summary>
    /// Keyed by the ID constants below and rebuilt from scratch by RefreshAchievementStatus, so it
    /// holds the states as they were at the last refresh.
    /// </summary>
    private Dictionary<string, AchievementDetails> _achievements = new Dictionary<string, AchievementDetails>();

    #endregion

    #region Unity Methods

    private void Awake()
    {
        // Fills the dictionary as soon as the component exists, so the title and description
        // getters work right after Instance is first read.
        RefreshAchievementStatus();
    }

    #endregion

    #region Constants

    /// <summary>
    /// Each ID is used verbatim as the PlayerPrefs key, the dictionary key and the achievement ID
    /// sent to GameCenterSingleton, so renaming one loses its stored state.
    /// </summary>
    public static string SOCIAL = "SOCIAL";
    public static string DIVERSIFIED = "DIVERSIFIED";
    public static string HARDENED = "HARDENED";
    public static string POPULATION_CONTROL = "POPULATION_CONTROL";
    public static string STUMBLERS = "STUMBLERS";
    public static string RUNNERS = "RUNNERS";
    public static string KABLEWY = "KABLEWY";
    public static string MEAN_AND_GREEN = "MEAN_AND_GREEN";
    public static string COMPLETION = "COMPLETION";
    public static string BLING_BLING = "BLING_BLING";
    public static string HOARDER = "HOARDER";

    #endregion

    #region Methods

    private AchievementDetails CreateAchievementDetail(string key, string description, int achievedStatus)
    {
        // Uppercases both strings, so "Mean and Green" is stored as "MEAN AND GREEN"; the key
        // field holds this display title, not the ID it is filed under.
        return new AchievementDetails { key = key.ToUpper(), description = description.ToUpper(), achievedStatus = achievedStatus };
    }

    /// <summary>
    /// Returns the live dictionary rather than a copy, so callers see later refreshes and any
    /// change they make affects this component.
    /// </summary>
    public Dictionary<string, AchievementDetails> GetAchievements()
    {
        return _achievements;
    }

    public string GetAchievementTitle(string id)
    {
        AchievementDetails details;

        _achievements.TryGetValue(id, out details);

        // The result is the uppercased title; for example, GetAchievementTitle(POPULATION_CONTROL)
        // returns "POPULATION CONTROL".
        return details.key;

    }
    public string GetAchievementDescription(string id)
    {
        AchievementDetails details;

        _achievements.TryGetValue(id, out details);

        return details.description;

    }

    /// <summary>
    /// Reads the raw stored states fresh from PlayerPrefs instead of from the cached dictionary; an
    /// achievement that was never saved reads as 0.
    /// </summary>
    public Dictionary<string, int> GetPersistedAchievements()
    {
        Dictionary<string, int> achievements = new Dictionary<string, int>();
        achievements.Add(SOCIAL, PlayerPrefs.GetInt(SOCIAL, 0));
        achievements.Add(DIVERSIFIED, PlayerPrefs.GetInt(DIVERSIFIED, 0));
        achievements.Add(HARDENED, PlayerPrefs.GetInt(HARDENED, 0));
        achievements.Add(POPULATION_CONTROL, PlayerPrefs.GetInt(POPULATION_CONTROL, 0));
        achievements.Add(STUMBLERS, PlayerPrefs.GetInt(STUMBLERS, 0));
        achievements.Add(RUNNERS, PlayerPrefs.GetInt(RUNNERS, 0));
        achievements.Add(KABLEWY, PlayerPrefs.GetInt(KABLEWY, 0));
        achievements.Add(MEAN_AND_GREEN, PlayerPrefs.GetInt(MEAN_AND_GREEN, 0));
        achievements.Add(COMPLETION, PlayerPrefs.GetInt(COMPLETION, 0));
        achievements.Add(BLING_BLING, PlayerPrefs.GetInt(BLING_BLING, 0));
        achievements.Add(HOARDER, PlayerPrefs.GetInt(HOARDER, 0));

        return achievements;
    }

    #endregion

    #region Properties

    public int AchievementsNotViewed
    {
        get
        {
            // Rereads PlayerPrefs on each get, so a value written to that key elsewhere is seen
            // here; the setter writes through at once.
            _achievementsNotViewed = PlayerPrefs.GetInt("ACHIEVEMENT_COUNT", 0);

            return _achievementsNotViewed;
        }
        set
        {
            _achievementsNotViewed = value;

            PlayerPrefs.SetInt("ACHIEVEMENT_COUNT", _achievementsNotViewed);
        }
    }

    #endregion

    #region Methods

    public void RefreshAchievementStatus()
    {
        // Clearing first is required because Dictionary.Add throws on a duplicate key and this
        // method can be called more than once.
        _achievements.Clear();
        _achievements.Add(SOCIAL, CreateAchievementDetail("Social", "Spread the word of the zombie outbreak", PlayerPrefs.GetInt(SOCIAL, 0)));
        _achievements.Add(DIVERSIFIED, CreateAchievementDetail("Diversified", "Buy one chunker, shotgun and sprayer", PlayerPrefs.GetInt(DIVERSIFIED, 0)));
        _achievements.Add(HARDENED, CreateAchievementDetail("Hardened", "Beat the first 10 levels without buying anything", PlayerPrefs.GetInt(HARDENED, 0)));
        _achievements.Add(POPULATION_CONTROL, CreateAchievementDetail("Population Control", "Kill 1000 zombies", PlayerPrefs.GetInt(POPULATION_CONTROL, 0)));
        _achievements.Add(BLING_BLING, CreateAchievementDetail("Bling Bling", "Earn 200000 coins", PlayerPrefs.GetInt(BLING_BLING, 0)));
        _achievements.Add(HOARDER, CreateAchievementDetail("Hoarder", "Have 30000 coins in your possession", PlayerPrefs.GetInt(HOARDER, 0)));
        _achievements.Add(STUMBLERS, CreateAchievementDetail("Stumblers", "Complete levels 1-10", PlayerPrefs.GetInt(STUMBLERS, 0)));
        _achievements.Add(RUNNERS, CreateAchievementDetail("Runners", "Complete levels 11-20", PlayerPrefs.GetInt(RUNNERS, 0)));
        _achievements.Add(KABLEWY, CreateAchievementDetail("Kablewy", "Complete levels 21-30", PlayerPrefs.GetInt(KABLEWY, 0)));
        _achievements.Add(MEAN_AND_GREEN, CreateAchievementDetail("Mean and Green", "Complete levels 31-40", PlayerPrefs.GetInt(MEAN_AND_GREEN, 0)));
        _achievements.Add(COMPLETION, CreateAchievementDetail("Completion", "Complete the game", PlayerPrefs.GetInt(COMPLETION, 0)));
    }

    /// <summary>
    /// Each check below runs only when its stored state equals NOTCOMITTED. The checks report
    /// progress but write no state, so the stored value stays the same until SaveAchievementState
    /// is called.
    /// </summary>
    public void ProcessUnCommitedAchievements()
    {
        if (PlayerPrefs.GetInt(SOCIAL, 0) == (int)AchievementState.NOTCOMITTED)
        {
            SocialAchievement();
        }

        if (PlayerPrefs.GetInt(DIVERSIFIED, 0) == (int)AchievementState.NOTCOMITTED)
        {
            DiversifiedAchievement();
        }

        if (PlayerPrefs.GetInt(HARDENED, 0) == (int)AchievementState.NOTCOMITTED)
        {
            Hardened();
        }

        if (PlayerPrefs.GetInt(POPULATION_CONTROL, 0) == (int)AchievementState.NOTCOMITTED)
        {
            PopulationControl();
        }

        if (PlayerPrefs.GetInt(BLING_BLING, 0) == (int)AchievementState.NOTCOMITTED)
        {
            BlingBling();
        }

        if (PlayerPrefs.GetInt(HOARDER, 0) == (int)AchievementState.NOTCOMITTED)
        {
            Hoarder();
        }

        if (PlayerPrefs.GetInt(STUMBLERS, 0) == (int)AchievementState.NOTCOMITTED)
        {
            Stumblers();
        }

        if (PlayerPrefs.GetInt(RUNNERS, 0) == (int)AchievementState.NOTCOMITTED)
        {
            Runners();
        }

        if (PlayerPrefs.GetInt(KABLEWY, 0) == (int)AchievementState.NOTCOMITTED)
        {
            Kablewy();
        }

        if (PlayerPrefs.GetInt(MEAN_AND_GREEN, 0) == (int)AchievementState.NOTCOMITTED)
        {
            MeanAndGreen();
        }

        if (PlayerPrefs.GetInt(COMPLETION, 0) == (int)AchievementState.NOTCOMITTED)
        {
            Completion();
        }
    }

    /// <summary>
    /// Reports unconditionally, unlike every other check here.
    /// </summary>
    public void SocialAchievement()
    {
        GameCenterSingleton.Instance.ReportAchievementProgress(SOCIAL, 100f);
    }

    public void DiversifiedAchievement()
    {
        // All three purchase flags must be true; if any one is false, nothing is reported.
        if (PlayerStatistics.MeleePurchased == true && PlayerStatistics.SpecialPurchased == true && PlayerStatistics.HandGunPurchased == true)
        {
            GameCenterSingleton.Instance.ReportAchievementProgress(DIVERSIFIED, 100f);
        }
    }

    public void Hardened()
    {
        // Needs level 10 reached with WeaponPurchasedLevel still 0. It shares the level threshold
        // with Stumblers, so both report together when no weapon was bought.
        if (GameManager.LevelID >= 10 && PlayerStatistics.WeaponPurchasedLevel == 0)
        {
            GameCenterSingleton.Instance.ReportAchievementProgress(HARDENED, 100f);
        }
    }

    public void PopulationControl()
    {
        if (PlayerStatistics.TotalZombiesKilled >= 1000)
        {
            GameCenterSingleton.Instance.ReportAchievementProgress(POPULATION_CONTROL, 100f);
        }
    }

    /// <summary>
    /// Uses total coins earned, whereas Hoarder uses the current balance, so spending coins can
    /// remove eligibility only for Hoarder.
    /// </summary>
    public void BlingBling()
    {
        //200,000
        if (Wallet.MoneyEarned >= 200000)
        {
            GameCenterSingleton.Instance.ReportAchievementProgress(BLING_BLING, 100f);
        }
    }

    public void Hoarder()
    {
        //30,000
        if (Wallet.Money >= 30000)
        {
            GameCenterSingleton.Instance.ReportAchievementProgress(HOARDER, 100f);
        }
    }

    /// <summary>
    /// The level checks only compare LevelID against a floor. LevelID 25 passes Stumblers (10) and
    /// Runners (20) but not Kablewy (30), MeanAndGreen (40) or Completion (50).
    /// </summary>
    public void Stumblers()
    {
        //Complete the first 10 levels.
        if (GameManager.LevelID >= 10)
        {
            GameCenterSingleton.Instance.ReportAchievementProgress(STUMBLERS, 100f);
        }
    }

    public void Runners()
    {
        //Complete levels 11-20
        if (GameManager.LevelID >= 20)
        {
            GameCenterSingleton.Instance.ReportAchievementProgress(RUNNERS, 100f);
        }
    }

    public void Kablewy()
    {
        //Complete levels 21-30
        if (GameManager.LevelID >= 30)
        {
            GameCenterSingleton.Instance.ReportAchievementProgress(KABLEWY, 100f);
        }
    }

    public void MeanAndGreen()
    {
        //Complete levels 31-40
        if (GameManager.LevelID >= 40)
        {
            GameCenterSingleton.Instance.ReportAchievementProgress(MEAN_AND_GREEN, 100f);
        }
    }

    public void Completion()
    {
        //Complete the game
        if (GameManager.LevelID >= 50)
        {
            GameCenterSingleton.Instance.ReportAchievementProgress(COMPLETION, 100f);
        }
    }

    /// <summary>
    /// Stores the enum's integer value under the ID; the dictionary keeps its old value until
    /// RefreshAchievementStatus runs.
    /// </summary>
    public void SaveAchievementState(string achievementId, AchievementState state)
    {
        PlayerPrefs.SetInt(achievementId, (int)state);
    }

    #endregion
}
