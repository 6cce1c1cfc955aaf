/*
 * Places a blood-swipe effect at the hit point, turns it to face along the swipe, and plays its
 * emitter and animations.
 */
using UnityEngine;

public class SwipeParticles : MonoBehaviour
{
    public ParticleSystem bloodEmitter;
    public Animation[] animations;
    public float velocityScale = 1.0f;
    static float vOffset = 30.0f;

    public void Show(Vector3 startLocation, Vector3 endLocation, Vector3 hitLocation, float deltaTime)
    {
        // All three points are flattened to height vOffset, so only x and z matter.
        startLocation = new Vector3(startLocation.x, vOffset, startLocation.z);
        endLocation = new Vector3(endLocation.x, vOffset, endLocation.z);
        hitLocation = new Vector3(hitLocation.x, vOffset, hitLocation.z);

        transform.position = hitLocation;
        Vector3 dir = endLocation - startLocation;
        // Atan2(x, z) gives the yaw from +Z toward +X; a swipe along +X gives 90 degrees.
        float angle = Mathf.Atan2(dir.x, dir.z) * Mathf.Rad2Deg;
        transform.eulerAngles = new Vector3(0.0f, angle, 0.0f);

        bloodEmitter.startSpeed = velocityScale * deltaTime;
        bloodEmitter.Play();

        for (int i = 0; i < animations.Length; ++i)
        {
            animations[i].Play();
        }
    }
}
