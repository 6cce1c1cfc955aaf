using UnityEngine;

/// <summary>
/// Enumerates zombie kinds in two numbered groups, 1 to 6 and 91 to 94.
/// </summary>
public enum ZombieType
{
	Tutorial = 1,
	Basic = 2,
	Speedy = 3,
	BulletSponge = 4,
	Exploder = 5,
	Thrower = 6,
	DEFAULT = 91,
	RANGED = 92,
	FAST = 93,
	SLOW = 94
}
