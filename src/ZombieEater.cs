/*
 * Drives a melee zombie that walks left, steers toward a fixed spot near the player and then bites
 * the player at a fixed interval. The work is split across two loops. Update moves the zombie each
 * frame according to its state and applies bites. UpdateStateMachine, repeated every 0.05 s from
 * Awake, makes the state changes. Both loops do nothing while GameManager.Paused is set, and
 * OnPauseChanged moves the bite timer forward by the paused time. On death the zombie switches to
 * dead, spawns gibs scaled to depth and, if it is an Exploder, places a grenade. GrantVictory
 * sends it walking on after a random delay.
 */
using UnityEngine;
using System.Collections;

public class ZombieEater : ZombieBase, IPausable {
	public enum ZombieEaterState {
		walking = 0,
        approaching = 1,
        eating = 2,
        dead = 3
	}
	
	[SerializeField] private Transform m_deathGibs = null;
	[SerializeField] private AudioClip m_deathSound = null;
	
	[SerializeField] private float m_approachDistance = 10f;
	[SerializeField] private float m_arriveDistance = 1.0f;
    [SerializeField] private float m_biteFrequency = 1f;
	[SerializeField] private float m_biteDamage = 5f;

	/// <summary>
	/// Time.time of the latest bite. It starts at 0, so the first bite lands as soon as eating
	/// begins, once Time.time exceeds m_biteFrequency.
	/// </summary>
	private float m_lastBite;

	private ZombieEaterState m_state;
	/// <summary>
	/// Start replaces this with Vector3.left * MaxSpeed. Update applies it through Translate, so it
	/// moves in local space.
	/// </summary>
	private Vector3 m_walkVector = Vector3.left;
    private bool m_victorious = false;
    private Transform m_transform;

    //animation names, to be set in Unity
    public string AnimIdle = "Idle";
    public string AnimWalk = "Walk";
    public string AnimRun = "Run";
    public string AnimRecievedHit = "flash_red";
    public string AnimEat = "Noms";
    public string AnimTrot = "Trot";
    private Transform transHead;
    /// <summary>
    /// Only the z component is read. The approach goal is world point (0, any, -5), because the
    /// target vector is the position with y dropped and z shifted by +5.
    /// </summary>
    Vector3 arrivalOffset = new Vector3(0f,0f, 5f);

    public bool Exploder;


    /// <summary>
    /// Sets up the state machine.
    /// </summary>
    private void Awake() {
		// MaxSpeed must be set here, before Start builds m_walkVector from it.
		MaxSpeed = MaxSpeedLow;
        GameManager.RegisterInterface(this);
        // Falls back to the Health on the same object when none is assigned. That Health then
        // reports hurt and death back through RegisterILivingObject.
        if ( m_health == null ) {
            m_health = this.gameObject.GetComponent<Health>();
        }
        m_health.RegisterILivingObject(this);
        // State changes run 20 times a second, separate from per-frame movement, starting
        // immediately.
        InvokeRepeating("UpdateStateMachine",0f,0.05f);
    }    
   

	private void OnDestroy() {
        GameManager.UnregisterInterface(this);
	}

    public override void OnHurtExt()
    {
        if (AnimationComponent)
        {
            AnimationComponent.Play(AnimRecievedHit);
        }
    }

    private void Start()
    {
        m_transform = this.transform;
        m_walkVector = Vector3.left*MaxSpeed;
        transHead = LimbHead.transform;

        if (AnimationComponent)
        {
            InitializeAnimation(
                AnimationComponent,
                AnimIdle,
                1,
                1f,
                WrapMode.Loop);
            InitializeAnimation(
                AnimationComponent,
                AnimWalk,
                1,
                1f,
                WrapMode.Loop);
            InitializeAnimation(
                AnimationComponent,
                AnimRun,
                1,
                1f,
                WrapMode.Loop);
            // The hit and bite clips get 2 instead of 1 and play once, unlike the looping movement
            // clips.
            InitializeAnimation(
                AnimationComponent,
                AnimRecievedHit,
                2,
                1f,
                WrapMode.Once);
            InitializeAnimation(
                AnimationComponent,
                AnimEat,
                2,
                1f,
                WrapMode.Once);

            InitializeAnimation(
                AnimationComponent,
                AnimTrot,
                1,
                1f,
                WrapMode.Loop);

            AnimationComponent.Play(AnimWalk);
        }
    }

