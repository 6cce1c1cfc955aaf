/*
 * Lists the gun states that SpecialWeapon's Update and FireBullet switch on.
 */
using UnityEngine;

public enum GunState
{
	loaded,
	reloading,
	depleated
}
