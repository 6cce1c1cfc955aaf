using UnityEngine;

/// <summary>
/// A default record has Position Center and a null Message.
/// </summary>
public struct InfoBoxRecord
{
	public InfoBoxPosition Position;
	public string Message;
}
