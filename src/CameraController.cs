using UnityEngine;
using System.Collections.Generic;

/*
 * This class controls the movement of the camera in the weapon
 * selection scene. The camera will smoothly move to an empty gameobject
 * over a series of frames.
 */

public class CameraController : MonoBehaviour 
{
    #region Editor method
    /// <summary>
    /// The guicamera
    /// </summary>
    [SerializeField]
    private Camera _guiCamera;
    /// <summary>
    /// The empty game object that the camera looks at when the melee button is selected
    /// </summary>
    [SerializeField]
    private Transform _meleePos;

    /// <summary>
    /// The empty game object that the camera looks at when the hand guns button is selected
    /// </summary>
    [SerializeField]
    private Transform _handgunPos;

    /// <summary>
    /// The empty game object that the camera looks at when the rifle button is selected
    /// </summary>
    [SerializeField]
    private Transform _riflePos;
    
    /// <summary>
    /// The empty game object that the camera looks at in the starting position
    /// </summary>
    [SerializeField]
    private Transform _startPos;

    /// <summary>
    /// The starting position of the detail pane
    /// </summary>
    [SerializeField]
    private Transform _detailStartPos;

    /// <summary>
    /// The ending position of the detail pane
    /// </summary>
    [SerializeField]
    private Transform _detailEndPos;

    /// <summary>
    /// The starting position of the list pane
    /// </summary>
    [SerializeField]
    private Transform _listStartPos;

    /// <summary>
    /// The ending position of the list pane
    /// </summary>
    [SerializeField]
    private Transform _listEndPos;

    /// <summary>
    /// The detial pane gameobject
    /// </summary>
    [SerializeField]
    private GameObject _detialPane;

    /// <summary>
    /// The list pane gameobject
    /// </summary>
    [SerializeField]
    private GameObject _listPane;

    /// <summary>
    /// The manager responsible the creating the list populated with weapons
    /// </summary>
    [SerializeField]
    private WeaponListManager _weaponListManager;

    [SerializeField]
    private WeaponDetailHandler _weaponDetailHandler;

    /// <summary>
    /// The text the indicates ammunition information
    /// </summary>
    [SerializeField]
    private SpriteText ammoInformation;

    /// <summary>
    /// The text that indicates the ammunition cost
    /// </summary>
    [SerializeField]
    private SpriteText ammoCost;

    /// <summary>
    /// The text that indicates the ammunition clip size
    /// </summary>
    [SerializeField]
    private SpriteText ammoClipSize;

    [SerializeField]
    private GameObject _new_rifle_label;
    [SerializeField]
    private GameObject _new_handgun_label;
    [SerializeField]
    private GameObject _new_melee_label;

    [SerializeField]
    private GameObject buttonHandGuns;

    [SerializeField]
    private GameObject buttonRifles;

    [SerializeField]
    private GameObject buttonMelee;

    [SerializeField]
    private GameObject buttonGo;

    [SerializeField]
    private GameObject buttonBack;

    [SerializeField]
    private GameObject buttonAmmo;

    [SerializeField]
    private GameObject ammoContainer;

    [SerializeField]
    private GameObject buttonInApp;

    [SerializeField] private GameObject levelDisplay;
    #endregion Editor method

    #region Private Variables
    /// <summary>
    /// The position that the camera will take
    /// </summary>
    CameraPosition _camPosition;

    /// <summary>
    /// The speed at which the camera transition occurs. The slower the speed
    /// the longer the transition.
    /// </summary>
    [SerializeField]
    private float _speed = 1.5f;

    private Color colOrange = new Color(1.0f, 0.5f, 0.0f);
    #endregion Private variables

    void Start()
    {
        int currentLevel = GameManager.LevelID + 1;

        levelDisplay.GetComponentInChildren<SpriteText>().Text = "LEVEL " + currentLevel.ToString();

        _detialPane.transform.position = _detailStartPos.position;
        _listPane.transform.position = _listStartPos.position;
        _guiCamera.enabled = false;
        
        SetCameraPosition(CameraPosition.START);

        RefreshAmmoInformation();

        List<WeaponType> unlockedWeaponTypes = PlayerStatistics.UnlockedWeaponTypes;

        foreach (WeaponType weaponType in unlockedWeaponTypes)
        {
            switch (weaponType)
            {
                case WeaponType.HANDGUN:
                    _new_handgun_label.SetActiveRecursively(true);
                    break;

                case WeaponType.RIFLE:
                    _new_rifle_label.SetActiveRecursively(true);
                    break;
                case WeaponType.MELEE:
                    _new_melee_label.SetActiveRecursively(true);
                    break;
            }
        }
    }

