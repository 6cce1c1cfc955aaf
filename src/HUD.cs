/*
 * Drives the in-game HUD, a singleton set in Start: it gates the three weapon-equip buttons, shows
 * a one-time level or centre-screen label, a money popup and a game-over animation, and passes
 * equip-button taps on to the player. The equip handlers share m_equipButtonInfoDismiss with
 * SetEquipButtonDismissal: while an info message is tied to one weapon button, tapping that button
 * first dismisses the InfoBox message and releases the tie before drawing the weapon, and tapping
 * any other equip button does nothing. The static ShakeCamera overloads wrap iTween.ShakePosition.
 */
using UnityEngine;

public class HUD : MonoBehaviour
{
    private enum AnimationType { PUNCH, EASEIN, EASEOUT };
    private enum LabelState { ENABLE = 1, DISSABLE = 0 };

    public UIButton ButtonEquipHandgun;
    public UIButton ButtonEquipSpecial;
    public UIButton ButtonEquipMelee;

	public MainPlayer playerObject;
    public SpriteText scoreLabel;
    public SpriteText gameOverLabel;
    public SpriteText mainWaveLabel;
    public SpriteText moneyLabel;

    public UIButton playAgain;

    public MoneyPopup handgunPopup;

    private bool _gameOver;
    private bool _waveLabelNotShown = true;

    /// <summary>
    /// Weapon whose equip button is tied to the current InfoBox message; None means no tie, so
    /// every equip button draws its weapon straight away.
    /// </summary>
    private MainPlayer.WeaponType m_equipButtonInfoDismiss = MainPlayer.WeaponType.None;

    public void SetButtonHandgunVisible(bool visible)
    {
        // Only sets controlIsEnabled on the button, which controls whether it accepts input; its
        // GameObject's active state is not touched.
        ButtonEquipHandgun.controlIsEnabled = visible;
    }
    public void SetButtonSpecialVisible(bool visible)
    {
        ButtonEquipSpecial.controlIsEnabled = visible;
    }

    public void SetButtonMeleeVisible(bool visible)
    {
        ButtonEquipMelee.controlIsEnabled = visible;
    }

    /// <summary>
    /// Assigned in Start, so Instance is null until a HUD has started, and the last HUD to start
    /// replaces any earlier one.
    /// </summary>
    private static HUD instance = null;
    public static HUD Instance
    {
        get { return instance; } 
    }

    // Use this for initialization
    void Start()
    {
        instance = this;

        SetLabels(LabelState.ENABLE);

        // On the first level all three equip buttons are disabled.
        if (GameManager.LevelID == 0)
        {
            SetButtonHandgunVisible(false);
            SetButtonSpecialVisible(false);
            SetButtonMeleeVisible(false);
        }
    }

    private void ShowHealth()
    {
    }

    private void SetLabels(LabelState ls)
    {
    }

    private void AnimateLabel(SpriteText label, float duration)
    {
        // Punches only the x scale, by 2 over duration; y and z are 0 and stay unchanged.
        iTween.PunchScale(label.gameObject, new Vector3(2, 0, 0), duration);
    }

    private void AnimateGroup(GameObject obj)
    {
        iTween.PunchScale(obj, new Vector3(1.5f, 0, 0), 0.5f);
    }

    private void FadeOutLabel(SpriteText label, float duration, float alpha)
    {
        // Fades to the given alpha over duration, starting at once and using easeInQuad.
        iTween.FadeTo(label.gameObject, iTween.Hash(
            "alpha", alpha,
            "time", duration,
            "delay", 0,
            "easetype", iTween.EaseType.easeInQuad
            ));
    }

    public void ShowWave(int level)
    {
        // This flag is shared with ShowText, so the first call to either method uses it up, and
        // later calls to both do nothing; nothing in this class sets it back to true.
        if (_waveLabelNotShown)
        {
            // level is zero-based, so 0 shows "Level 1".
            mainWaveLabel.Text = "Level " + (level + 1);
            AnimateLabel(mainWaveLabel, 2);
            // The 2 s punch and the 3.2 s fade run at the same time, so the label ends fully
            // transparent.
            FadeOutLabel(mainWaveLabel, 3.2f, 0.0f);
            _waveLabelNotShown = false;
        }
    }

