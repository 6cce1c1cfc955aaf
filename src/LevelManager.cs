/*
 * Drives a level's flow through coroutines. BeginLevel resets the pending wallet and the wave
 * index, then starts BeginLevelAsync, which shows the level title and starts the first wave. Each
 * WaveComplete either waits and runs NextWaveAsync, which advances GameManager.WaveID and starts
 * that wave, or, after the last wave, fades the music, shows GameReview and moves to the next
 * level. Level index 0 is a tutorial that gives the player one weapon type per wave. Every wait is
 * bracketed by _sync, so it resumes only while the game is unpaused.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelManager : MonoBehaviour
{
    [SerializeField]
    private float m_gameStartDelay = 4.0f;
    [SerializeField]
    private float m_waveDelay = 2.0f;
    [SerializeField]
    private float m_reviewDelay = 4.0f;
    [SerializeField]
    private float m_tutorialRangedWaitTime = 4.0f;
    [SerializeField]
    private float m_tutorialMeleeWaitTime = 3.0f;
    [SerializeField]
    private PopupLabel m_levelDisplay = null;
    [SerializeField]
    private SpriteText m_levelNumberLabel = null;
    [SerializeField]
    private SpriteText m_levelNameLabel = null;
    [SerializeField]
    private GameObject m_levelMusic = null;
    public string TutorialEquipHandgun;
    public string TutorialUseHandgun;
    public string TutorialEquipSpecial;
    public string TutorialUseSpecial;
    public string TutorialEquipMelee;
    public string TutorialUseMelee;
    private bool m_isTutorial = true;

    #region Singleton
    private static LevelManager instance = null;
    public static LevelManager Instance
    {
        get { return instance; }
    }
    #endregion Singleton

    #region MonoBehaviour Methods
    private void Awake()
    {
        instance = this;
        // Instance is set first, so LevelManager.Instance is already valid during TryStartGame.
        GameManager.TryStartGame();
    }
    #endregion MonoBehaviour Methods

    #region Methods
    public Coroutine _sync()
    {
        // Yielding the returned Coroutine makes the caller wait until PauseRoutine finishes.
        return StartCoroutine(PauseRoutine());
    }
    public void BeginLevel()
    {
        Wallet.ClearPending();
        GameManager.WaveID = 0;
        m_isTutorial = GameManager.LevelID == 0;
        int displayLevelNumber = GameManager.LevelID + 1;

        m_levelNumberLabel.Text = displayLevelNumber.ToString();
        m_levelNameLabel.Text = GameManager.Level.Name.ToUpper();

        // In the tutorial, the default special weapon gets a full magazine's worth of reserve
        // ammo.
        if(m_isTutorial && MainPlayer.Instance.EquippedSpecialWeapon.Properties.ID == GameManager.DefaultSpecialWeaponID)
        {
            MainPlayer.Instance.EquippedSpecialWeapon.BulletsRemaining = MainPlayer.Instance.EquippedSpecialWeapon.Properties.MagazineCapacity;
        }

        // BeginLevel itself returns at once; the intro and the first spawn happen inside the
        // coroutine.
        StartCoroutine(BeginLevelAsync());
    }
    public void NextWave()
    {
        StartCoroutine(NextWaveAsync());
    }
    public IEnumerator PauseRoutine()
    {
        // Polls every fixed step while paused, then waits until the end of the frame. It therefore
        // takes at least one frame even when the game is not paused.
        while (GameManager.Paused)
        {
            yield return new WaitForFixedUpdate();
        }

        yield return new WaitForEndOfFrame();
    }
    public void ShowInGameReview()
    {
        System.GC.Collect();
        
        // Show reads GameManager.LevelID before WaveCompleteAsync advances it, so the review names
        // and rewards the level just played.
        GameReview.Instance.Show();
        
        // Removes every object tagged ZeroPlane once the review is up.
        GameObject[] lootPickUps = GameObject.FindGameObjectsWithTag("ZeroPlane");
        for(int i = 0; i < lootPickUps.Length; i++)
            Destroy(lootPickUps[i]);
    }
    public void WaveComplete()
    {
        StartCoroutine(WaveCompleteAsync());
    }
    #endregion Methods

    #region Coroutines
    private IEnumerator BeginLevelAsync()
    {
        System.GC.Collect();

        m_levelDisplay.Display(new string[] { "Level " + (GameManager.LevelID + 1), GameManager.Level.Name });
        PlayerStatistics.Reset();

        if (m_isTutorial)
        {
            // The tutorial starts with no weapons; the handgun is enabled after the ranged wait
            // below.
            MainPlayer.EnabledWeapons = MainPlayer.WeaponType.None;
        }
        else
        {
            MainPlayer.EnabledWeapons = MainPlayer.WeaponType.All;
            MainPlayer.Instance.DrawHandgun();
        }

        // Waits out any pause, then the start delay, then any pause that began during the delay.
        yield return _sync();
        yield return new WaitForSeconds(m_gameStartDelay);
        yield return _sync();

        SpawnArea.Instance.StartCurrentWave();

        if (m_isTutorial)
        {
            yield return new WaitForSeconds(m_tutorialRangedWaitTime);
            HUD.Instance.SetEquipButtonDismissal(MainPlayer.WeaponType.HandGun);
            InfoBox.AddMessage(TutorialEquipHandgun, InfoBoxPosition.Center);
            MainPlayer.Instance.EquippedHandgun.ShootToDismissInfoBox();
            InfoBox.AddMessage(TutorialUseHandgun, InfoBoxPosition.BottomCenter);
            HUD.Instance.SetButtonHandgunVisible(true);
            MainPlayer.EnabledWeapons = MainPlayer.WeaponType.HandGun;
        }
    }
    private IEnumerator WaveCompleteAsync()
    {
        if (m_isTutorial)
        {
            MainPlayer.EnabledWeapons = MainPlayer.WeaponType.None;
            HUD.Instance.SetButtonHandgunVisible(false);
            HUD.Instance.SetButtonMeleeVisible(false);
            HUD.Instance.SetButtonSpecialVisible(false);
        }

        // For example, with 3 waves, WaveID 0 and 1 lead to another wave, while WaveID 2 ends the
        // level.
        if (GameManager.WaveID < GameManager.Level.Waves.Count - 1)
        {
            yield return _sync();
            yield return new WaitForSeconds(m_waveDelay);
            yield return _sync();

            NextWave();
        }
        else
        {
            yield return _sync();

            //fade out music
            iTween.AudioTo(m_levelMusic, 0, 1, m_reviewDelay);
            // iTween.AudioTo fades the volume to 0 at pitch 1 over m_reviewDelay seconds, the same
            // span waited here. The zero-time call that follows restores volume 1.
            yield return new WaitForSeconds(m_reviewDelay);

            //return volume back to normal
            iTween.AudioTo(m_levelMusic, 1, 1, 0);

            yield return _sync();
            ShowInGameReview();

            // Advancing after the review means LoadingManager.LoadStore sees the next index. For
            // example, finishing index 9 gives 10, which leads to the StorySet2 scene.
            GameManager.SetLevelID(GameManager.LevelID + 1);
            GameManager.WaveID = 0;
        }
    }

    private IEnumerator NextWaveAsync()
    {
        yield return _sync();

        // Collect trash so lag spike happens before level starts
        // rather than in the middle of the action.
        System.GC.Collect();

        m_levelDisplay.Display(new string[] { "INCOMING WAVE!" });
        yield return new WaitForSeconds(1.5f);
        yield return _sync();

        // WaveID is incremented before StartCurrentWave, and the tutorial branch below checks the
        // new value.
        GameManager.WaveID++;

        SpawnArea.Instance.StartCurrentWave();

        if (m_isTutorial)
        {
            // Tutorial order is handgun for wave 0, special weapon for wave 1, and melee for any
            // later wave.
            if (GameManager.WaveID == 1)
            {
                yield return new WaitForSeconds(m_tutorialRangedWaitTime);
                HUD.Instance.SetButtonHandgunVisible(false);
                HUD.Instance.SetButtonSpecialVisible(true);
                HUD.Instance.SetButtonMeleeVisible(false);
                // Only the special button is visible, and EnabledWeapons is narrowed to the
                // special weapon for this wave.
                HUD.Instance.SetEquipButtonDismissal(MainPlayer.WeaponType.SpecialWeapon);
                InfoBox.AddMessage(TutorialEquipSpecial, InfoBoxPosition.Center);
                MainPlayer.Instance.EquippedSpecialWeapon.ShootToDismissInfoBox();
                InfoBox.AddMessage(TutorialUseSpecial, InfoBoxPosition.BottomCenter);
                MainPlayer.EnabledWeapons = MainPlayer.WeaponType.SpecialWeapon;
            }
            else
            {
                yield return new WaitForSeconds(m_tutorialMeleeWaitTime);
                HUD.Instance.SetButtonHandgunVisible(false);
                HUD.Instance.SetButtonSpecialVisible(false);
                HUD.Instance.SetButtonMeleeVisible(true);
                HUD.Instance.SetEquipButtonDismissal(MainPlayer.WeaponType.Melee);
                InfoBox.AddMessage(TutorialEquipMelee, InfoBoxPosition.Center);
                MainPlayer.Instance.EquippedMeleeWeapon.SwipeToDismissInfoBox();
                InfoBox.AddMessage(TutorialUseMelee, InfoBoxPosition.BottomCenter);
                MainPlayer.EnabledWeapons = MainPlayer.WeaponType.Melee;
            }
        }

        yield return new WaitForSeconds(0);
    }
    #endregion Coroutines

    #region Properties
    public float GameStartDelay { get { return m_gameStartDelay; } set { m_gameStartDelay = value; } }
    public float ReviewDelay { get { return m_reviewDelay; } set { m_reviewDelay = value; } }
    public float TutorialMeleeWaitTime { get { return m_tutorialMeleeWaitTime; } set { m_tutorialMeleeWaitTime = value; } }
    public float TutorialRangedWaitTime { get { return m_tutorialRangedWaitTime; } set { m_tutorialRangedWaitTime = value; }}
    public float WaveDelay { get { return m_waveDelay; } set { m_waveDelay = value; } }
    #endregion Properties
}
