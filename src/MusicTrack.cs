/*
 * Names three music tracks: in-game, game over and game complete.
 */
using UnityEngine;

public enum MusicTrack
{
	GAME_MUSIC,
	GAME_OVER_MUSIC,
	GAME_COMPLETE_MUSIC
};
