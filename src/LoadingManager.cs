/*
 * Routes scene changes through a loader scene. LoadScene records the current and destination
 * scenes in static properties, then loads the Loading scene, whose script loads SceneToLoad.
 * LoadStore picks the destination from GameManager.LevelID: it inserts a story scene at indices 0,
 * 10, 20, 30 and 40, and ends the game from index 50 on.
 */
using UnityEngine;

public class LoadingManager
{
    #region Constants

    public const string LVL_MAINMENU = "MainScene";
    public const string LVL_STORY_INTRO = "StoryIntro";
    public const string LVL_STORY_SET_2 = "StorySet2";
    public const string LVL_STORY_SET_3 = "StorySet3";
    public const string LVL_STORY_SET_4 = "StorySet4";
    public const string LVL_STORY_SET_5 = "StorySet5";
    public const string LVL_STORY_END = "StoryEnd";
    public const string LVL_BATTLEGROUND = "Battleground";
    public const string LVL_STORE = "WeaponStore";
    public const string LVL_LOADER = "Loading";

    #endregion Constants

    #region Singleton
    /// <summary>
    /// Inner class to lazy assign instance of singleton.
    /// </summary>
    private class Nested
    {
        internal static readonly LoadingManager instance = new LoadingManager();
    }

    /// <summary>
    /// Private singleton constructor.
    /// </summary>
    private LoadingManager() { }

    /// <summary>
    /// Real singleton instance. Enforces laziness.
    /// </summary>
    public static LoadingManager Instance
    {
        get { return Nested.instance; }
    }
    #endregion Singleton

    #region Public Properties
    public static string SceneToLoad { get; set; }
    public static string StartingScene { get; set; }

    #endregion Public Properties

    #region Public Methods
    public static void LoadScene(string startingScene, string destinationScene)
    {
        // Both values must be set before the loader scene starts, since Loading.Start reads
        // SceneToLoad.
        StartingScene = startingScene;
        SceneToLoad = destinationScene;

        Application.LoadLevel(LVL_LOADER);
    }

    public static void LoadStore(bool SkipStory)
    {
        // SkipStory goes straight to the store, whatever the level.
        if (SkipStory)
        {
            LoadScene(Application.loadedLevelName, LVL_STORE);
            return;
        }

        Debug.Log("LOADING LEVEL " + GameManager.LevelID);

        // Only exact matches count: index 10 gives StorySet2, while 11 to 19 fall through to the
        // store.
        if (GameManager.LevelID == 0)
        {
            LoadScene(Application.loadedLevelName, LVL_STORY_INTRO);
            return;
        }
        else if (GameManager.LevelID == 10)
        {
            LoadScene(Application.loadedLevelName, LVL_STORY_SET_2);
            return;
        }
        else if (GameManager.LevelID == 20)
        {
            LoadScene(Application.loadedLevelName, LVL_STORY_SET_3);
            return;
        }
        else if (GameManager.LevelID == 30)
        {
            LoadScene(Application.loadedLevelName, LVL_STORY_SET_4);
            return;
        }
        else if (GameManager.LevelID == 40)
        {
            LoadScene(Application.loadedLevelName, LVL_STORY_SET_5);
            return;
        }
        else if (GameManager.LevelID >= 50)
        {
            // The game state is reset before the ending scene is requested.
            GameManager.ResetGame(true);
            LoadScene(Application.loadedLevelName, LVL_STORY_END);
            return;
        }
        else
        {
            LoadScene(Application.loadedLevelName, LVL_STORE);
        }
    }

    public static void LoadBattleground()
    {
        // Every load passes the current scene's name as the starting scene.
        LoadScene(Application.loadedLevelName, LVL_BATTLEGROUND);
    }

    public static void LoadMainMenu()
    {
        LoadScene(Application.loadedLevelName, LVL_MAINMENU);
    }

    #endregion Public Methods
}
