/*
 * Tracks hit points for one game object, with optional difficulty scaling in Awake. Damage comes
 * in through Hurt, which lowers health, calls Die at zero or below, and reports to the
 * ILivingObject given to RegisterILivingObject, so that call must come before any damage. Handgun
 * and special weapon hits also spawn gib effects. The first hit that leaves the object alive
 * creates a HealthBar child, and each hit sets that bar to the current fraction. Hit stays true
 * from a Hurt call until this component's next Update.
 */
using UnityEngine;

public class Health : MonoBehaviour {

	#region Properties

	public bool Dead {
		get { return m_currentHealth <= 0; }
	}

	public float MaxHealth {
		get { return m_maxHealth; }
		set { m_maxHealth = value; }
	}
	
	public float CurrentHealth {
		get { return m_currentHealth; }
	}

	public bool Hit {
		get { return m_hit; }
	}

	public GameObject Gibs {
		get { return m_gibs; }
		set { m_gibs = value; }
	}

	#endregion

	/// <summary>
	/// Added per difficulty level as a fraction of base health; see Awake.
	/// </summary>
	private const float DIFFICULTY_MODIFIER_AMOUNT	= 0.15f;

	// the chunk of meat to imitate a gib
	public GameObject[] gibChunks;

	//Boss health and healthbar
	public GameObject HealthBarPrefab;		
	public HealthBar m_healthBar;

	[SerializeField] private float m_maxHealth = 100;
	private float m_currentHealth = 100;

	[SerializeField] private GameObject m_gibs;

	public Vector3 HealthBarOffset = new Vector3(-1,20,4.5f);
	
	public bool ApplyDifficultyModifier;

	private ILivingObject m_livingObject;

	public enum DamageInflictor : int {
		melee,
		handgun,
		specialWeapon,
		other
	};

	private bool m_hit;
	/// <summary>
	/// Zero means not yet captured; the first Awake copies the inspector max into it.
	/// </summary>
	private float m_initialHealth = 0;

	public void Die ( HealthRelayer.BodyArea HitArea ) {

		// destroy the healthbar if it exists
		if ( m_healthBar != null ) {
			Destroy (m_healthBar.transform.gameObject);
		}

		m_currentHealth = 0;
		m_livingObject.OnDeath();
	}
	
	public void Hurt ( float amount, Vector3 hitLocation, HealthRelayer.BodyArea HitArea, DamageInflictor inflictor ) {

		// Once dead, later damage reaches neither Die nor OnHurt again.
		if (m_currentHealth <= 0)
			return;

		m_hit = true;
		
		m_currentHealth -= amount;
		if ( m_currentHealth <= 0 ) {
			Die ( HitArea );
		} else {
			m_livingObject.OnHurt();
		}
		
		// only inflict gibs for these types
		if ( inflictor == DamageInflictor.handgun || inflictor == DamageInflictor.specialWeapon ) {
			if ( m_gibs ) {
				Instantiate ( m_gibs, hitLocation, Quaternion.identity );
			}

			// spawn the gib chunk
			if ( gibChunks.Length > 0)
				for ( int i=0, length = 1; i < length; i++ ) {
					GameObject ch = (GameObject)Instantiate ( gibChunks[Random.Range(0, gibChunks.Length)], hitLocation, Quaternion.identity );
					Gib gib = ch.transform.GetComponentInChildren ( typeof(Gib) ) as Gib;	// our main GameObject should have a component Gib that handles it's own initialization
					gib.Initialize( this.transform.position );
				}
		}

		if ( HealthBarPrefab != null && m_healthBar == null && m_currentHealth > 0) {
			// The offset scales with the object's x scale: at scale 2 the default offset becomes
			// (-2, 40, 9).
			GameObject Bar = (GameObject)Instantiate ( HealthBarPrefab, (transform.position + HealthBarOffset*transform.localScale.x), Quaternion.identity);
			Bar.transform.parent = transform;
			m_healthBar = Bar.GetComponent<HealthBar>();
			// Set after parenting, so this scale is relative to this object.
			Bar.transform.localScale = new Vector3(1.9f,1,1);
		}
		if ( m_healthBar ) {
			// For example, 60 left of 100 sets the bar to 0.6.
			m_healthBar.Health = m_currentHealth / m_maxHealth;
		}
	}

	public void Heal( float amount)
	{
		m_currentHealth += amount;
		// Only the top is clamped: with max 100, current 90 and a heal of 25, health ends at 100.
		if ( m_currentHealth > m_maxHealth )
			m_currentHealth = m_maxHealth;
	}

	public void RegisterILivingObject( ILivingObject livingObject ) {
		m_livingObject = livingObject;
	}

	void Awake () {
		if ( m_initialHealth == 0 ) {
			m_initialHealth = m_maxHealth;
		}

		// apply difficulty mod
		float health = m_initialHealth;

		if ( ApplyDifficultyModifier ) {
			// With base 100 and DifficultyLevel 2 this gives 100 + 100 * 0.3 = 130, which becomes
			// both the max and the current health.
			health = m_initialHealth + m_initialHealth * ( GameManager.DifficultyLevel * DIFFICULTY_MODIFIER_AMOUNT );
		}

		m_maxHealth = health;
		m_currentHealth = health;
	}
	void Update() {
		m_hit = false;
	}
}
