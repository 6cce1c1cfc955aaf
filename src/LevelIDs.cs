/*
 * Numbers level identifiers from zero upward, so MainMenu is 2 and Store is 5.
 */
using UnityEngine;

public enum LevelIDs
{
    SplashScreen = 0,
    Loading,
    MainMenu,
    CSPrologue,
    BattleGround,
    Store
}
