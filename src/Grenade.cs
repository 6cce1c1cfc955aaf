/*
 * Applies area damage when Explode is called: every surviving zombie in SpawnArea within
 * ExplosionRadius takes ZombieDamageAmount, the player can take PlayerDamageAmount, and a sound,
 * particle burst and camera shake follow. The particle system is instantiated once in Start and
 * kept paused, then moved and replayed on each explosion, so Start must run before Explode.
 */
using UnityEngine;
using System.Collections.Generic;

public class Grenade : MonoBehaviour 
{
    private ParticleSystem myExplosion;
	
    public AudioClip ExplosionSound;
    public ParticleSystem ExplosionParticleSystem;
    public float ExplosionRadius = 5;
    public float ZombieDamageAmount = 10;
    public float PlayerDamageAmount = 15;

    public void Start() 
	{
        myExplosion = Instantiate(ExplosionParticleSystem, transform.position, Quaternion.identity) as ParticleSystem;
        myExplosion.Pause();
    }

    public void Explode(Vector3 position) 
	{
        Vector3 myPos = position;
        foreach (KeyValuePair<string, HealthRelayer> entry in SpawnArea.Instance.Zombies)
		{
			// A destroyed HealthRelayer compares as false in Unity, so such entries are skipped.
			if (!entry.Value) 
			{
				//zombie has been destroyed
				continue;
			}
			
            if (entry.Value.enabled == false) 
			{
                Debug.Log("Woah woah WOAH!");
            }
			
            // Distance is measured in the x-z plane only, so a difference in height does not move
            // a zombie out of the blast.
            Vector2 distance = new Vector2(entry.Value.transform.position.x - myPos.x, entry.Value.transform.position.z - myPos.z);
            
			if (distance.magnitude <= ExplosionRadius) 
			{
				entry.Value.Relay(ZombieDamageAmount, entry.Value.transform.position, Health.DamageInflictor.other);
            }
        }

        if (Mathf.Abs(MainPlayer.Instance.transform.position.x - myPos.x) < ExplosionRadius) 
		{
            MainPlayer.Instance.Health.Hurt(PlayerDamageAmount, MainPlayer.Instance.transform.position, HealthRelayer.BodyArea.Torso, Health.DamageInflictor.other);
        }
        AudioManager.ChZombieDeaths.Play(ExplosionSound, AudioPriority.High);
        myExplosion.transform.position = myPos;
        myExplosion.Play();
        HUD.ShakeCamera(Camera.mainCamera, 0.2f);
    }

    void OnDrawGizmos() 
	{
        GizmoEx.Circle20(transform.position, Vector3.one * ExplosionRadius);
    }
  
    
}
