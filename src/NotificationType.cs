/*
 * Enumerates notification kinds with explicit values starting at one.
 */
using UnityEngine;


public enum NotificationType
{
    Achievement = 1,
    StatusMessage = 2,
}
