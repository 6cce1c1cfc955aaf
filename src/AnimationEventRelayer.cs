/*
 * Relays a parameterless ThrowBird call from this component to the assigned ZombieRanged.
 */
using UnityEngine;

public class AnimationEventRelayer : MonoBehaviour {
	/// <summary>
	/// Must be assigned, or ThrowBird throws a NullReferenceException.
	/// </summary>
	public ZombieRanged zombie;
	public void ThrowBird() {		
		zombie.ThrowBird();
	}
}
