/*
 * Keeps the player's owned weapons, each with its ammo and kill count, in one shared instance and
 * persists them to PlayerPrefs as text. Loading happens when the instance is created and in
 * RefreshList. Changes stay in memory until Save writes them back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ItemsOwnedList
{
	private class Nested
	{
		static internal readonly ItemsOwnedList instance = new ItemsOwnedList();
	}
	
	public static ItemsOwnedList Instance
	{
		get { return Nested.instance; }
	}
	
	private readonly List<WeaponDefinition> _ownedItems = new List<WeaponDefinition>();
	private const string OWNED = "OWNED";
	
	private ItemsOwnedList()
	{
		Init();
	}
	
	private void Init()
	{
		// When nothing is stored, or every stored entry is empty, the three currently equipped
		// weapon IDs are added instead; they are not saved here.
		if (!SetOwnedItems(PlayerPrefs.GetString(OWNED, String.Empty)))
		{
			Add(GameManager.CurrentHandgunID);	
			Add(GameManager.CurrentSpecialWeaponID);
			Add(GameManager.CurrentMeleeWeaponID);	
		}
	}
	
	public void Add(int id)
	{
		// Searches special weapons, then handguns, then melee weapons. A special weapon starts
		// with two magazines (a capacity of 8 gives 16 ammo); the others start with 0. An ID found
		// in none of these lists is not added.
		if (!CheckOwned(id))
		{
			foreach (KeyValuePair<int, SpecialWeaponEntity> entry in GameData.SpecialWeapons)
			{
				if (id == entry.Value.ID)
				{
					Add(id, entry.Value.MagazineCapacity*2, 0);
					return;	
				}
			}
			
			foreach (var entry in GameData.Handguns)
			{
				if (id == entry.Value.ID)
				{
					Add(id, 0, 0);
					return;	
				}
			}
			
			foreach (var entry in GameData.MeleeWeapons)
			{
				if (id == entry.Value.ID)
				{
					Add(id, 0, 0);
					return;	
				}
			}
		}
	}
		
	public void Add(int id, int ammo, int zombiesKilled)
	{
		// An ID that is already owned is ignored, which keeps every ID unique in the list.
		if (!CheckOwned(id))
		{
			WeaponDefinition w = new WeaponDefinition();
			w.WeaponID = id;
			w.Ammo = ammo;
			w.ZombiesKilled = zombiesKilled;
			
			_ownedItems.Add(w);
		}
	}
	
	public void Remove(int id)
	{
		if (CheckOwned(id))
		{	
			foreach (WeaponDefinition def in _ownedItems)
			{
				if (def.WeaponID == id)
				{
					// Removing inside the foreach works only because break leaves the loop
					// straight away.
					_ownedItems.Remove(def);
					break;
				}
			}
		}		
	}
	
	public bool CheckOwned(int id)
	{
		foreach (WeaponDefinition def in _ownedItems)
		{
			if (id == def.WeaponID)
			{
				return true;	
			}
		}
		
		return false;
	}
	
	public bool SetOwnedItems(string items)
	{
		bool success = false; 
		// Entries have the form id|ammo|kills and are separated by commas. Empty entries are
		// skipped, and an entry with fewer than three parts or with non-numeric text throws.
		string[] itemsArray = items.Split(new char[] { ',' });
		foreach (string item in itemsArray)
		{
			if (!string.IsNullOrEmpty(item))
			{
				string[] details = item.Split(new char[] { '|' });
				Add(Int32.Parse(details[0]), Int32.Parse(details[1]), Int32.Parse(details[2]));	
				success = true;
			}
		}
		
		return success;
	}
	
	public string GetOwnedItems()
	{
		string items = string.Empty;
		foreach (WeaponDefinition def in _ownedItems)
		{
			// Two weapons, (3, 12 ammo, 5 kills) and (7, 0, 0), give "3|12|5,7|0|0," and the
			// trailing comma is cut below. No weapons gives an empty string.
			items += "" + def.WeaponID + "|" + def.Ammo + "|" + def.ZombiesKilled + ",";
		}
		
		if (items.Contains(","))
		{
			items = items.Remove(items.Length - 1, 1);
		}
		
		return items;
	}
	
	public int Count()
	{
		return _ownedItems.Count;
	}
	
	public int GetWeaponAmmo(int id)
	{
		foreach (WeaponDefinition def in _ownedItems)
		{
			if (id == def.WeaponID)
			{
				return def.Ammo;
			}
		}
		
		return 0;
	}
	
	public void SetWeaponAmmo(int id, int ammo)
	{
		foreach (WeaponDefinition def in _ownedItems)
		{
			if (id == def.WeaponID)
			{
				def.Ammo = ammo;
			}
		}
	}
	
	public void Save()
	{
		PlayerPrefs.SetString(OWNED, GetOwnedItems());	
	}
	public void AddZombiesKilledByWeapon(int id, int amount)
	{
		foreach (WeaponDefinition def in _ownedItems)
		{
			if (id == def.WeaponID)
			{
				def.ZombiesKilled += amount;
			}
		}
	}
	
	public int GetZombiesKilledByWeapon(int id)
	{
		foreach (WeaponDefinition def in _ownedItems)
		{
			if (id == def.WeaponID)
			{
				return def.ZombiesKilled;
			}
		}
		
		return 0;
	}
	
	public void RefreshList()
	{
		// Unsaved changes are lost, because the list is rebuilt from PlayerPrefs.
		_ownedItems.Clear();
		Init();	
	}

}
