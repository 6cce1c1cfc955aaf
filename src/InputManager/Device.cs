/*
 * Enumerates the device platforms that the InputManager namespace distinguishes.
 */
using UnityEngine;

namespace InputManager
{
    public enum Device
    {
        IPHONE, ANDROID, COMP
    }
}
