/*
 * Flashes a hit overlay for one second whenever the Health on the same object reports Hit.
 */
using UnityEngine;
using System.Collections;

public class RedHit : MonoBehaviour {

	public GameObject redHitDisplay;

	private Health health;

	void Start() {
		health = transform.GetComponent<Health>();
		if(health == null) {
			Debug.Log("script Health not attached to gameobject");
		}		

		redHitDisplay.SetActiveRecursively(false);
	}

	void Update() {
		// While the overlay is active no new coroutine starts, so hits during that second neither
		// restart nor stack the flash.
		if(health.Hit && !redHitDisplay.active) {
			StartCoroutine(PlayRedHit());
		}
	}

	public IEnumerator PlayRedHit() {
		redHitDisplay.SetActiveRecursively(true);
		yield return new WaitForSeconds(1.0f);
		redHitDisplay.SetActiveRecursively(false);
	}
}
