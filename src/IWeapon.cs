/*
 * Declares the metadata a weapon exposes: identity, cost, text, unlock level and two images.
 */
using UnityEngine;

public interface IWeapon
{
	
	int ID { get; set; }
	
	int Cost { get; set; }
	
	string Description { get; set; }
	
	string Name { get; set; }
	
	int UnlockLevel { get; set; }
	
	Texture WeaponImage { get; }
	
	Texture WeaponImageLarge { get; }
	
}
