/*
 * Serializable settings for one comic panel: how long the camera animates to it and then stays,
 * where the camera sits, its scale and rotation, an optional sound and shake, and the dialogue to
 * show. Both constructors reset the same defaults that the field initializers give.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class ComicPanelInfo
{
	public float AnimateToTime = 1;
	public float DisplayTime = 1;
	public Vector3 CameraPosition = Vector3.zero;
	public float CameraScale = 320f;
	public float Rotation = 0;
	public AudioClip ActivateNoise;
	public float ShakeAmount = 0;
	public float ShakeDuration = 0;
	public List<DialogInfo> DialogueItems = new List<DialogInfo>();
	public Animation anim;		//filled up on run time
	
	public ComicPanelInfo(): base ()
	{
		AnimateToTime = 1;
		DisplayTime = 1;
		CameraScale = 320f;
		Rotation = 0;
		ShakeAmount = 0;
		ShakeDuration = 0;
		DialogueItems = new List<DialogInfo>();
		CameraPosition = new Vector3(0, 0, 0);
	}

	public ComicPanelInfo(Vector3 pos, float camSize, float rotation) : base()
	{
		AnimateToTime = 1;
		DisplayTime = 1;
		this.Rotation = rotation;
		ShakeAmount = 0;
		ShakeDuration = 0;
		
		CameraScale = camSize;
		DialogueItems = new List<DialogInfo>();
		CameraPosition = pos;
	}
}