    public void DisplayText(string message)
    {
        Debug.Log(message);
    }
    public void ShowText(string displayScreen)
    {
        if (_waveLabelNotShown)
        {
            GameObject splash = (GameObject)Resources.Load("CenterScreenLabel");
            // The label is spawned from the CenterScreenLabel resource at a fixed world position
            // and destroyed after 3 s, which is longer than its 1.5 s punch and 1.2 s fade.
            GameObject splashinst = Instantiate(splash,new Vector3(-62.52266f, 4.448723f, 21.32203f), Quaternion.identity) as GameObject;
            SpriteText label = splashinst.GetComponent<SpriteText>();            
           
            label.Text = displayScreen;
            Destroy(splashinst, 3);   
            
               AnimateLabel(label, 1.5f);
               FadeOutLabel(label, 1.2f, 0.0f);               
                _waveLabelNotShown = false;
            

        }
    }
	
    public void ShowHandgunPopup(int bulletCount)
    {
        // For example, 12 bullets shows "+12".
        handgunPopup.Show("+" + bulletCount);
    }


    public void GameOver()
    {
        // The guard makes repeated GameOver calls play the label animation once; the flag is set
        // either way.
        if (!_gameOver)
        {
            SetLabels(LabelState.DISSABLE);
            AnimateLabel(gameOverLabel, 1);
        }

        _gameOver = true;

    }
    public void NewGame()
    {
        _gameOver = false;
        SetLabels(LabelState.ENABLE);
        GameManager.LevelID = 0;
    }

    #region WeaponButtonHandling
    public void EquipMelee()
    {
        
        if (m_equipButtonInfoDismiss == MainPlayer.WeaponType.Melee)
        {
            // The tied button's first tap dismisses the message and clears the tie, so the check
            // below then draws the weapon in the same tap.
            InfoBox.DismissMessage();
            m_equipButtonInfoDismiss = MainPlayer.WeaponType.None;
        }

        // Still reached with a tie to another weapon, so the tap is ignored.
        if (m_equipButtonInfoDismiss == MainPlayer.WeaponType.None)
            MainPlayer.Instance.DrawMelee();
    }

    public void EquipHandgun()
    {

        if (m_equipButtonInfoDismiss == MainPlayer.WeaponType.HandGun)
        {
            InfoBox.DismissMessage();
            m_equipButtonInfoDismiss = MainPlayer.WeaponType.None;
        }

        if (m_equipButtonInfoDismiss == MainPlayer.WeaponType.None)
            MainPlayer.Instance.DrawHandgun();
    }

    public void EquipSpecialWeapon()
    {

        if (m_equipButtonInfoDismiss == MainPlayer.WeaponType.SpecialWeapon)
        {
            InfoBox.DismissMessage();
            m_equipButtonInfoDismiss = MainPlayer.WeaponType.None;
        }

        if (m_equipButtonInfoDismiss == MainPlayer.WeaponType.None)
            MainPlayer.Instance.DrawSpecialWeapon();
    }

    /// <summary>
    /// Pass None to release the tie.
    /// </summary>
    public void SetEquipButtonDismissal(MainPlayer.WeaponType weapon)
    {
        m_equipButtonInfoDismiss = weapon;
    }
    #endregion WeaponButtonHandling

    public void WeaponLoadOut_Click()
    {

    }
    public void LoadXML_Click()
    {
        //First, lets try and read in our handgun XML, and display the first gun just to show things are working
        if (GameData.Handguns.Count > 0)
        {
            Notification.Show(GameData.Handguns[GameManager.DefaultHandgunID].Name);
        }
    }

    public void ClearSave_Click()
    {
        // Deletes every PlayerPrefs key for the app, not only save data.
        PlayerPrefs.DeleteAll();
        Notification.Show("Game Save Deleted");
    }

    public static void ShakeCamera(Camera cam, float duration)
    {
        // Fixed shake of 0.9, 1.9, 1.9 on x, y and z.
        iTween.ShakePosition(cam.gameObject, new Vector3(0.9f, 1.9f, 1.9f), duration);
    }
    public static void ShakeCamera(Camera cam, float duration, float scale)
    {
        // Same shake amount on all three axes.
        iTween.ShakePosition(cam.gameObject, new Vector3(scale, scale, scale), duration);
    }
    public static void ShakeCamera(Camera cam, float duration, Vector3 scale)
    {
        iTween.ShakePosition(cam.gameObject, scale, duration);
    }
}
