/*
 * Two sides for a speech bubble; Right is zero, the default.
 */
using UnityEngine;

public enum BubbleLocation
{
	Right,
	Left
}
