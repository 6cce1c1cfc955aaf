/*
 * Defines achievement progress states and a record holding an achievement's key, description and
 * status.
 */
using System.Security.Cryptography;

public enum AchievementState : int {
		NOTCOMPLETE = 0,
		ACHIEVED = 1,
		NOTCOMITTED = 2} ;


public struct AchievementDetails {
		public int achievedStatus;
		public string key;
		public string description;
	};
