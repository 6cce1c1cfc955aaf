/*
 * Runs the main menu as a small state machine. Start initialises the game-centre and achievement
 * singletons and shows an unread-achievement badge. It records every panel's starting position and
 * derives each one's target position, restores the saved audio setting, and adds player statistics
 * lines to ZNN.Instance. The click handlers only change _animationState, show or hide panels, or
 * enable the play button. Update then eases each transform toward the positions for the current
 * state on every frame, so every transition animates.
 */
using UnityEngine;

public class MainScene : MonoBehaviour
{
    /// <summary>
    /// Each state picks which transforms Update moves and toward which stored positions.
    /// </summary>
    private enum DisplayState
    {
        LEVEL_SELECTOR,
        SETTINGS,
        START
    }

    [SerializeField]
    private Transform zomnomnomLabel;
    [SerializeField]
    private Transform playHandButton;
    [SerializeField]
    private Transform settingsButton;
    [SerializeField]
    private Transform trophyButton;
    [SerializeField]
    private Transform levelSelector;
    [SerializeField]
    private Transform settingsPanel;
    [SerializeField]
    private Transform confirmationPane;
    [SerializeField]
    private Transform musicOnButton;
    [SerializeField]
    private Transform musicOffButton;
    [SerializeField]
    private GameObject achievementNotification;

    /// <summary>
    /// Starting in START keeps every panel at its recorded start position until a handler changes
    /// the state.
    /// </summary>
    private DisplayState _animationState = DisplayState.START;
    private Vector3 zomStartPos;
    private Vector3 playStartPos;
    private Vector3 settingsStartPos;
    private Vector3 levelStartPos;
    private Vector3 settingsPanStartPos;
    private Vector3 trophyStartPos;

    private Vector3 zomEndPos;
    private Vector3 playEndPos;
    private Vector3 settingsEndPos;
    private Vector3 levelEndPos;
    private Vector3 settingsPanEndPos;
    private Vector3 trophyEndPos;

    [SerializeField]
    private bool showLevelSelector;

    [SerializeField]
    private bool overrideLevel;
    [SerializeField]
    private int lvlNumber;
    [SerializeField]
    private int startingMoney;
    [SerializeField]
    private AudioSource music;
    // Use this for initialization
    void Start()
    {

        GameCenterSingleton.Instance.Initialize();

        Achievement.Instance.ProcessUnCommitedAchievements();

        // The badge shows only when at least one achievement is unviewed, and its label displays
        // that count.
        if(Achievement.Instance.AchievementsNotViewed >= 1)
        {
            achievementNotification.SetActiveRecursively(true);
            SpriteText label = achievementNotification.GetComponentInChildren<SpriteText>();
            label.Text = Achievement.Instance.AchievementsNotViewed.ToString();
        }

        confirmationPane.gameObject.SetActiveRecursively(false);
        // These start positions come from the scene layout when Start runs, and START eases
        // everything back to them.
        zomStartPos = zomnomnomLabel.position;
        playStartPos = playHandButton.position;
        settingsStartPos = settingsButton.position;
        levelStartPos = levelSelector.position;
        settingsPanStartPos = settingsPanel.position;
        trophyStartPos = trophyButton.position;

        // Subtracting 1200 on y moves the label and play button far below their start positions.
        zomEndPos = new Vector3(zomStartPos.x, zomStartPos.y - 1200, zomStartPos.z);
        playEndPos = new Vector3(playStartPos.x, playStartPos.y - 1200, playStartPos.z);
        settingsEndPos = new Vector3(-1500, settingsStartPos.y, settingsStartPos.z);
        // The level selector slides to an absolute y of -70; its x and z are kept.
        levelEndPos = new Vector3(levelStartPos.x, -70, levelStartPos.z);
        settingsPanEndPos = new Vector3(-335.7363f, settingsPanStartPos.y, settingsPanStartPos.z);
        trophyEndPos = new Vector3(800, trophyStartPos.y, trophyStartPos.z);

        // The preference is stored as an int defaulting to 1, so the saved value is only ever 0 or
        // 1 and audio starts on.
        AudioListener.volume = PlayerPrefs.GetInt("AUDIO", 1);   
        SetAudioButtons();

        ZNN.Instance.AddToMessage("Total Zombies Killed - " + PlayerStatistics.TotalZombiesKilled);
        ZNN.Instance.AddToMessage("Total Money Collected - $" + PlayerStatistics.TotalMoneyCollected);
        ZNN.Instance.AddToMessage("Weapon Of Choice - " + PlayerStatistics.WeaponOfChoice());
        ZNN.Instance.AddToMessage("Total Bullets Fired - " + PlayerStatistics.TotalBulletsFired);
    }

