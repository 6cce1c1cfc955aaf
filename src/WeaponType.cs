/*
 * Enumerates weapon categories, ending with an UNKNOWN value.
 */
using UnityEngine;

public enum WeaponType
{
	HANDGUN,
	MELEE,
	RIFLE,
	UNKNOWN
}
