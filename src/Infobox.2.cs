using UnityEngine;
using InputManager;

public enum BubbleLocation
{
	Right,
	Left
}

public enum Actor
{
	Red,
	ScientistBlack,
	ScientistWhite,
	Moz
}

public enum AttackMode
{
	Disabled,
	Shooting,
	Melee
}

internal enum CameraPosition
{
	START,
	MELEE,
	RIFLE,
	HANDGUN,
	IDLE
}

public struct InfoBoxRecord
{
	public InfoBoxPosition Position;
	public string Message;
}

public enum InfoBoxPosition
{
	Center,
	BottomCenter
}
