/*
 * Spawns a splat prefab near this object on each frame its Health reports a hit, and removes the
 * new splat once the count of blood-tagged objects exceeds bloodEmmision.
 */
using UnityEngine;

public class BloodSplatter : MonoBehaviour {
	
	public Transform bloodSplatter;
	public int rotation;
	public int startingHeight;
	public int bloodEmmision = 20;
	GameObject[] bloodSplatters;
	Health health;
	
	// Use this for initialization
	void Start () {
		health = transform.GetComponent<Health>();
		
		if (health == null)
        {
	   		Debug.Log("script Health not attached to gameobject");
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (health.Hit)
		{
			// Rotates the prefab itself, so the turn builds up and each later splat spawns at a
			// different angle.
			bloodSplatter.Rotate(new Vector3(0, rotation, 0));
			Vector3 position = new Vector3(transform.position.x + 0.75f, transform.position.y + 3, transform.position.z + startingHeight);

			var splat = Instantiate(bloodSplatter, position, bloodSplatter.rotation) as Transform;
			bloodSplatters = GameObject.FindGameObjectsWithTag("blood");

			if (bloodSplatters.Length > bloodEmmision && splat != null) {
				Destroy(splat.gameObject);
			}
		}
	}
}
