/*
 * Simulates a flung fragment moving in a vertical 2D plane. Awake picks a random spin and launch
 * velocity, then schedules UpdatePosition every 0.03 seconds. Each tick adds gravity to the
 * velocity and the velocity to an offset. That offset is mapped onto world X and Z at a fixed
 * height of 10. Dropping below the floor counts a splat, places a blood pool, and then either
 * bounces the fragment or fades it away. Initialize replaces the default floor with one near the
 * character's z.
 */
using UnityEngine;

public class Gib : MonoBehaviour {
	private static float UpdateSpeed = 0.03f;
	private float m_deltaUpdate;
	private Transform m_transform;

	public Transform floorDecal;
	public MeshRenderer mesh;
	public int maxSplats = 1;
	public float bounceFactor = 0.4f;
	public int splatCount;
	public AudioClip BounceSound;

	public float gravity = -19.8f;
	public float floor = -5f;

	private Vector2 gibPosition = Vector2.zero;
	private Vector2 gibAcceleration = Vector2.zero;
	private Vector3 originalPos = Vector3.zero;

	private float rotationSpeed = 50f;
	private float m_lastUpdate = 1f;

	// Use this for initialization
	void Awake () {
		m_transform = transform;
		rotationSpeed = Random.Range( 100f, 250f);
		originalPos = m_transform.position;

		gibAcceleration = new Vector2( Random.Range(1f,10f),Random.Range(1f,10f));

		InvokeRepeating("UpdatePosition", 0f, UpdateSpeed);


		m_lastUpdate = Time.time;
	}


	private void UpdatePosition () {
		if( GameManager.Paused) {
			return;
		}

		m_deltaUpdate = Time.time - m_lastUpdate;
		m_lastUpdate = Time.time;

		gibAcceleration += new Vector2( 0, gravity) * m_deltaUpdate;

		gibPosition += gibAcceleration * m_deltaUpdate;

		// Have we hit a wall
		if( gibPosition.y < floor) {
			splatCount++;

			// Move it off the wall!
			gibPosition = new Vector2( gibPosition.x, floor);

			// Stop?
			if( Mathf.Abs(gibAcceleration.y) < 0.1f || splatCount >= maxSplats) {
				FadeAway();
			}
			else {
				//Slow the gib and reverse it a bit
				gibAcceleration = new Vector2( gibAcceleration.x, -gibAcceleration.y * bounceFactor);

				if( BounceSound) {
					AudioManager.ChGibs.Play( BounceSound, AudioPriority.Low);
				}
			}

			ResourceBank.PlaceBloodPool( m_transform.position);
		}

		m_transform.position = new Vector3(
			originalPos.x + gibPosition.x,
			10f,
			originalPos.z + gibPosition.y
			);

		m_transform.Rotate( Vector3.back, rotationSpeed * m_deltaUpdate);
	}

	private void FadeAway() {
		// The parent is removed after one second, and the zeroed motion freezes the fragment until
		// then.
		Destroy(gameObject.transform.parent.gameObject,1);
		gravity = 0f;
		gibAcceleration = Vector2.zero;
		rotationSpeed = 0f;
	}

	public void Initialize( Vector3 characterPosition) {
		// The floor is the character's z offset from the fragment, jittered by up to 1 either way.
		floor = Random.Range( -1f, 1f) + (characterPosition.z - transform.position.z);
	}
}
