/*
 * Attack modes; Disabled has value zero, so it is the default.
 */
using UnityEngine;

public enum AttackMode
{
	Disabled,
	Shooting,
	Melee
}
