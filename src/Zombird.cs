/*
 * Implements a thrown projectile. On spawn it aims at a point 10 units above and 5 deeper than the
 * player, lifts itself to height 10 and flies along that fixed direction. Once its x passes left
 * of the player, it damages the player, spawns gibs and destroys itself. If its Health runs out
 * first, OnDeath spawns the same gibs without causing damage.
 */
using UnityEngine;

/// <summary>
/// Parameters for the Red Dialog Zombie Birds
/// Zombie Birds are thrown at the player by the ZombieRanged zombies
/// </summary>
public class Zombird : MonoBehaviour, ILivingObject {
	[SerializeField] private GameObject m_deathGibs = null;
	[SerializeField] private float m_damage = 1f;
	/// <summary>
	/// This is the base damage before difficulty scaling. Zero means the inspector m_damage is
	/// taken as the base.
	/// </summary>
	[SerializeField] private float m_initialDamage = 0.0f;
	[SerializeField] private float m_speed = 2f;
	private Vector3 m_direction = Vector3.zero;
	private Health m_health;
    
	#region Properties
    public GameObject DeathGibs { get { return m_deathGibs; } set { m_deathGibs = value; } }
	public float Damage { get { return m_damage; } set { m_damage = value; } }
	public float Speed { get { return m_speed; } set { m_speed = value; } }
	#endregion
	
    #region MonoBehaviour Functionality
	private void Awake() {
        // The aim is fixed once, at spawn, so the bird does not track the player afterwards.
        m_direction = (MainPlayer.Instance.transform.position + new Vector3(0f, 10f, 5f)) - transform.position;
        m_direction.Normalize();

        // The height is reset after the direction is computed, so the heading comes from the
        // original spawn point.
        transform.position = new Vector3(transform.position.x, 10.0f, transform.position.z);
        if ( m_health == null ) {
            m_health = this.gameObject.GetComponent<Health>();
        }
        m_health.RegisterILivingObject(this);

        if ( m_initialDamage == 0.0f )
        {
            m_initialDamage = m_damage;
        }
        // Example: a base of 1 at difficulty 3 gives 3 damage per hit.
        m_damage = GameManager.DifficultyLevel * m_initialDamage;
	}

	/// <summary>
    /// Updates the forward motion
	/// </summary>
	private void Update() {
		if ( GameManager.Paused ) { return; }
		transform.position += m_direction * (m_speed * Time.deltaTime);

        if (MainPlayer.Instance != null)
        {
            // A hit is decided by x alone; height and depth are not checked.
            if (transform.position.x < MainPlayer.Instance.transform.position.x)
            {
                HitPlayer();
            }
        }
	}

    private void HitPlayer(){
        if ( MainPlayer.Instance != null ) {
            MainPlayer.Instance.Health.Hurt(m_damage, Vector3.zero, HealthRelayer.BodyArea.Chest, Health.DamageInflictor.other);
            GameObject deathGibs = (GameObject)Instantiate(DeathGibs, transform.position, Quaternion.identity);
            // The gibs are removed after one second.
            Destroy(deathGibs, 1.0f);
            Destroy(this.gameObject);
        }
    }
	#endregion

    #region ILivingObject Implementation
    public void OnDeath()
    {
        GameObject deathGibs = (GameObject)Instantiate(DeathGibs, transform.position, Quaternion.identity);
        Destroy(deathGibs, 1.0f);
        Destroy(this.gameObject);
    }

    public void OnHurt()
    {
    }
    #endregion
}
