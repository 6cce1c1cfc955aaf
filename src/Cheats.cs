/*
 * Holds global cheat switches, each paired with a tuning value. AudioChannel.Play reads the
 * squeaky and beefy pitches, and squeaky wins when both are on.
 */
using UnityEngine;

public class Cheats
{
    public static bool BigHeadMode = false;
    public static float BigHeadModeScale = 2.0f;
    public static bool SqueakyMode = false;
    public static float SqueakyModePitch = 1.4f;
    public static bool BeefyMode = false;
    public static float BeefyModePitch = 0.7f;
    public static bool TurboMode = false;
    public static float TurboModeSpeed = 1.8f;
    public static bool MidgetMode = false;
    public static float MidgetModeScale = 0.5f;
}
