/*
 * Drives the store's weapon detail panel. SetupDetails fills in the name, picture, price or ammo
 * for one weapon, shows the purchase, equip or ammo button that fits whether it is owned, equipped
 * and unlocked, and remembers the weapon for the other methods. PurchaseWeapon and PurchaseAmmo
 * charge the wallet, update the owned-items list and save both. EquipWeapon records the chosen
 * weapon per category in GameManager and PlayerPrefs. After each change the panel is redrawn
 * through SetupDetails so its buttons match the new state.
 */
using UnityEngine;

public class WeaponDetailHandler : MonoBehaviour {

    [SerializeField] private SpriteText _name;
    [SerializeField] private SpriteText _info;
    [SerializeField] private SpriteText _weaponAmmo;
    [SerializeField] private SpriteText _weaponAmmoClipSize;
    [SerializeField] private SpriteText _weaponDescription;
    Color colOrange = new Color(1f, 0.5f, 0f);
    [SerializeField] private SpriteText _ammoCost;
    [SerializeField] private MeshRenderer _renderer;
    [SerializeField] private GameObject _purchaseButton;
    [SerializeField] private GameObject _ammoButton;
    [SerializeField] private GameObject _equipButton;
    [SerializeField] private GameObject _equippedTexture;
    [SerializeField] AudioSource _moneySound, _equipSound, _rifleEquipSound, _errorSound, _meleeEquipSound;
    [SerializeField] private CameraController _cameraController;
    [SerializeField] private Texture _lockedIcon;
    [SerializeField] WeaponListManager _weaponListManager;
    IWeapon _weapon;
    /// <summary>
    /// Stays UNKNOWN until SetupDetails runs; EquipWeapon and the list refresh in PurchaseWeapon do
    /// nothing for a type outside their three cases.
    /// </summary>
    WeaponType _type = WeaponType.UNKNOWN;
    
	// Use this for initialization
	void Start () {
        ResetDetails();
	}
    
    void PurchaseWeapon()
    {
        // A balance equal to the price is enough: 500 money against a cost of 500 buys the weapon
        // and leaves 0.
        if (Wallet.Money >= _weapon.Cost)
        {
            if (!_moneySound.isPlaying)
                _moneySound.Play();

            Wallet.SubtractMoney(_weapon.Cost);
            ItemsOwnedList.Instance.Add(_weapon.ID);
            // Redraws the panel as owned before equipping; EquipWeapon then redraws once more so
            // the equipped badge appears.
            SetupDetails(_weapon, _type);

            //EQUIP THE WEAPON RIGHT WAY
            EquipWeapon();

            ItemsOwnedList.Instance.Save();

            //Also update weapon lists already instatiated.
            switch (_type)
            {
                case WeaponType.HANDGUN:
                    _weaponListManager.RefreshHandGunsList();
                    PlayerStatistics.SetHandGunPurchased();
                    break;
                case WeaponType.RIFLE:
                    _weaponListManager.RefreshRiflesList();
                    PlayerStatistics.SetSpecialWeaponPurchased();
                    break;
                case WeaponType.MELEE:
                    _weaponListManager.RefreshMeleeList();
                    PlayerStatistics.SetMelleeWeaponPurchased();
                    break;
            }
            
            PlayerStatistics.WeaponPurchasedLevel = GameManager.LevelID;

            Wallet.Save();
            
            Achievement.Instance.DiversifiedAchievement();
            StoreTutorial.Instance.PlayTutorial(3);
        }
        else
        {
            // On a failed purchase nothing is charged or saved; only the error sound plays.
            if(!_errorSound.isPlaying)
                _errorSound.Play();
        }

    }
    
