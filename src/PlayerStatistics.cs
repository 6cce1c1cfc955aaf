/*
 * Keeps the player's kill, bullet and purchase statistics as static state backed by PlayerPrefs,
 * with money figures read from Wallet and per-weapon kill counts held in ItemsOwnedList. Load
 * restores the totals and the equipped weapon IDs, Reset starts a new level's counters, and the
 * Add methods update the counters during play. The unlock queries scan the handgun, special weapon
 * and melee tables in GameData, in that order, for weapons whose unlock level equals
 * GameManager.MaxLevelID. The nested singleton instance holds no state of its own.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Player statistics (stores all values or what the player has done)
/// </summary>
public class PlayerStatistics {

	#region properties

	/// <summary>
	/// Returns the single object created inside Nested.
	/// </summary>
	public static PlayerStatistics Instance { get { return Nested.instance; } }

	// Money earned for this level, pulled from Wallet
	public static int LevelMoneyCollected { get { return Wallet.PendingTransaction; } }
	// zombies killed for this level
	public static int LevelZombiesKilled { get { return _levelZombiesKilled; } }
	
	// Total money earned as established by the Wallet
	public static int TotalMoneyCollected { get { return Wallet.MoneyEarned; } }

	// total number of bullets fired by this player
	public static int TotalBulletsFired { get { return _totalBulletsFired; } }

	public static int TotalZombiesKilled { get { return _totalZombiesKilled; } }
	
	public static List<WeaponType> UnlockedWeaponTypes
	{
		get
		{
			// Adds one entry per matching weapon, so two handguns unlocking at the same level give
			// HANDGUN twice; special weapons are reported as RIFLE.
			List<WeaponType> unlockedTypes = new List<WeaponType>();
			
			foreach (KeyValuePair<int, HandgunEntity> data in GameData.Handguns)
			{
				// An exact match, so only weapons that unlock at the highest level reached count,
				// not those from earlier levels.
				if (GameManager.MaxLevelID == data.Value.UnlockLevel)
					unlockedTypes.Add(WeaponType.HANDGUN);
			}
			
			foreach (KeyValuePair<int, SpecialWeaponEntity> data in GameData.SpecialWeapons)
			{
				if (GameManager.MaxLevelID == data.Value.UnlockLevel)
					unlockedTypes.Add(WeaponType.RIFLE);
			}
			
			foreach (KeyValuePair<int, MeleeWeaponEntity> data in GameData.MeleeWeapons)
			{
				if (GameManager.MaxLevelID == data.Value.UnlockLevel)
					unlockedTypes.Add(WeaponType.MELEE);
			}
			
			return unlockedTypes;
		}
	}
	
	public static List<Texture> UnlockedWeaponImages
	{
		get
		{
			// Scans in the same order as UnlockedWeaponID, so the two lists match index for index
			// while GameData is unchanged.
			List<Texture> unlockedImages = new List<Texture>();
			
			IWeapon w;
			
			foreach (KeyValuePair<int, HandgunEntity> data in GameData.Handguns)
			{
				w = data.Value;
				if (GameManager.MaxLevelID == data.Value.UnlockLevel)
					unlockedImages.Add(w.WeaponImage);
			}
			
			foreach (KeyValuePair<int, SpecialWeaponEntity> data in GameData.SpecialWeapons)
			{
				w = data.Value;
				if (GameManager.MaxLevelID == data.Value.UnlockLevel)
					unlockedImages.Add(w.WeaponImage);
			}
			
			foreach (KeyValuePair<int, MeleeWeaponEntity> data in GameData.MeleeWeapons)
			{
				w = data.Value;
				if (GameManager.MaxLevelID == data.Value.UnlockLevel)
					unlockedImages.Add(w.WeaponImage);
			}
			
			return unlockedImages;
		}
	}
	
	public static List<int> UnlockedWeaponID
	{
		get
		{
			List<int> unlockedIDs = new List<int>();
			
			IWeapon w;
			
			foreach (KeyValuePair<int, HandgunEntity> data in GameData.Handguns)
			{
				w = data.Value;
				if (GameManager.MaxLevelID == data.Value.UnlockLevel)
					unlockedIDs.Add(w.ID);
			}
			
			foreach (KeyValuePair<int, SpecialWeaponEntity> data in GameData.SpecialWeapons)
			{
				w = data.Value;
				if (GameManager.MaxLevelID == data.Value.UnlockLevel)
					unlockedIDs.Add(w.ID);
			}
			
			foreach (KeyValuePair<int, MeleeWeaponEntity> data in GameData.MeleeWeapons)
			{
				w = data.Value;
				if (GameManager.MaxLevelID == data.Value.UnlockLevel)
					unlockedIDs.Add(w.ID);
			}
			
			return unlockedIDs;
		}
	}
	
	/// <summary>
	/// Returns true at the first weapon with this ID that unlocks at the current max level; an ID
	/// found in none of the three tables gives false.
	/// </summary>
	public static bool IsWeaponNewlyUnlocked(int id)
	{
		IWeapon w;
		
		foreach (KeyValuePair<int, HandgunEntity> data in GameData.Handguns)
		{
			w = data.Value;
			if (GameManager.MaxLevelID == data.Value.UnlockLevel && w.ID == id)
				return true;
		}
		
		foreach (KeyValuePair<int, SpecialWeaponEntity> data in GameData.SpecialWeapons)
		{
			w = data.Value;
			if (GameManager.MaxLevelID == data.Value.UnlockLevel && w.ID == id)
				return true;
		}
		
		foreach (KeyValuePair<int, MeleeWeaponEntity> data in GameData.MeleeWeapons)
		{
			w = data.Value;
			if (GameManager.MaxLevelID == data.Value.UnlockLevel && w.ID == id)
				return true;
		}
		
		return false;
	}
	
	public static bool MeleePurchased
	{
		get
		{	
			// Stored as an int flag: only 1 reads as purchased, and a missing key defaults to 0.
			return PlayerPrefs.GetInt("MELEE_PURCHASED", 0) == 1;
		}
	}

	public static bool HandGunPurchased
	{
		get
		{	
			return PlayerPrefs.GetInt("HANDGUN_PURCHASED", 0) == 1;
		}
	}

	public static bool SpecialPurchased
	{
		get
		{	
			return PlayerPrefs.GetInt("SPECIAL_PURCHASED", 0) == 1;
		}
	}

	public static int WeaponPurchasedLevel
	{
		get
		{	
			// Shares its PlayerPrefs key with SetWeaponPurchased.
			return PlayerPrefs.GetInt("WEAPON_PURCHASED_LVL", 0);
		}
		set
		{
			PlayerPrefs.SetInt("WEAPON_PURCHASED_LVL", value);
		}
	}

	#endregion
	
	#region methods
	
	/// <summary>
	/// Reset this instance of 
	/// PlayerStatistics
	/// </summary>
	public static void Reset() {
		
		// reset stats related to this level
		_levelZombiesKilled	= 0;
		// Totals are left alone; only the level counter and the starting-money snapshot change.
		_startingMoney		= Wallet.Money;
	}
	
	public static void AddZombiesKilledByWeapon(int id, int amount) {
		ItemsOwnedList.Instance.AddZombiesKilledByWeapon(id, amount);
		_levelZombiesKilled += amount;
		_totalZombiesKilled += amount;
		// Saves the total and the per-weapon counts at once, then runs the achievement check
		// against the new totals.
		Save ();
		
		Achievement.Instance.PopulationControl();
	}

	public static void AddBulletFired( int bullets ) {
		_totalBulletsFired += bullets;
		// Written here directly because Save does not store the bullet total.
		PlayerPrefs.SetInt("TOTAL_BULLETS", _totalBulletsFired);
	}

	public static int GetZombiesKilledByWeapon( int id ) {
		return ItemsOwnedList.Instance.GetZombiesKilledByWeapon( id );
	}
	
	/// <summary>
	/// Saves all stats
	/// </summary>
	public static void Save() {
		PlayerPrefs.SetInt("ZOMBIES_KILLED", _totalZombiesKilled);
		ItemsOwnedList.Instance.Save();
	}

	public static void Load() {
		Wallet.Load();
		
		_totalZombiesKilled = PlayerPrefs.GetInt("ZOMBIES_KILLED", 0);
		_totalBulletsFired	= PlayerPrefs.GetInt("TOTAL_BULLETS", 0);

		// Each equipped ID falls back to the GameManager default when nothing is saved; the
		// special weapon uses the RIFLE key.
		GameManager.CurrentHandgunID = PlayerPrefs.GetInt("HANDGUN", GameManager.DefaultHandgunID);
		GameManager.CurrentMeleeWeaponID = PlayerPrefs.GetInt("MELEE", GameManager.DefaultMeleeWeaponID);
		GameManager.CurrentSpecialWeaponID = PlayerPrefs.GetInt("RIFLE", GameManager.DefaultSpecialWeaponID);

	}
	public static string WeaponOfChoice() {
		int weaponKills = 0;
		string result = "NONE";
		foreach(KeyValuePair<int, HandgunEntity> Handguns in GameData.Handguns)
		{
				HandgunEntity item = Handguns.Value;
				// The strict comparison keeps the earlier weapon on a tie (a handgun and a melee
				// weapon with 5 kills each give the handgun) and leaves NONE when no weapon has
				// any kills.
				if (weaponKills < GetZombiesKilledByWeapon(item.ID)) {
					weaponKills = GetZombiesKilledByWeapon(item.ID);
					result = item.Name + " - " + weaponKills.ToString () + " KILLS"; 
				}
		}		
		
		foreach(KeyValuePair<int, SpecialWeaponEntity> SpecialWeapons in GameData.SpecialWeapons)
		{
				SpecialWeaponEntity item = SpecialWeapons.Value;
				if (weaponKills < GetZombiesKilledByWeapon(item.ID)) {
					weaponKills = GetZombiesKilledByWeapon(item.ID);
					result = item.Name + " - " + weaponKills.ToString () + " KILLS"; 
				}
		}		

		foreach(KeyValuePair<int, MeleeWeaponEntity> MeleeWeapons in GameData.MeleeWeapons)
		{
				MeleeWeaponEntity item = MeleeWeapons.Value;
			
				if (weaponKills < GetZombiesKilledByWeapon(item.ID)) {
					weaponKills = GetZombiesKilledByWeapon(item.ID);
					// Melee results have no dash: "NAME 12 KILLS" rather than "NAME - 12 KILLS".
					result = item.Name + " " + weaponKills.ToString () + " KILLS"; 
				}
		}		

		return result;
	}

	public static void SetMelleeWeaponPurchased()
	{	
		// Writes only when the flag is unset, so it goes from 0 to 1 and is never cleared here.
		if(PlayerPrefs.GetInt("MELEE_PURCHASED", 0) == 0)
		{
			PlayerPrefs.SetInt("MELEE_PURCHASED", 1);
		}
	}

	public static void SetHandGunPurchased()
	{	
		if(PlayerPrefs.GetInt("HANDGUN_PURCHASED", 0) == 0)
		{
			PlayerPrefs.SetInt("HANDGUN_PURCHASED", 1);
		}
	}

	public static void SetSpecialWeaponPurchased()
	{	
		if(PlayerPrefs.GetInt("SPECIAL_PURCHASED", 0) == 0)
		{
			PlayerPrefs.SetInt("SPECIAL_PURCHASED", 1);
		}
	}

	public static void SetWeaponPurchased(int lvl)
	{	
		PlayerPrefs.SetInt("WEAPON_PURCHASED_LVL", lvl);
	}

	#endregion

	/// Nested singleton
	private class Nested {
		/// <summary>
		/// The runtime runs this initializer once, when Nested is first used.
		/// </summary>
		internal static readonly PlayerStatistics instance = new PlayerStatistics();
	}
	
	/// <summary>
	/// Private, so Instance is the only way to reach an object.
	/// </summary>
	private PlayerStatistics() { }

	/// <summary>
	/// Totals survive Reset, while _levelZombiesKilled is cleared for each level.
	/// </summary>
	private static int _totalZombiesKilled	= 0;
	private static int _levelZombiesKilled	= 0;
	
	private static int _totalBulletsFired	= 0;
	private static int _startingMoney		= 0;
}
