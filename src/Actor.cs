/*
 * Names the speakers of dialog lines; DialogBox keeps one portrait per value.
 */
using UnityEngine;

public enum Actor
{
	Red,
	ScientistBlack,
	ScientistWhite,
	Moz
}
