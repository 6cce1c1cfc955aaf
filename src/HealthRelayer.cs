/*
 * Sits on a body-part object and forwards damage to the Health on the nearest ancestor, tagged
 * with this part's BodyArea. Awake first walks up the hierarchy to find the Health, then reads
 * ZombieBase from that Health's own object, so the second lookup depends on the first. Relay
 * scales and offsets the damage for this part before passing it on, while OnSwipeEnter passes the
 * equipped melee weapon's damage without those adjustments.
 */
using UnityEngine;

public class HealthRelayer : MonoBehaviour {

	#region Properties

	public float DamageMultiplier {
		get { return m_damageMultiplier; }
		set { m_damageMultiplier = value; }
	}
	
	public float DamageAdjust {
		get { return m_damageAdjust; }
		set { m_damageAdjust = value; }
	}

	public BodyArea BodyPart {
		get { return m_bodyPart; }
		set { m_bodyPart = value; }
	}

	public ZombieBase ParentZombie {
		get { return m_parentZombie; }
		set { m_parentZombie = value; }
	}

	#endregion

	private Health m_health;
	private ZombieBase m_parentZombie;

	[SerializeField]
	private BodyArea m_bodyPart;
	[SerializeField]
	private float m_damageAdjust;
	[SerializeField]
	private float m_damageMultiplier = 1.0f;

	/// <summary>
	/// Which body area was hit, so we can relay more effectively
	/// </summary>
	public enum BodyArea
	{
		/// <summary>
		/// As the first member, this is the value a part has when none is set.
		/// </summary>
		None,
		//Life Critical
		Head,
		Neck,
		//Important
		Torso,
		Chest,
		//Not Life Critical
		Arm,
		Hand,
		Hips,
		//Need to still move
		Leg,
		Foot
	}

	void Awake() {
		GetParentHealth ( transform.parent );
		GetParentZombie( transform.parent );
	}

	/// <summary>
	/// Starts from this object's parent, not the object itself, and climbs one level per recursive
	/// call; it logs an error when the root is reached with no Health found.
	/// </summary>
	void GetParentHealth ( Transform t ) {
		m_health = t.GetComponent<Health>();
		if ( !m_health ) {
			if ( t.parent ) {
				GetParentHealth ( t.parent );
			} else {
				Debug.LogError( m_bodyPart.ToString() + ": Could not find the parent health component!" );
			}
		}
	}

	void GetParentZombie( Transform t ) {
		// Looks on the Health's object, not on the transform passed in.
		m_parentZombie = m_health.GetComponent<ZombieBase>();
		if ( !m_parentZombie )
		{
			Debug.LogError ("I couldn't find it! Q_Q");
		}
	}

	public void Relay ( float damage, Vector3 hitLocation, Health.DamageInflictor inflictor ) {

		// For example, 20 damage with multiplier 1.5 and adjust -5 gives 25; results of zero or
		// less are dropped.
		float finalDamage = damage * m_damageMultiplier + m_damageAdjust;

		if ( m_health && finalDamage > 0 ) {
			m_health.Hurt ( finalDamage, hitLocation, m_bodyPart, inflictor );
		}
	}

	public void OnSwipeEnter( Vector3 hitPoint ) {
		// Skips the multiplier, the adjust and the positive-damage check that Relay applies.
		m_health.Hurt ( MainPlayer.Instance.EquippedMeleeWeapon.Properties.Damage, hitPoint, m_bodyPart, Health.DamageInflictor.melee );
	}
}
