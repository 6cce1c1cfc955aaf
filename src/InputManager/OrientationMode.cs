using UnityEngine;

namespace InputManager
{
    /// <summary>
    /// Orientation mode used to drive the input controller: default (based on the device), dynamic (calculated according to the device angular position)
    /// </summary>
    public enum OrientationMode
    {
        DEFAULT,
        DYNAMIC
    }
}
