using UnityEngine;

/// <summary>
/// Connects the game to Game Center through Unity's Social API: signs the local user in, shows the
/// achievements UI and reports achievement progress. An achievement is shown and counted the first
/// time it is earned; it is saved as ACHIEVED once Game Center takes the report, and as NOTCOMITTED
/// until then, so that Achievement.ProcessUnCommitedAchievements reports it again later.
/// </summary>
public sealed class GameCenterSingleton
{
    #region Singleton

    /// <summary>
    /// Inner class to lazy assign instance of singleton.
    /// </summary>
    private class Nested
    {
        internal static readonly GameCenterSingleton instance = new GameCenterSingleton();
    }

    /// <summary>
    /// Private singleton constructor.
    /// </summary>
    private GameCenterSingleton() { }

    /// <summary>
    /// Real singleton instance. Enforces laziness.
    /// </summary>
    public static GameCenterSingleton Instance
    {
        get { return Nested.instance; }
    }

    #endregion Singleton

    #region Public Methods

    public void Initialize()
    {
        if (!IsUserAuthenticated())
        {
            Social.localUser.Authenticate(delegate(bool success)
            {
                Debug.Log("Game Center authentication " + (success ? "succeeded" : "failed"));
            });
        }
    }

    public bool IsUserAuthenticated()
    {
        return Social.localUser.authenticated;
    }

    public void ShowAchievementUI()
    {
        Social.ShowAchievementsUI();
    }

    public void ReportAchievementProgress(string achievementId, float progress)
    {
        int state = PlayerPrefs.GetInt(achievementId, (int)AchievementState.NOTCOMPLETE);

        if (state == (int)AchievementState.ACHIEVED)
        {
            return;
        }

        if (state == (int)AchievementState.NOTCOMPLETE)
        {
            if (AchievementDisplay.Instance != null)
            {
                AchievementDisplay.Instance.Show(Achievement.Instance.GetAchievementTitle(achievementId));
            }

            Achievement.Instance.AchievementsNotViewed++;
        }

        Achievement.Instance.SaveAchievementState(achievementId, AchievementState.NOTCOMITTED);

        if (IsUserAuthenticated())
        {
            Social.ReportProgress(achievementId, progress, delegate(bool success)
            {
                if (success)
                {
                    Achievement.Instance.SaveAchievementState(achievementId, AchievementState.ACHIEVED);
                }
            });
        }

        Achievement.Instance.RefreshAchievementStatus();
    }

    #endregion Public Methods
}
