/*
 * Fills and drives the weapon-selection scroll lists. Start hides all four lists, then fills the
 * handgun, special weapon and melee lists with one cloned _weaponItem per entry in the matching
 * GameData dictionary. Each item stores its type, its weapon data and its position in that
 * dictionary's enumeration. WeaponIDToIndex walks the same dictionary the same way to turn a
 * weapon ID back into that position. The Refresh methods show one list, scroll to and select the
 * equipped weapon and fill the detail panel, while the Equip methods do this for a given ID
 * without changing which lists are visible.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeaponListManager : MonoBehaviour
{
	#region Variables
	[SerializeField]
	private UIScrollList _weaponList;
	[SerializeField]
	private UIScrollList _handGunList, _rifleList, _meleeList;

	[SerializeField]
	private UIListItemContainer _weaponItem;

	public int PreviousSelectedItem { get; set; }

	#endregion

	#region Unity Methods

	private void Start()
	{
		_handGunList.gameObject.SetActiveRecursively(false);
		_rifleList.gameObject.SetActiveRecursively(false);
		_meleeList.gameObject.SetActiveRecursively(false);
		_weaponList.gameObject.SetActiveRecursively(false);

		CacheHandGunsList();
		CacheMeleeList();
		CacheRifleList();
	}

	#endregion

	#region Methods

	#region Cache Lists

	private void CacheHandGunsList()
	{
		PreviousSelectedItem = 0;
		//Handguns
		int i = 0;
		foreach(KeyValuePair<int, HandgunEntity> entry in GameData.Handguns)
		{
			GameObject obj = Instantiate(_weaponItem.gameObject) as GameObject;
			WeaponListItem wli = obj.GetComponent<WeaponListItem>();
			wli.Type = WeaponType.HANDGUN;
			wli.Weapon = entry.Value;
			// Index is the item's position in enumeration order, the same count WeaponIDToIndex
			// repeats. The two agree only while GameData.Handguns is unchanged between them.
			wli.Index = i;
			_handGunList.AddItem(obj);
			i++;
		}

	}

	private void CacheRifleList()
	{
		PreviousSelectedItem = 0;
		//Snipers
		int i = 0;
		foreach(KeyValuePair<int, SpecialWeaponEntity> entry in GameData.SpecialWeapons)
		{
			GameObject obj = Instantiate(_weaponItem.gameObject) as GameObject;
			WeaponListItem wli = obj.GetComponent<WeaponListItem>();
			wli.Type = WeaponType.RIFLE;			
			wli.Weapon = entry.Value;
			wli.Index = i;
			_rifleList.AddItem(obj);	
			i++;
		}
	}

	private void CacheMeleeList()
	{
		PreviousSelectedItem = 0;
		//Blades
		int i = 0;
		foreach(KeyValuePair<int, MeleeWeaponEntity> entry in GameData.MeleeWeapons)
		{
			GameObject obj = Instantiate(_weaponItem.gameObject) as GameObject;
			WeaponListItem wli = obj.GetComponent<WeaponListItem>();
			wli.Type = WeaponType.MELEE;
			wli.Weapon = entry.Value;
			wli.Index  = i;
			
			_meleeList.AddItem(obj);
			
			i++;
			
		}
	}
	#endregion

	#region Index Helpers

	/// <summary>
	/// Returns the enumeration position of the entry whose ID equals id, so the third handgun
	/// yields 2. An unmatched id or an unlisted type yields 0, the first item.
	/// </summary>
	private int WeaponIDToIndex(WeaponType type, int id)
	{
		PreviousSelectedItem = 0;
		int i = 0;
		switch(type)
		{
			case  WeaponType.MELEE:
				foreach(KeyValuePair<int, MeleeWeaponEntity> entry in GameData.MeleeWeapons)
				{
					if(entry.Value.ID == id)
					{
						return i;
					}
					i++;
				}
				break;
			case  WeaponType.HANDGUN:
				foreach(KeyValuePair<int, HandgunEntity> entry in GameData.Handguns)
				{
					if(entry.Value.ID == id)
					{
						return i;
					}
					i++;
				}
				break;
			case  WeaponType.RIFLE:
				foreach(KeyValuePair<int, SpecialWeaponEntity> entry in GameData.SpecialWeapons)
				{
					if(entry.Value.ID == id)
					{
						return i;
					}
					i++;
				}
				break;
		}
		return 0;
	}
	#endregion

	#region Refresh Lists
	public void RefreshHandGunsList()
	{
		// Opens the handgun list on the equipped handgun. It scrolls to the item over 0.5 s, fills
		// the detail panel, marks the item selected, and hides the melee and rifle lists. The
		// general _weaponList is left as it is.
		_handGunList.gameObject.SetActiveRecursively(true);
		int index = WeaponIDToIndex(WeaponType.HANDGUN, GameManager.CurrentHandgunID);
		_handGunList.ScrollToItem(index, 0.5f);
		IUIListObject item = _handGunList.GetItem(index);
		GameObject obj = item.gameObject;
		WeaponListItem wli = obj.GetComponentInChildren<WeaponListItem>();
		// The detail panel is found by climbing four parents from the item, so this depends on the
		// list's scene hierarchy.
		WeaponDetailHandler detail = wli.transform.parent.parent.parent.parent.GetComponentInChildren<WeaponDetailHandler>();
		detail.SetupDetails(wli, wli.Weapon, wli.Type);
		wli.SetSelected(index);
		_meleeList.gameObject.SetActiveRecursively(false);
		_rifleList.gameObject.SetActiveRecursively(false);
	}

	public void RefreshRiflesList()
	{
		// Same steps as RefreshHandGunsList for the special weapon list, keyed by
		// GameManager.CurrentSpecialWeaponID.
		_rifleList.gameObject.SetActiveRecursively(true);
		int index = WeaponIDToIndex(WeaponType.RIFLE, GameManager.CurrentSpecialWeaponID);
		_rifleList.ScrollToItem(index, 0.5f);
		IUIListObject item = _rifleList.GetItem(index);
		GameObject obj = item.gameObject;
		WeaponListItem wli = obj.GetComponentInChildren<WeaponListItem>();
		WeaponDetailHandler detail = wli.transform.parent.parent.parent.parent.GetComponentInChildren<WeaponDetailHandler>();
		detail.SetupDetails(wli, wli.Weapon, wli.Type);
		wli.SetSelected(index);
		_meleeList.gameObject.SetActiveRecursively(false);
		_handGunList.gameObject.SetActiveRecursively(false);
	}

	public void RefreshMeleeList()
	{
		// Same steps for the melee list, keyed by GameManager.CurrentMeleeWeaponID, hiding the
		// rifle and handgun lists.
		_meleeList.gameObject.SetActiveRecursively(true);
		int index = WeaponIDToIndex(WeaponType.MELEE, GameManager.CurrentMeleeWeaponID);
		_meleeList.ScrollToItem(index, 0.5f);
		IUIListObject item = _meleeList.GetItem(index);
		GameObject obj = item.gameObject;
		WeaponListItem wli = obj.GetComponentInChildren<WeaponListItem>();
		WeaponDetailHandler detail = wli.transform.parent.parent.parent.parent.GetComponentInChildren<WeaponDetailHandler>();
		detail.SetupDetails(wli, wli.Weapon, wli.Type);
		wli.SetSelected(index);
		_rifleList.gameObject.SetActiveRecursively(false);
		_handGunList.gameObject.SetActiveRecursively(false);
	}

	public void EquipHandGun(int id)
	{
		// Selects the given handgun ID in its list and refreshes the detail panel without showing
		// or hiding any list. An unknown ID selects the first item.
		int index = WeaponIDToIndex(WeaponType.HANDGUN, id);
		_handGunList.ScrollToItem(index, 0.5f);
		IUIListObject item = _handGunList.GetItem(index);
		GameObject obj = item.gameObject;
		WeaponListItem wli = obj.GetComponentInChildren<WeaponListItem>();
		WeaponDetailHandler detail = wli.transform.parent.parent.parent.parent.GetComponentInChildren<WeaponDetailHandler>();
		detail.SetupDetails(wli, wli.Weapon, wli.Type);
		wli.SetSelected(index);
	}

	public void EquipRifle(int id)
	{
		// Same as EquipHandGun, for the special weapon list.
		int index = WeaponIDToIndex(WeaponType.RIFLE, id);
		_rifleList.ScrollToItem(index, 0.5f);
		IUIListObject item = _rifleList.GetItem(index);
		GameObject obj = item.gameObject;
		WeaponListItem wli = obj.GetComponentInChildren<WeaponListItem>();
		WeaponDetailHandler detail = wli.transform.parent.parent.parent.parent.GetComponentInChildren<WeaponDetailHandler>();
		detail.SetupDetails(wli, wli.Weapon, wli.Type);
		wli.SetSelected(index);
	}

	public void EquipMelee(int id)
	{
		// Same as EquipHandGun, for the melee list.
		int index = WeaponIDToIndex(WeaponType.MELEE, id);
		_meleeList.ScrollToItem(index, 0.5f);
		IUIListObject item = _meleeList.GetItem(index);
		GameObject obj = item.gameObject;
		WeaponListItem wli = obj.GetComponentInChildren<WeaponListItem>();
		WeaponDetailHandler detail = wli.transform.parent.parent.parent.parent.GetComponentInChildren<WeaponDetailHandler>();
		detail.SetupDetails(wli, wli.Weapon, wli.Type);
		wli.SetSelected(index);
	}
	#endregion

	#endregion
}
