using UnityEngine;

/// <summary>
/// Two placements for an info box; Center is zero and the default.
/// </summary>
public enum InfoBoxPosition
{
	Center,
	BottomCenter
}