    void Update()
    {
        switch (_camPosition)
        {
            case CameraPosition.HANDGUN:
                _detialPane.transform.position = Vector3.Lerp(_detialPane.transform.position, _detailEndPos.position, Time.deltaTime * _speed);
                _listPane.transform.position = Vector3.Lerp(_listPane.transform.position, _listEndPos.position, Time.deltaTime * _speed);
                transform.position = Vector3.Lerp(transform.position, _handgunPos.position, Time.deltaTime * _speed);
                _guiCamera.enabled = true;
                break;

            case CameraPosition.MELEE:
                _detialPane.transform.position = Vector3.Lerp(_detialPane.transform.position, _detailEndPos.position, Time.deltaTime * _speed);
                _listPane.transform.position = Vector3.Lerp(_listPane.transform.position, _listEndPos.position, Time.deltaTime * _speed);
                transform.position = Vector3.Lerp(transform.position, _meleePos.position, Time.deltaTime * _speed);
                _guiCamera.enabled = true;
                break;

            case CameraPosition.RIFLE:
                _detialPane.transform.position = Vector3.Lerp(_detialPane.transform.position, _detailEndPos.position, Time.deltaTime * _speed);
                _listPane.transform.position = Vector3.Lerp(_listPane.transform.position, _listEndPos.position, Time.deltaTime * _speed);
                transform.position = Vector3.Lerp(transform.position, _riflePos.position, Time.deltaTime * _speed);
                _guiCamera.enabled = true;
                break;            
                        
            case CameraPosition.START:
                transform.position = Vector3.Lerp(transform.position, _startPos.position, Time.deltaTime * _speed);
                break;
        }
    }

    /// <summary>
    /// Sets the new camera position
    /// </summary>
    /// <param name="pos"></param>
    private void SetCameraPosition(CameraPosition pos)
    {
        _camPosition = pos;
    }

    /// <summary>
    /// Launches the camera position to melee
    /// </summary>
    private void MeleeButtonClicked()
    {
        ShowHideButtons(false);
        _weaponListManager.RefreshMeleeList();
        SetCameraPosition(CameraPosition.MELEE);
    }

    /// <summary>
    /// Launches the camera position to handgun
    /// </summary>
    private void HandGunButtonClicked()
    {
        ShowHideButtons(false);
        _weaponListManager.RefreshHandGunsList();
        SetCameraPosition(CameraPosition.HANDGUN);
    }

    /// <summary>
    /// Launches the camera position to rifle
    /// </summary>
    private void RifleButtonClicked()
    {
        ShowHideButtons(false);
        _weaponListManager.RefreshRiflesList();
        SetCameraPosition(CameraPosition.RIFLE);

        if(GameManager.LevelID == 0)
        {
            StoreTutorial.Instance.PlayTutorial(2);
        }
    }
    
    /// <summary>
    /// Returns the camera to the starting position
    /// </summary>
    private void BackButtonClicked()
    {
        ShowHideButtons(true);
        _detialPane.transform.position = _detailStartPos.position;
        _listPane.transform.position = _listStartPos.position;
        _weaponDetailHandler.ResetDetails();
        _guiCamera.enabled = false;
        RefreshAmmoInformation();

        SetCameraPosition(CameraPosition.START);
        StoreTutorial.Instance.PlayTutorial(5);
    }

    /// <summary>
    /// Loads the game
    /// </summary>
    private void FightButtonClicked()
    {
        LoadingManager.LoadBattleground();
    }

    /// <summary>
    /// Return to the main menu
    /// </summary>
    private void MainMenuClicked()
    {
        LoadingManager.LoadMainMenu();
    }

    public void RefreshAmmoInformation()
    {
        if (GameManager.CurrentSpecialWeaponID > 0)
        {
            SpecialWeaponEntity currentSpecialWeapon;
            GameData.SpecialWeapons.TryGetValue(GameManager.CurrentSpecialWeaponID, out currentSpecialWeapon);
            string ammo = ItemsOwnedList.Instance.GetWeaponAmmo(currentSpecialWeapon.ID).ToString();
            ammoInformation.Text = "AMMO " + ammo;
            ammoCost.Text = Color.white + "$" + colOrange + currentSpecialWeapon.AmmoCost.ToString();
            ammoClipSize.Text = "+" + currentSpecialWeapon.MagazineCapacity.ToString();
        }
        else
        {
            ammoInformation.Text = "AMMO 0";
            ammoCost.Text = Color.white + "$" + colOrange + "0";
            ammoClipSize.Text = "+0";
        }
    }

    private void ShowHideButtons(bool visible)
    {
        buttonMelee.SetActiveRecursively(visible);
        buttonRifles.SetActiveRecursively(visible);
        buttonHandGuns.SetActiveRecursively(visible);
        buttonBack.SetActiveRecursively(visible);
        buttonGo.SetActiveRecursively(visible);
        buttonAmmo.SetActiveRecursively(visible);
        ammoInformation.gameObject.SetActiveRecursively(visible);
        ammoCost.gameObject.SetActiveRecursively(visible);
        levelDisplay.SetActiveRecursively(visible);
        ammoContainer.SetActiveRecursively(visible);
        buttonInApp.SetActiveRecursively(visible);
        _new_rifle_label.SetActiveRecursively(false);
        _new_melee_label.SetActiveRecursively(false);
        _new_handgun_label.SetActiveRecursively(false);
    }
}
