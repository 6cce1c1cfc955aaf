/*
 * Drives a ranged zombie that walks left until its x drops below m_arriveDistance, then stands
 * still and loops a throw clip. The throw clip calls ThrowBird to spawn a projectile. Update moves
 * the zombie, and UpdateStateMachine, repeated every 0.05 s, makes the single switch to attacking.
 * Both do nothing while paused or before Start caches the transform. Awake adds an AudioSource for
 * the throw noise. Death plays a sound, switches to dead and spawns gibs scaled to depth.
 * GrantVictory resumes walking for good.
 */
using UnityEngine;
using System.Collections;

public class ZombieRanged : ZombieBase, IPausable {
	public enum ZombieRangedState {
		walking,
		attacking,
		dead
	}

	#region Variables
	[SerializeField] private AudioClip m_attackNoise = null;
	[SerializeField] private GameObject m_attackPrefab = null;
	[SerializeField] private Transform m_attackSpawnPosition = null;
	[SerializeField] private Transform m_deathGibs = null;

	/// <summary>
	/// This is an x threshold, not a distance to the player; the zombie stops once its x falls
	/// below it.
	/// </summary>
	[SerializeField] private float m_arriveDistance = 10f;
	[SerializeField] private float m_attackFrequency = 1f;

	/// <summary>
	/// Time.time of the latest throw. ThrowBird sets it, and resuming from pause pushes it forward.
	/// </summary>
	private float m_lastAttack = 0f;
	private ZombieRangedState m_state;

    public AudioClip DeathSound;

    //animation names, to be set in unity
    private string AnimChuck = "Chuck_copy";
    private string AnimHurt = "flash_red";
    private string AnimRun = "Run";

	private AudioSource m_audio;
    private Transform m_transform;
    private Transform transHead;
    private bool m_victorious = false;
	#endregion

	#region Properties
	public float ArriveDistance { get { return m_arriveDistance; } set { m_arriveDistance = value; } }
	public float AttackFrequency { get { return m_attackFrequency; } set { m_attackFrequency = value; } }
	public GameObject AttackPrefab { get { return m_attackPrefab; } set { m_attackPrefab = value; } }
	public Transform AttackSpawnPosition { get { return m_attackSpawnPosition; } set { m_attackSpawnPosition = value; } }
	public Transform DeathGibs { get { return m_deathGibs; } set { m_deathGibs = value; } }
	#endregion

	#region Methods
    private void Awake() {
		MaxSpeed = MaxSpeedLow;
		// This source is created at runtime only for throw noises. ignoreListenerVolume makes it
		// ignore AudioListener.volume.
		m_audio = gameObject.AddComponent<AudioSource>();
		m_audio.ignoreListenerVolume = true;
		m_audio.volume = 5f;
		m_audio.rolloffMode = AudioRolloffMode.Linear;

        GameManager.RegisterInterface(this);
        if ( m_health == null ) {
            m_health = this.gameObject.GetComponent<Health>();
        }
        m_health.RegisterILivingObject(this);

        // Also repeats before Start; the null-transform check in UpdateStateMachine covers that
        // window.
        InvokeRepeating("UpdateStateMachine",0f,0.05f);
    }

    // Reaction to getting hit
    public override void OnHurtExt()
    {
        if (AnimationComponent)
        {
            AnimationComponent.Play(AnimHurt);
        }
    }

	private void OnDestroy() {
        GameManager.UnregisterInterface(this);
	}

    private void OnDrawGizmosSelected() {
		if ( m_attackSpawnPosition ) {
			GizmoEx.Axes(m_attackSpawnPosition.position, Vector3.one);
		}
	}

	public void OnPauseChanged(bool paused, float timeSinceLastPause) {
		if ( !paused ) {
			m_lastAttack += timeSinceLastPause;
		}

        if (AnimationComponent)
        {
            AnimationComponent[AnimChuck].speed = paused ? 0 : 1;
            // Every clip named here must exist on the Animation component, because the indexer
            // returns null for a missing name.
            AnimationComponent["Derrick"].speed = paused ? 0 : 1;
            AnimationComponent[AnimHurt].speed = paused ? 0 : 1;
            AnimationComponent["DieFront"].speed = paused ? 0 : 1;
            AnimationComponent["Idle"].speed = paused ? 0 : 1;
            AnimationComponent["Noms"].speed = paused ? 0 : 1;
            AnimationComponent[AnimRun].speed = paused ? 0 : 1;
            AnimationComponent["Trot"].speed = paused ? 0 : 1;
            AnimationComponent["Walk"].speed = paused ? 0 : 1;
        }
	}