    // Update is called once per frame
    void Update()
    {
        // Lerp with t = deltaTime × 6 closes that fraction of the remaining gap each frame. At 60
        // fps t is 0.1, so a panel moves 10% of the way per frame and nears its target without
        // landing on it exactly. Vector3.Lerp clamps t, so if a frame takes longer than 1/6 s the
        // panel snaps to the target.
        switch(_animationState)
        {
            case DisplayState.LEVEL_SELECTOR:
                
                zomnomnomLabel.position = Vector3.Lerp(zomnomnomLabel.position, zomEndPos, Time.deltaTime * 6.0f);
                playHandButton.position = Vector3.Lerp(playHandButton.position, playEndPos, Time.deltaTime * 6.0f);
                settingsButton.position = Vector3.Lerp(settingsButton.position, settingsEndPos, Time.deltaTime * 6.0f);
                levelSelector.position = Vector3.Lerp(levelSelector.position, levelEndPos, Time.deltaTime * 6.0f);
                trophyButton.position = Vector3.Lerp(trophyButton.position, trophyEndPos, Time.deltaTime * 6.0f);
                break;
            // Only the settings button and panel move here; every other transform stays wherever
            // the last state left it.
            case DisplayState.SETTINGS:
                settingsButton.position = Vector3.Lerp(settingsButton.position, settingsEndPos, Time.deltaTime * 6.0f);
                settingsPanel.position = Vector3.Lerp(settingsPanel.position, settingsPanEndPos, Time.deltaTime * 6.0f);
                break;
            // START is the only state that returns all six transforms, including the settings
            // panel, to their start positions.
            case DisplayState.START:
                zomnomnomLabel.position = Vector3.Lerp(zomnomnomLabel.position, zomStartPos, Time.deltaTime * 6.0f);
                playHandButton.position = Vector3.Lerp(playHandButton.position, playStartPos, Time.deltaTime * 6.0f);
                settingsButton.position = Vector3.Lerp(settingsButton.position, settingsStartPos, Time.deltaTime * 6.0f);
                levelSelector.position = Vector3.Lerp(levelSelector.position, levelStartPos, Time.deltaTime * 6.0f);
                settingsPanel.position = Vector3.Lerp(settingsPanel.position, settingsPanStartPos, Time.deltaTime * 6.0f);
                trophyButton.position = Vector3.Lerp(trophyButton.position, trophyStartPos, Time.deltaTime * 6.0f);
                break;
        }
    }

    private void Settings_Clicked()
    {
        _animationState = DisplayState.SETTINGS;

    }

    /// <summary>
    /// The play button is disabled while the confirmation pane is up, so a game cannot start in the
    /// middle of an erase.
    /// </summary>
    private void EraseGameData_Clicked()
    {
        confirmationPane.gameObject.SetActiveRecursively(true);
        settingsPanel.gameObject.SetActiveRecursively(false);

        playHandButton.GetComponentInChildren<UIButton>().controlIsEnabled = false;
    }

    private void EraseDataYes_Clicked()
    {
        confirmationPane.gameObject.SetActiveRecursively(false);
        settingsPanel.gameObject.SetActiveRecursively(true);

        // The inspector's money and level override is written after ResetGame, so those values are
        // applied on top of whatever the reset leaves.
        GameManager.ResetGame(false);
        _animationState = DisplayState.START;

        playHandButton.GetComponentInChildren<UIButton>().controlIsEnabled = true;

        if (overrideLevel)
        {
            PlayerPrefs.SetInt("MONEY", startingMoney);
            PlayerPrefs.SetInt("LEVEL", lvlNumber);
        }

        ZNN.Instance.SetVisibility(false);
    }

    private void EraseDataNo_Clicked()
    {
        confirmationPane.gameObject.SetActiveRecursively(false);
        settingsPanel.gameObject.SetActiveRecursively(true);

        playHandButton.GetComponentInChildren<UIButton>().controlIsEnabled = true;

    }

    private void Back_Clicked()
    {
        _animationState = DisplayState.START;
        playHandButton.GetComponentInChildren<UIButton>().controlIsEnabled = true;
    }

    private void ToggleMusic_Clicked()
    {
        // This flips between 0 and 1. Any non-zero volume becomes 0, and 0 becomes 1, which the
        // int cast then saves exactly.
        AudioListener.volume = AudioListener.volume == 0f ? 1 : 0;
        PlayerPrefs.SetInt("AUDIO", (int)AudioListener.volume);
        SetAudioButtons();
    }

    private void Launch_Facebook()
    {
        Application.OpenURL("http://www.facebook.com/SampleGameMaker");
    }

    private void Launch_Achievement()
    {

        // Opening achievements clears the unviewed count and hides the badge. Without an
        // authenticated user, the menu slides to the level selector instead.
        Achievement.Instance.AchievementsNotViewed = 0;
        achievementNotification.SetActiveRecursively(false);

        if(GameCenterSingleton.Instance.IsUserAuthenticated())
        {
            GameCenterSingleton.Instance.ShowAchievementUI();
        }
        else
        {
            _animationState = DisplayState.LEVEL_SELECTOR;
        }
    }

    private void SetAudioButtons()
    {
        // The test uses exact equality: a volume of 1 shows musicOffButton, and any other value
        // shows musicOnButton.
        if(AudioListener.volume == 1f)
        {
            musicOnButton.gameObject.SetActiveRecursively(false);
            musicOffButton.gameObject.SetActiveRecursively(true);
        }
        else
        {
            musicOnButton.gameObject.SetActiveRecursively(true);
            musicOffButton.gameObject.SetActiveRecursively(false);
        }
    }
}
