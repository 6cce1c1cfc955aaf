using UnityEngine;

namespace InputManager
{
    /// <summary>
    /// Zoom direction reading.
    /// </summary>
    public enum ZoomDirection
    {
        In,
        Out,
        None
    }
}
