/*
 * Holds the game's shared state in static fields: equipped weapon IDs with lazy defaults,
 * difficulty, the level list, the current level and wave, and zombie prefabs. Pausing goes through
 * Pause or the Paused setter. Both tell every registered IPausable the new state and the seconds
 * since the previous change. SetLevelID stores the highest level reached in PlayerPrefs and then
 * runs the achievement checks. ResetGame wipes PlayerPrefs but writes back the achievement data,
 * and after a finished game it restores money, earnings and owned items through SaveState. Setting
 * Levels tries to begin the level once the player, level manager and spawn area singletons exist.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameManager {
    public const int TUTORIAL_WEAPON_ID = 2001;
    
    private const string PREF_MONEY = "MONEY";
    
    private const string PREF_MONEY_EARNED = "MONEY_EARNED";
    
    private const string PREF_LEVEL = "LEVEL";
    
    private const string PREF_OWNED = "OWNED";
    
    private const string PREF_ACHIEVEMENT_COUNT = "ACHIEVEMENT_COUNT";
    
    private const string PREF_GAME_COMPLETED = "GameCompleted";
    
    private static bool m_paused = false;
    
    private static bool m_mainPlayerPaused = false;
    
    private static int m_levelID = 44;
    
    private static int m_waveID = 0;
    
    /// <summary>
    /// A value of -1 means no weapon has been chosen yet; the handgun and melee getters swap it for
    /// the default the first time they are read.
    /// </summary>
    private static int m_currentHandgunID = -1;
    
    private static int m_currentSpecialWeaponID = -1;
    
    private static int m_currentMeleeWeaponID = -1;
    
    private static int m_defaultHandgunID = 1;
    
    private static int m_defaultSpecialWeaponID = -1;
    
    private static int m_defaultMeleeWeaponID = 1001;
    
    private static int m_difficultyLevel = 0;
    
    private static List<Level> m_levels = new List<Level>();
    
    private static ZombieBase[] m_zombiePrefabs = null;
    
    private static List<IPausable> m_iPausableList = new List<IPausable>();
    
    private static IPausable m_mainPlayerIPausable = null;
    
    /// <summary>
    /// Holds the Time.time of the last pause-state change, so listeners can be told how long the
    /// previous state lasted.
    /// </summary>
    private static float pauseTime = 0f;
    
    private GameManager ()
    {
    }
    
    /// <summary>
    /// The instance is built by Nested's static constructor the first time this property is read,
    /// and the runtime's type initialisation makes that happen once.
    /// </summary>
    public static GameManager Instance
    {
        get
        {
            return Nested.instance;
        }
    }
    
    public static int CurrentHandgunID
    {
        get
        {
            if (m_currentHandgunID == -1) {
                m_currentHandgunID = m_defaultHandgunID;
            }
            return m_currentHandgunID;
        }
        set
        {
            m_currentHandgunID = value;
        }
    }
    
    public static int CurrentMeleeWeaponID
    {
        get
        {
            if (m_currentMeleeWeaponID == -1) {
                m_currentMeleeWeaponID = m_defaultMeleeWeaponID;
            }
            return m_currentMeleeWeaponID;
        }
        set
        {
            m_currentMeleeWeaponID = value;
        }
    }
    
    public static int CurrentSpecialWeaponID
    {
        // Unlike the handgun and melee getters, this returns the stored value as it is, including
        // -1, with no fallback to the default.
        get
        {
            return m_currentSpecialWeaponID;
        }
        set
        {
            m_currentSpecialWeaponID = value;
        }
    }
    
    public static int DefaultHandgunID
    {
        get
        {
            return m_defaultHandgunID;
        }
    }
    
    public static int DefaultMeleeWeaponID
    {
        get
        {
            return m_defaultMeleeWeaponID;
        }
    }
    
    public static int DefaultSpecialWeaponID
    {
        get
        {
            return m_defaultSpecialWeaponID;
        }
        set
        {
            m_defaultSpecialWeaponID = value;
        }
    }
    
    public static int DifficultyLevel
    {
        get
        {
            return m_difficultyLevel;
        }
        set
        {
            // Negative input is clamped, so setting -3 stores 0.
            if (value < 0) {
                value = 0;
            }
            m_difficultyLevel = value;
        }
    }
    
    public static Level Level
    {
        get
        {
            // LevelID must index into Levels, or this throws.
            return Levels[LevelID];
        }
    }
    
    public static List<Level> Levels
    {
        get
        {
            return m_levels;
        }
        set
        {
            m_levels = value;
            // Assigning level data may start the level at once if the scene singletons already
            // exist.
            TryStartGame();
        }
    }
    
    public static int LevelID
    {
        get
        {
            return m_levelID;
        }
        set
        {
            m_levelID = value;
        }
    }
    
    public static int MaxLevelID
    {
        get
        {
            // Highest level saved so far, or 0 when nothing has been saved.
            return PlayerPrefs.GetInt (PREF_LEVEL, 0);
        }
    }
    
    public static bool Paused
    {
        get
        {
            return m_paused;
        }
        set
        {
            m_paused = value;
            // The elapsed time is how long the previous state lasted. For example, paused at 10s
            // and resumed at 25s, each listener gets 15.
            m_iPausableList.ForEach (delegate(IPausable i) {
                i.OnPauseChanged(m_paused, Time.time - pauseTime);
            });
            // Updated only after notifying, so the listeners get the interval that is ending.
            pauseTime = Time.time;
        }
    }
    
    public static bool MainPlayerPaused
    {
        get
        {
            return m_mainPlayerPaused;
        }
    }
    
    public static EnemyWave Wave
    {
        get
        {
            // Both the level index and m_waveID must be in range.
            return Levels[LevelID].Waves[m_waveID];
        }
    }
    
    public static int WaveID
    {
        get
        {
            return m_waveID;
        }
        set
        {
            m_waveID = value;
        }
    }
    
    public static ZombieBase[] ZombiePrefabs
    {
        get
        {
            return m_zombiePrefabs;
        }
        set
        {
            m_zombiePrefabs = value;
        }
    }
    
    public static void LoadGameScene ()
    {
        Application.LoadLevel (LoadingManager.LVL_BATTLEGROUND);
    }
    
    public static void LoadStoreScene ()
    {
        Application.LoadLevel ("WeaponStore");
    }
    
    public static bool Pause (bool paused, bool PauseMainPlayer)
    {
        // A main-player object must be registered first. The player is notified before the Paused
        // setter updates pauseTime, so the player and the other listeners get the same interval.
        if (PauseMainPlayer) {
            m_mainPlayerIPausable.OnPauseChanged(paused, Time.time - pauseTime);
            m_mainPlayerPaused = paused;
        }
        Paused = paused;
        return m_paused;
    }
    
    public static void RegisterInterface (IPausable interfaceObject)
    {
        // The list allows duplicates, so an object registered twice is notified twice per change.
        m_iPausableList.Add (interfaceObject);
    }
    
    public static void RegisterMainPlayerIPausable (IPausable interfaceObject)
    {
        m_mainPlayerIPausable = interfaceObject;
    }
    
    public static void ResetGame (bool gameComplete)
    {
        // Int values go into intPrefs and string values into stringPrefs. Both must be captured
        // before DeleteAll and written back afterwards.
        var intPrefs = new Dictionary<string, int>();
        var stringPrefs = new Dictionary<string, string>();
        
        int money;
        int moneyEarned;
        string owned;
        
        // Money, earnings and owned items are read before the wipe so they can be restored below
        // when the game is complete.
        money = SaveState.Money;
        moneyEarned = SaveState.MoneyEarned;
        owned = SaveState.Owned;
        
        
        if (gameComplete) {
            intPrefs.Add (PREF_MONEY, PlayerPrefs.GetInt (PREF_MONEY, 0));
            intPrefs.Add (PREF_MONEY_EARNED, PlayerPrefs.GetInt (PREF_MONEY_EARNED, 0));
            intPrefs.Add (PREF_LEVEL, 1);
            
            stringPrefs.Add (PREF_OWNED, PlayerPrefs.GetString (PREF_OWNED, string.Empty));
        }
        intPrefs = Achievement.Instance.GetPersistedAchievements ();
        // The count of unviewed achievements and the game-completed flag also survive the reset.
        intPrefs.Add (PREF_ACHIEVEMENT_COUNT, Achievement.Instance.AchievementsNotViewed);
        intPrefs.Add (PREF_GAME_COMPLETED, PlayerPrefs.GetInt (PREF_GAME_COMPLETED, 0));
        
        // Removes every saved key, so anything not collected above is lost.
        PlayerPrefs.DeleteAll ();
        
        foreach (KeyValuePair<string, int> entry in intPrefs) {
            PlayerPrefs.SetInt (entry.Key, entry.Value);
        }
        
        foreach (KeyValuePair<string, string> entry in stringPrefs) {
            PlayerPrefs.SetString (entry.Key, entry.Value);
        }
        
        m_currentHandgunID = m_defaultHandgunID;
        m_currentMeleeWeaponID = m_defaultMeleeWeaponID;
        // After a finished game the special weapon slot starts with the tutorial weapon instead of
        // the default.
        m_currentSpecialWeaponID = gameComplete ? TUTORIAL_WEAPON_ID : m_defaultSpecialWeaponID;
        
        if (gameComplete) {
            SaveState.Level = 1;
            SaveState.Money = money;
            SaveState.MoneyEarned = moneyEarned;
            SaveState.Owned = owned;
            SaveState.EquippedSpecialWeaponID = TUTORIAL_WEAPON_ID;
        }
        
        // The current level is reloaded from the saved LEVEL key, which is 0 when the key is
        // absent.
        m_levelID = PlayerPrefs.GetInt (PREF_LEVEL, 0);
        m_waveID = 0;
        
        ItemsOwnedList.Instance.RefreshList ();
    }
    
    public static void Save ()
    {
    }
    
    public static void SetLevelID (int levelID)
    {
        // The saved maximum only ever rises. With 3 saved, levelID 5 stores 5, while levelID 2
        // leaves 3 and still becomes the current level. Out-of-range IDs change nothing here, but
        // the wave still resets and the achievements are still checked.
        if (levelID > -1 && levelID < m_levels.Count + 1) {
            if (PlayerPrefs.GetInt (PREF_LEVEL, 0) < levelID) {
                PlayerPrefs.SetInt (PREF_LEVEL, levelID);
            }
            m_levelID = levelID;
        }
        m_waveID = 0;
        
        Debug.Log ("Checking achievements");
        
        Achievement.Instance.Hardened ();
        Achievement.Instance.Stumblers ();
        Achievement.Instance.Runners ();
        Achievement.Instance.Kablewy ();
        Achievement.Instance.MeanAndGreen ();
        Achievement.Instance.Completion ();
    }
    
    public static void TryStartGame ()
    {
        // A call made before all three singletons exist or before levels are loaded does nothing.
        if (MainPlayer.Instance != null && LevelManager.Instance != null && SpawnArea.Instance != null && m_levels.Count != 0) {
            LevelManager.Instance.BeginLevel ();
        }
    }
    
    public static void UnregisterInterface (IPausable interfaceObject)
    {
        // Removes only the first matching entry.
        m_iPausableList.Remove (interfaceObject);
    }
    
    private class Nested
    {
        internal static readonly GameManager instance;
        
        static Nested ()
        {
            instance = new GameManager ();
        }
    }
    
}
