/*
 * Audio priority levels, from VeryHigh at zero to Low at three.
 */
using UnityEngine;

public enum AudioPriority
{
	VeryHigh,
	High,
	Medium,
	Low
}
