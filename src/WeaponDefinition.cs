/*
 * Holds one owned weapon's ID, remaining ammo and kill count.
 */
using UnityEngine;

public class WeaponDefinition
{
	public WeaponDefinition()
	{
	}
	
	public int WeaponID { get; set; }
	
	public int Ammo { get; set; }
	
	public int ZombiesKilled { get; set; }
}