    #region Gizmos
    private void OnDrawGizmos()
    {
        if ( Exploder )
        {
            // Depth scale keeps the gizmo the same relative size as the zombie. For example, scale
            // 0.5 puts the sphere centre 1.25 units further in z with a radius of 1.5.
            float scale = DepthPositioner.GetScale(transform.position).x;
            Vector3 explosionPosition = new Vector3(transform.position.x,
                                                         transform.position.y,
                                                         transform.position.z + 2.5f * scale);
            Gizmos.DrawWireSphere(explosionPosition, 3f * scale);
        }
    }
    #endregion

    /// <summary>
    /// Called to play the death sound and instantiate the gibs.
    /// </summary>
    public override void OnStartDeath() {
		if ( m_deathSound ) {
			AudioManager.ChZombieDeaths.Play(m_deathSound, AudioPriority.VeryHigh);
		}
		m_state = ZombieEaterState.dead;
		// Gibs spawn only once Start has cached m_transform.
		if ( m_deathGibs && m_transform ) {
			float scale = DepthPositioner.GetScale(m_transform.position).x;
			Transform gibs = (Transform)Object.Instantiate(m_deathGibs, m_transform.position, Quaternion.identity);
			gibs.localScale *= scale;
			ParticleEmitter emitter = gibs.GetComponentInChildren<ParticleEmitter>();
			if ( emitter ) {
				// Stops continuous emission so that only the ten hand-made particles below appear.
				emitter.emit = false;
				// Particles are scattered over a flat ellipse 0.6 wide in x and 2 deep in z,
				// scaled by depth. Each gets a velocity of 3 to 6 in x and 4 in z.
				Vector3 ellipsoid = new Vector3(0.6f, 0f, 2f) * scale;
				emitter.minSize *= scale;
				emitter.maxSize *= scale;
				for ( int i = 0; i < 10; i++ ) {
					Vector3 circlepoint = Random.insideUnitSphere;
					emitter.Emit(new Vector3(circlepoint.x * ellipsoid.x, 0f, circlepoint.z * ellipsoid.z) + emitter.transform.position, new Vector3(3f + Random.Range(0f, 3f), 0f, 4f), Random.Range(emitter.minSize, emitter.maxSize), Random.Range(emitter.minEnergy, emitter.maxEnergy), Color.white);
				}
			}
			// Removes the gib object after 2 seconds.
			Destroy(gibs.gameObject, 2f);
		}

        if ( Exploder )
        {
            ResourceBank.PlaceGrenade(m_transform.position);
        }
	}

	/// <summary>
	/// Updates the zombie's position, looking after its animation state.
	/// </summary>
	private void Update() {
		if ( GameManager.Paused ) { return; }
		switch ( m_state ) {
		case ZombieEaterState.walking:
			m_transform.Translate(m_walkVector * Time.deltaTime);
			break;

		case ZombieEaterState.approaching:
			// Same target vector the state machine uses. Moving along its negative normalized
			// direction heads toward (0, any, -5). For example, at x=8, z=1 the vector is (8,0,6),
			// normalized (0.8,0,0.6), so the zombie moves -0.8 and -0.6 of MaxSpeed per second.
			Vector3 arrivalTarget = new Vector3(m_transform.position.x, 0f, m_transform.position.z + arrivalOffset.z);
			m_transform.position = m_transform.position + (arrivalTarget.normalized * -MaxSpeed * Time.deltaTime);
			break;

		case ZombieEaterState.eating:
			// m_biteFrequency acts as the number of seconds between bites. With 1 and a last bite
			// at 10.0, the next bite comes after 11.0.
			if ( Time.time > m_lastBite + m_biteFrequency ) {
				if ( AnimationComponent ) {
					AnimationComponent.CrossFade(AnimEat, 0.4f);
				}
                MainPlayer.Instance.Health.Hurt(m_biteDamage, Vector3.zero, HealthRelayer.BodyArea.None, Health.DamageInflictor.other);
				m_lastBite = Time.time;
				ResourceBank.PlayZombieNoms();
			}
			break;
		}
	}

