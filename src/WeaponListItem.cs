/*
 * Represents one weapon entry in a store scroll list and draws its state. RefreshWeapon recomputes
 * the locked, owned and equipped flags from the owned-items list, the saved level and
 * GameManager's current IDs. It then sets the frame, lock and new-badge textures to match.
 * Assigning Weapon triggers that refresh. SetSelected refreshes every entry in the enclosing list,
 * clearing any old highlight, then highlights this one and records its index with the list
 * manager.
 */
using UnityEngine;

public class WeaponListItem : MonoBehaviour {

    [SerializeField] private MeshRenderer _image;
    [SerializeField] private MeshRenderer _itemContainer;
    [SerializeField] private MeshRenderer _newIcon;
    [SerializeField] private Texture _selectedTexture;
    [SerializeField] private Texture _equippedTexture;
    [SerializeField] private Texture _selectedEquipedTexture;
    [SerializeField] private Texture _notOwnedTexture;
    [SerializeField] private Texture _transparentTexture;
    [SerializeField] private Texture _newTexture;
    [SerializeField] private Renderer _lockedGraphic;
    [SerializeField] private Texture _lockedTexture;
    private IWeapon _weapon;
    private bool _locked;
    private bool _owned;
    private bool _equiped;
    private WeaponType _weaponType = WeaponType.UNKNOWN;
    private string _weaponName = string.Empty;

    public IWeapon Weapon
    {
        get { return _weapon; }
        set 
        { 
            _weapon = value;
            RefreshWeapon();
        }
    }

    public void RefreshWeapon()
    {
        _weaponName = _weapon.Name;
        _image.material.mainTexture = _weapon.WeaponImage;
        _itemContainer.material.mainTexture = _notOwnedTexture;
        _lockedGraphic.material.mainTexture = _transparentTexture;

        // Flags start as not owned, not equipped and locked, and each branch below changes only
        // what applies.
        _equiped = false;
        _locked = true;
        _owned = false;
        
        if (PlayerStatistics.IsWeaponNewlyUnlocked(_weapon.ID))
            _newIcon.material.mainTexture = _newTexture;
        else
            _newIcon.material.mainTexture = _transparentTexture;

        // A weapon that is not owned keeps the not-owned frame and is locked only if UnlockLevel
        // exceeds the saved level (default 1); for example, UnlockLevel 3 at level 2 shows the
        // lock.
        if (!ItemsOwnedList.Instance.CheckOwned(_weapon.ID))
        {
            if (_weapon.UnlockLevel <= PlayerPrefs.GetInt("LEVEL", 1))
            {
                _locked = false;
            }
            else
            {
                _locked = true;
                _lockedGraphic.material.mainTexture = _lockedTexture;
            }
        }
        else if (_weapon.ID == GameManager.CurrentHandgunID || _weapon.ID == GameManager.CurrentSpecialWeaponID || _weapon.ID == GameManager.CurrentMeleeWeaponID)
        {
            // An owned weapon that matches any current category ID counts as equipped regardless
            // of its unlock level.
            _equiped = true;
            _locked = false;
            _owned = true;
            _itemContainer.material.mainTexture = _equippedTexture;
        }
        else if (_weapon.UnlockLevel <= PlayerPrefs.GetInt("LEVEL", 1))
        {
            _locked = false;
            _owned = true;
            _itemContainer.material.mainTexture = _transparentTexture;
        }
        else
        {
            // An owned weapon above the saved level is locked and keeps the not-owned frame.
            _locked = true;
            _lockedGraphic.material.mainTexture = _lockedTexture;
        }
    }

    public int Index { get; set; }
    public bool Locked { get { return _locked; } }
    public bool Owned { get { return _owned; } }
    public bool Equipped { get { return _equiped; } }
    public string WeaponName { get { return _weaponName; } set { _weaponName = value; } }

    public WeaponType Type
    {
        get { return _weaponType; }
        set { _weaponType = value; }
    }

    public void SetSelected(int index)
    {
        UIScrollList list = gameObject.transform.parent.parent.GetComponentInChildren<UIScrollList>();
        WeaponListManager manager = gameObject.transform.parent.parent.parent.parent.GetComponentInChildren<WeaponListManager>();

        for (int i = 0; i < list.Count; i++)
        {
            IUIListObject item = list.GetItem(i);
            // Each list item is activated before its WeaponListItem is looked up, and entries
            // without one are skipped.
            item.gameObject.SetActiveRecursively(true);

            WeaponListItem wli = item.gameObject.GetComponentInChildren<WeaponListItem>();

            if (wli != null)
            {
                wli.RefreshWeapon();
            }
        }

        // Applied after the loop because refreshing this entry along with the others resets its
        // frame; the equipped flag picks the combined selected-and-equipped texture.
        _itemContainer.material.mainTexture = _equiped ? _selectedEquipedTexture : _selectedTexture;

        manager.PreviousSelectedItem = index;
    }
}