    void EquipWeapon()
    {
        // Each category writes the ID to its own GameManager field and PlayerPrefs key, so
        // equipping a handgun leaves the equipped rifle and melee weapon as they were.
        switch (_type)
        {
            case WeaponType.HANDGUN:
                GameManager.CurrentHandgunID = _weapon.ID;
                PlayerPrefs.SetInt("HANDGUN", _weapon.ID);
                _weaponListManager.EquipHandGun(_weapon.ID);
                if (!_equipSound.isPlaying)
                    _equipSound.Play();
                break;
            case WeaponType.RIFLE:
                GameManager.CurrentSpecialWeaponID = _weapon.ID;
                PlayerPrefs.SetInt("RIFLE", _weapon.ID);
                _weaponListManager.EquipRifle(_weapon.ID);
                if (!_rifleEquipSound.isPlaying)
                    _rifleEquipSound.Play();
                break;
            case WeaponType.MELEE:
                GameManager.CurrentMeleeWeaponID = _weapon.ID;
                PlayerPrefs.SetInt("MELEE", _weapon.ID);
                _weaponListManager.EquipMelee(_weapon.ID);
                if (!_meleeEquipSound.isPlaying)
                    _meleeEquipSound.Play();
                break;
        }

        // Redrawing after the ID changes lets SetupDetails see the new current ID and show the
        // equipped badge in place of the equip button.
        SetupDetails(_weapon, _type);
    }

    void PurchaseAmmo()
    {
        // The cast expects a SpecialWeaponEntity; SetupDetails shows the ammo button only for
        // RIFLE weapons.
        SpecialWeaponEntity weapon = (SpecialWeaponEntity)_weapon;

        if (Wallet.Money >= weapon.AmmoCost)
        {
            if (!_moneySound.isPlaying)
                _moneySound.Play();
            
            Wallet.SubtractMoney(weapon.AmmoCost);

            // One purchase adds a full magazine to the stored count: 10 rounds owned with a
            // capacity of 30 becomes 40.
            int currentAmmo = ItemsOwnedList.Instance.GetWeaponAmmo(weapon.ID) + weapon.MagazineCapacity;
            ItemsOwnedList.Instance.SetWeaponAmmo(weapon.ID, currentAmmo);
            ItemsOwnedList.Instance.Save();

            _weaponAmmo.Text = "AMMO: " + ItemsOwnedList.Instance.GetWeaponAmmo(weapon.ID).ToString();
            _weaponAmmoClipSize.Text = "+" + weapon.MagazineCapacity.ToString();

            Wallet.Save();
            
            StoreTutorial.Instance.PlayTutorial(4);
        }
        else
        {
            if(!_errorSound.isPlaying)
                _errorSound.Play();
        }
    }

    void PurchaseEquippedWeaponAmmo()
    {
        SpecialWeaponEntity currentWeapon;
        // Looks up the currently equipped special weapon by ID and makes it the panel's weapon, so
        // the ammo purchase applies to it whatever the panel was showing.
        GameData.SpecialWeapons.TryGetValue(GameManager.CurrentSpecialWeaponID, out currentWeapon);

        _weapon = currentWeapon;
        PurchaseAmmo();

        // Lets the camera controller show the new ammo count.
        _cameraController.RefreshAmmoInformation();
    }

    /// <summary>
    /// This overload only records the category; it changes no labels and leaves the stored weapon
    /// as it was.
    /// </summary>
    public void SetupDetails(int Id, WeaponType type)
    {
        _type = type;
    }

