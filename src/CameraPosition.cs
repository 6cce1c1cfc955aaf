/*
 * Internal camera positions; START has value zero and is the default.
 */
using UnityEngine;

internal enum CameraPosition
{
	START,
	MELEE,
	RIFLE,
	HANDGUN,
	IDLE
}
