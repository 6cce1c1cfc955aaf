/*
 * Holds a zombie idle for IdleTime seconds, then cross-fades to the walk clip. The coroutine sets
 * the walking flag, which lets Update translate the zombie by WalkDirection per second in local
 * space.
 */
using UnityEngine;
using System.Collections;

public class ZombieRed : MonoBehaviour
{
		public string IDLE = "Idle";
		public string WALK = "Walk";
		public float IdleTime = 3f;
		/// <summary>
		/// Units per second. The default moves the zombie 3 units along negative x each second.
		/// </summary>
		public Vector3 WalkDirection = new Vector3 (-3f, 0f, 0f);
		private bool walking = false;
	
		private void Start ()
		{
					animation.Play (IDLE);
					StartCoroutine (WalkAway ());
		}
	
		private void Update ()
		{
					if (walking) {
								transform.Translate (WalkDirection * Time.deltaTime);
					}
		}
	
		/// <summary>
		/// Waits inital idle time before walking away
		/// </summary>
		private IEnumerator WalkAway ()
		{
					yield return new WaitForSeconds (IdleTime);
					animation.CrossFade (WALK, 1f);
					walking = true;
		}
}
