/*
 * Declares a pause callback; SpecialWeapon adds its time argument to its timers on resume.
 */
using UnityEngine;

public interface IPausable
{
	
	void OnPauseChanged(bool paused, float timeSinceLastPause);
	
}