	public override void OnStartDeath() {
		if ( DeathSound != null ) {
			AudioManager.ChZombieDeaths.Play(DeathSound, AudioPriority.VeryHigh);
		}
		m_state = ZombieRangedState.dead;
		// Same flattened, depth-scaled burst as ZombieEater: ten particles on a 0.6 by 2 ellipse.
		if ( m_deathGibs ) {
			float scale = DepthPositioner.GetScale(m_transform.position).x;
			Transform gibs = (Transform)Object.Instantiate(m_deathGibs, m_transform.position, Quaternion.identity);
			gibs.localScale *= scale;
			ParticleEmitter emitter = gibs.GetComponentInChildren<ParticleEmitter>();
			if ( emitter ) {
				emitter.emit = false;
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
	}

    private void Start()
    {
        m_transform = this.transform;
        transHead = LimbHead.transform;
        if (AnimationComponent)
        {
            InitializeAnimation(
                AnimationComponent,
                AnimChuck,
                1,
                1f,
                WrapMode.Loop);
            InitializeAnimation(
                AnimationComponent,
                AnimHurt,
                2,
                1f,
                WrapMode.Once);
            InitializeAnimation(
                AnimationComponent,
                AnimRun,
                1,
                1f,
                WrapMode.Loop);

            // The run clip is blended in at start. UpdateStateMachine later stops it when the
            // zombie reaches its throwing spot.
            AnimationComponent.Blend(AnimRun);
        }
    }

    private void LateUpdate()
    {
        if (Cheats.BigHeadMode)
        {
            if (m_state != ZombieRanged.ZombieRangedState.dead)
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
    /// Updates the Zombie's state
    /// </summary>
    public void Update() {
		if ( GameManager.Paused || this.m_transform == null ) { return; }

		switch ( m_state ) {
		case ZombieRangedState.walking:
			// Move animated zombifier
            this.m_transform.position += Vector3.left * MaxSpeed * Time.deltaTime;
			break;

		case ZombieRangedState.attacking:
			// Do nothing...
			break;
		}
	}

    /// <summary>
    /// Invoked by the animation
    /// </summary>
	public void ThrowBird() {
        Instantiate(m_attackPrefab, m_attackSpawnPosition.position, Quaternion.identity);
		if ( m_attackNoise ) {
			m_audio.PlayOneShot(m_attackNoise);
		}
		// Records the throw time in the same clock that OnPauseChanged adjusts.
		m_lastAttack = Time.time;
	}

    /// <summary>
    /// Implementation of FSA for ZombieRangedZombies
    /// </summary>
	public void UpdateStateMachine() {
        if(GameManager.Paused || this.m_transform == null ) { return; }
		switch ( m_state ) {
		case ZombieRangedState.walking:
			if ( !m_victorious) {
				// Example: with ArriveDistance 10, a zombie at x=9.9 stops running and starts the
				// looping throw clip.
				if ( this.m_transform.position.x < m_arriveDistance ) {
                    if (AnimationComponent)
                    {
                        AnimationComponent.Stop(AnimRun);
                    }
                    if (AnimationComponent)
                    {
                        AnimationComponent.Blend(AnimChuck);
                    }
					m_state = ZombieRangedState.attacking;
					// Knockback effectiveness is zeroed from the moment it starts throwing.
					KnockbackEffectiveness = 0.0f;
				}
			}
			break;

		case ZombieRangedState.attacking:
			break;
		}
	}

	public override void GrantVictory() {
        StartCoroutine(GrantVictoryAsync());
	}
    IEnumerator GrantVictoryAsync(){
        yield return new WaitForSeconds(Random.Range(0f, 2f));
        if ( AnimationComponent ) {
            AnimationComponent.CrossFade(AnimRun, 1f);
        }
        // Set together with the walking state, so UpdateStateMachine never switches the zombie
        // back to attacking.
        m_victorious = true;
		m_state = ZombieRangedState.walking;
		base.GrantVictory();
    }

	#endregion
}