    public void SetupDetails(IWeapon weapon, WeaponType type)
    {
        _type = type;
        _name.Text = weapon.Name.ToUpper();
        _weaponDescription.Text = weapon.Description.ToUpper();
        _renderer.enabled = true;
        _renderer.material.mainTexture = weapon.WeaponImage;

        // Hidden first, so the badge appears only in the owned, unlocked, currently equipped case
        // below.
        _equippedTexture.SetActiveRecursively(false);

        if (ItemsOwnedList.Instance.CheckOwned(weapon.ID))
        {
            // The player's level comes from PlayerPrefs and defaults to 1, so with nothing saved
            // only weapons with UnlockLevel 1 or lower are available.
            if (weapon.UnlockLevel <= PlayerPrefs.GetInt("LEVEL", 1))
            {

                // Equipped means the ID matches any of the three current category IDs.
                if (weapon.ID == GameManager.CurrentHandgunID || weapon.ID == GameManager.CurrentSpecialWeaponID || weapon.ID == GameManager.CurrentMeleeWeaponID)
                {
                    _info.Text = string.Empty;
                    _equippedTexture.SetActiveRecursively(true);
                    _purchaseButton.SetActiveRecursively(false);
                    _equipButton.SetActiveRecursively(false);
                }
                else
                {
                    _info.Text = string.Empty;
                    _purchaseButton.SetActiveRecursively(false);
                    _equipButton.SetActiveRecursively(true);
                }

                // Ammo details and the ammo button appear only for RIFLE weapons, whose entity
                // carries AmmoCost and MagazineCapacity.
                if (type == WeaponType.RIFLE)
                {
                    // The white and orange colors' string forms are placed before and after the
                    // dollar sign, the same pattern the weapon price below uses.
                    _ammoCost.Text = Color.white + "$" + colOrange + ((SpecialWeaponEntity)weapon).AmmoCost.ToString();
                    _weaponAmmo.Text = "AMMO: " + ItemsOwnedList.Instance.GetWeaponAmmo(weapon.ID).ToString();
                    _weaponAmmoClipSize.Text = "+" + ((SpecialWeaponEntity)weapon).MagazineCapacity.ToString();
                    _ammoButton.SetActiveRecursively(true);
                }
                else
                {
                    _weaponAmmo.Text = string.Empty;
                    _ammoCost.Text = string.Empty;
                    _weaponAmmoClipSize.Text = string.Empty;
                    _ammoButton.SetActiveRecursively(false);
                }
            }
            else
            {
                // Owned weapons above the saved level are still shown as locked.
                SetLocked();
            }

        }
        else //NOT OWNED AND CAN BE BOUGHT
        {
            if (weapon.UnlockLevel <= PlayerPrefs.GetInt("LEVEL", 1))
            {
                _info.Text = Color.white + "$" + colOrange + weapon.Cost.ToString();
                _weaponAmmo.Text = string.Empty;
                _ammoCost.Text = string.Empty;
                _weaponAmmoClipSize.Text = string.Empty;
                _purchaseButton.SetActiveRecursively(true);
                _equipButton.SetActiveRecursively(false);
                _ammoButton.SetActiveRecursively(false);
            }
            else
            {
                SetLocked();
            }

        }

        // Stored last, so the purchase, equip and ammo methods act on the weapon now displayed.
        _weapon = weapon;
    }

    public void SetupDetails(WeaponListItem wli, IWeapon weapon, WeaponType type)
    {
        SetupDetails(weapon, type);
        wli.RefreshWeapon();
    }

    public void ResetDetails()
    {
        _name.Text = "SELECT A WEAPON";
        _info.Text = "SALE";
        _weaponAmmo.Text = string.Empty;
        _weaponAmmoClipSize.Text = string.Empty;
        _weaponDescription.Text = "ONLY THE BEST WEAPONS SOLD HERE!";
        _ammoButton.SetActiveRecursively(false);
        _purchaseButton.SetActiveRecursively(false);
        _equipButton.SetActiveRecursively(false);
        // The weapon picture stays hidden until a weapon is chosen; SetupDetails turns it back on.
        _renderer.enabled = false;
    }

    void SetLocked()
    {
        _name.Text = "WEAPON LOCKED";
        _info.Text = string.Empty;
        _ammoCost.Text = string.Empty;
        _weaponAmmo.Text = string.Empty;
        _weaponAmmoClipSize.Text = string.Empty;
        _weaponDescription.Text = "IM NOT SURE WHERE I PUT THIS, PLEASE CHECK BACK AT A LATER TIME.";
        _ammoButton.SetActiveRecursively(false);
        _purchaseButton.SetActiveRecursively(false);
        _equipButton.SetActiveRecursively(false);
        // The locked icon replaces the weapon picture; the renderer's enabled state is left as it
        // was.
        _renderer.material.mainTexture = _lockedIcon;
    }

}