    private void LateUpdate()
    {
        // Runs after animation has posed the head for the frame. The product is applied only when
        // it is positive and finite, so a zero, negative or overflowing result leaves the head
        // unchanged.
        if (Cheats.BigHeadMode)
        {
            if (m_state != ZombieEater.ZombieEaterState.dead)
            {
                float scale = transHead.localScale.x * Cheats.BigHeadModeScale;
                if (scale > 0 && scale < Mathf.Infinity)
                {
                    transHead.localScale = new Vector3(scale, scale, scale);
                }
            }
        }
    }

    /// <summary>
    /// Updates the state machine.
    /// </summary>
    public void UpdateStateMachine()
    {
        // m_transform is null until Start runs, so the repeating call can fire safely before then.
        if (GameManager.Paused || m_transform == null) { return; }
        switch (m_state)
        {
            case ZombieEaterState.walking:
                // The threshold is an x position, not a distance to the player. With 10, a zombie
                // at x=9.8 starts approaching. Once victorious, it never re-enters approaching.
                if (m_transform.position.x < m_approachDistance && !m_victorious)
                {
                    if (AnimationComponent)
                    {
                        AnimationComponent.CrossFade(AnimRun, 1f);
                    }
                    m_state = ZombieEaterState.approaching;
                    ResourceBank.PlayZombieGroan();
                }
                break;

            case ZombieEaterState.approaching:
                Vector3 arrivalTarget = new Vector3(m_transform.position.x, 0f, m_transform.position.z + arrivalOffset.z);
                // Eating starts once the zombie is within m_arriveDistance of the goal point.
                // Movement then stops, because Update's eating case does not move it.
                if (Vector3.Magnitude(arrivalTarget) <= m_arriveDistance)
                {
                    if (AnimationComponent)
                    {
                        AnimationComponent.CrossFade(AnimIdle, 1f);
                    }
                    m_state = ZombieEaterState.eating;
                }
                break;
        }
    }

	public float ApproachDistance { get { return m_approachDistance; } set { m_approachDistance = value; } }
	public float BiteDamage { get { return m_biteDamage; } set { m_biteDamage = value; }}
	public float BiteFrequency { get { return m_biteFrequency;} set { m_biteFrequency = value; } }
	public Transform DeathGibs { get {	return m_deathGibs; } set { m_deathGibs = value; } }
	public AudioClip DeathSound { get { return m_deathSound; } set { m_deathSound = value; } }

	public override void GrantVictory() {
        StartCoroutine(GrantVictoryAsync());
	}
    IEnumerator GrantVictoryAsync()
    {
        // A random 0–2 s delay spreads out the moment each zombie resumes walking.
        yield return new WaitForSeconds(Random.Range(0f, 2f));
        if (AnimationComponent)
        {
            AnimationComponent.CrossFade(AnimRun, 1f);
        }
        m_victorious = true;
        // This overrides any state, including eating, so bites stop and m_victorious keeps the
        // zombie walking.
        m_state = ZombieEaterState.walking;
        base.GrantVictory();
    }

	public void OnPauseChanged(bool paused, float timeSinceLastPause) {
		if ( !paused ) {
			// Shifts the last bite by the paused time so the interval counts only unpaused time.
			// For example, a bite at 20 followed by a 5 s pause is treated as a bite at 25.
			m_lastBite += timeSinceLastPause;
		}

        if (AnimationComponent)
        {
            // A speed of zero freezes each clip in place while paused.
            AnimationComponent[AnimEat].speed = paused ? 0 : 1;
            AnimationComponent[AnimIdle].speed = paused ? 0 : 1;
            AnimationComponent[AnimRecievedHit].speed = paused ? 0 : 1;
            AnimationComponent[AnimRun].speed = paused ? 0 : 1;
            AnimationComponent[AnimTrot].speed = paused ? 0 : 1;
            AnimationComponent[AnimWalk].speed = paused ? 0 : 1;
        }
	}
}
