/*
 * Runs a swipe-driven melee weapon whose stamina drains as the pointer moves and refills when not
 * swiping. Update drives a three-state machine: Sheathed and Drawn regain stamina, holding mouse
 * button 0 while Drawn and not exhausted enters Swiping, and each Swiping frame casts rays along
 * the segment from the previous to the current pointer point on the object named ZeroPlane,
 * passing hits to zombies looked up by name in SpawnArea. Load must run first to set properties
 * and graphics; BeginSwipe arms the weapon and starts a repeating trail update, and EndSwipe,
 * Holster and pausing sheathe it and release the trail.
 */
using UnityEngine;
using InputManager;

public class MeleeWeapon : MonoBehaviour, IPausable
{
	public enum MeleeWeaponState
	{
		Sheathed,
		Drawn,
		Swiping,
	}
	
	/// <summary>
	/// Written to PlayerPrefs once the exhaustion tip is shown; the tip appears whenever the stored
	/// value differs from this, including when no value was ever stored.
	/// </summary>
	public static int MELEEDISPLAYEDKEY = 10;
	public static string PP_DISPLAYEDMELEETUTORIAL = "DisplayedMeleeTutorial";
	
	/// <summary>
	/// Set when stamina reaches zero; it blocks new swipes until stamina climbs back above 99.
	/// </summary>
	private bool m_exhausted = false;
	/// <summary>
	/// Tracks mouse button 0 from its down and up events; Swiping ends on the first frame it is
	/// false.
	/// </summary>
	private bool m_fingerDown = false;
	private bool m_dismissInfoBox = false;
	private MeleeWeapon.MeleeWeaponState m_state = MeleeWeapon.MeleeWeaponState.Sheathed;
	private SwipeTrail m_trail = null;
	
	/// <summary>
	/// Per-hit scratch flag telling whether the hit object's name was already seen in the previous
	/// frame.
	/// </summary>
	private bool m_swipedBefore = false;
	private int m_swipedCount = 0;
	
	[SerializeField]
	private MeshRenderer m_weaponMesh;
	[SerializeField]
	private SwipeParticles m_particles;
	/// <summary>
	/// Switched on in BeginSwipe and off in EndSwipe.
	/// </summary>
	public GameObject ZeroPlaneFullArea;
	/// <summary>
	/// Receives stamina as a 0 to 1 fraction every frame and is grayed while exhausted.
	/// </summary>
	public HealthBar StaminaBar;
	public AudioClip DrawSound;
		
	// Particle stuff
	private float m_lastParticleSpawn = -float.MaxValue;
	/// <summary>
	/// Minimum seconds between two particle bursts, so at most about ten bursts a second.
	/// </summary>
	private float m_particleDelay = 0.10f;
		
	// Stamina Stuff
	private float m_staminaAmount = 100.0f;
		
	/// <summary>
	/// Names of objects hit this frame, compared with the previous frame's names so an object lying
	/// across consecutive swipe segments counts as a new hit only once; the size of five caps how
	/// many hits are examined per frame.
	/// </summary>
	private string[] m_swipedObjects = new string[5];
	private string[] m_swipedObjectsPrev = new string[5];
	
	private MeleeWeaponEntity m_properties = new MeleeWeaponEntity();
	private Vector3 m_lastPosition = Vector3.zero;
	private Vector3 m_trailPosition = Vector3.zero;
	private Vector3 m_fingerPosition = Vector3.zero;
	private RaycastHit[] m_swipeHits = new RaycastHit[0];
	
	/// <summary>
	/// Registers with GameManager; OnDestroy undoes this.
	/// </summary>
	private void Awake()
	{
		GameManager.RegisterInterface(this);
	}
	
	private void OnDestroy()
	{
		GameManager.UnregisterInterface(this);
	}
	
	/// <summary>
	/// Pausing sheathes the weapon and releases the trail; resuming does nothing, so the player has
	/// to arm the weapon again.
	/// </summary>
	public void OnPauseChanged(bool paused, float timeSinceLastPause)
	{
		if (paused)
		{
			EndSwipe();
		}
	}
	
	/// <summary>
	/// Stamina recovers at StaminaRecoverAmount per second outside Swiping, drains while swiping,
	/// and is clamped to 0 to 100 only at the end of the frame.
	/// </summary>
	private void Update()
	{
		if (GameManager.MainPlayerPaused)
		{
			return;
		}
		
		if (InputController.GetKeyDown(KeyCode.Mouse0))
		{
			m_fingerDown = true;
		}
			
		if (InputController.GetKeyUp(KeyCode.Mouse0))
		{
			m_fingerDown = false;
		}
		
		// Update Stamina Bar
		StaminaBar.Health = m_staminaAmount / 100.0f;
		
		// Exhaustion clears only near full stamina, not as soon as stamina starts rising again.
		if (m_exhausted && m_staminaAmount > 99.0f)
		{
			m_exhausted = false;
			StaminaBar.ResetColor();
		}

		switch (m_state)
		{
		case MeleeWeaponState.Drawn:
			m_staminaAmount += m_properties.StaminaRecoverAmount * Time.deltaTime;
			if (InputController.GetKey(KeyCode.Mouse0) && !m_exhausted)
			{
				m_state = MeleeWeaponState.Swiping;
				// A pending dismiss request from SwipeToDismissInfoBox is used up by the first
				// swipe that starts.
				if (m_dismissInfoBox)
				{
					InfoBox.DismissMessage();
					m_dismissInfoBox = false;
				}
				BeginSwipeRenderer();
			}
			break;
		case MeleeWeaponState.Sheathed:
			m_staminaAmount += m_properties.StaminaRecoverAmount * Time.deltaTime;
			break;
		case MeleeWeaponState.Swiping:
			if (m_fingerDown)
			{
				m_fingerPosition = GetMouseHit();
				// The old array becomes the previous frame's list and a fresh one is allocated, so
				// the two never share storage.
				m_swipedObjectsPrev = m_swipedObjects;
				m_swipedObjects = new string[5];
								
				// Vector3.zero means no position: the first frame of a swipe, or the pointer is
				// off ZeroPlane; drain and hit testing wait for two valid points.
				if (m_lastPosition != Vector3.zero && m_fingerPosition != Vector3.zero)
				{
					// Drain scales with distance moved; for example, cost 10, deltaTime 0.02 and a
					// 5-unit move remove 1 stamina.
					m_staminaAmount -= m_properties.StaminaCost * Time.deltaTime * (m_fingerPosition - m_lastPosition).magnitude;
					// The ray has no length limit, so the distance check below drops hits past the
					// current pointer point; only the first five entries of the returned array are
					// examined.
					m_swipeHits = Physics.RaycastAll(m_lastPosition, m_fingerPosition - m_lastPosition);
				
					float touchToLast = Vector3.Distance(m_fingerPosition, m_lastPosition);
					m_swipedCount = 0;
					bool newHit = false;
					for (int i = 0; i < m_swipeHits.Length && i < m_swipedObjectsPrev.Length; ++i)
					{
						if (m_swipeHits[i].distance > touchToLast)
						{
							continue;
						}
						
						// if it is a new object
						m_swipedBefore = false;
						// Objects are identified by transform name, so distinct objects sharing a
						// name are treated as one.
						for (int j = 0; j < m_swipedObjectsPrev.Length; ++j)
						{
							if (m_swipedObjectsPrev[j] == m_swipeHits[i].transform.name)
							{
								m_swipedBefore = true;
							}
						}
						
						if (!m_swipedBefore)
						{
							newHit = true;
							// Each newly touched object costs a flat 5 stamina on top of the
							// distance drain.
							DamageStamina(5.0f);
							if (SpawnArea.Instance.Zombies.ContainsKey(m_swipeHits[i].transform.name))
							{
								SpawnArea.Instance.Zombies[m_swipeHits[i].transform.name].OnSwipeEnter(m_swipeHits[i].point);
							}
										
							// Particles are throttled by m_particleDelay even when several new
							// objects are hit in the same frame.
							if (Time.time - m_lastParticleSpawn > m_particleDelay)
							{
								ResourceBank.PlaceSwipeParticles(m_lastPosition, m_fingerPosition, m_swipeHits[i].point, Time.deltaTime);
								m_lastParticleSpawn = Time.time;
							}
						}
									
						// Repeat hits are recorded too, so an object stays known as long as the
						// swipe keeps crossing it.
						m_swipedObjects[m_swipedCount] = m_swipeHits[i].transform.name;
						++m_swipedCount;
					}
								
					// The hit sound plays at most once per frame, however many new objects were
					// hit.
					if (newHit && m_properties.SwipeHitSound)
					{
						AudioManager.ChSwipe.Play(m_properties.SwipeHitSound, AudioPriority.High);
					}
				}
	
				// When the pointer missed ZeroPlane this stores zero, so the next frame skips
				// drain and hit testing.
				m_lastPosition = m_fingerPosition;
				m_trailPosition = m_fingerPosition;
			}
			else
			{
				// Lifting the finger returns to Drawn; the trail stops following because
				// UpdateSwipeTrail runs only while Swiping, and the next press replaces it.
				m_state = MeleeWeaponState.Drawn;
			}
			
			// Exhaustion also clears m_lastPosition, so a later swipe never joins a segment to the
			// point where this one stopped.
			if (m_staminaAmount <= 0.0f)
			{
				m_exhausted = true;
				m_state = MeleeWeaponState.Drawn;
				StaminaBar.ChangeColor(Color.gray);
				m_lastPosition = Vector3.zero;
				m_state = MeleeWeaponState.Drawn;
				
				// Exhaust Tutorial
				if(PlayerPrefs.GetInt(PP_DISPLAYEDMELEETUTORIAL) != MELEEDISPLAYEDKEY)
				{
					PlayerPrefs.SetInt(PP_DISPLAYEDMELEETUTORIAL, MELEEDISPLAYEDKEY);
					InfoBox.AllowDismissOnTap(0.6f);
					InfoBox.AddMessage("Your stamina has run dry. Lift up your finger to build it back up.", InfoBoxPosition.BottomCenter);
				}
				
			}
			
			break;
		}
		
		m_staminaAmount = Mathf.Clamp(m_staminaAmount, 0.0f, 100.0f);
	}
		
	/// <summary>
	/// Called every 0.03 seconds through InvokeRepeating from BeginSwipe; it keeps the trail at
	/// height 50 above the last valid pointer point.
	/// </summary>
	private void UpdateSwipeTrail()
	{
		if (m_state != MeleeWeaponState.Swiping)
		{
			return;
		}
		
		if (m_trail && m_trailPosition != Vector3.zero)
		{
			m_trail.transform.position = new Vector3(m_trailPosition.x, 50.0f, m_trailPosition.z);
		}
	}
	
	/// <summary>
	/// Leaves the weapon Drawn rather than Swiping; Update moves it to Swiping once the button is
	/// held.
	/// </summary>
	public void BeginSwipe()
	{
		MainPlayer.Instance.PlayAnimation(MainPlayer.Instance.AnimMeleeSlash, 0.01f);
		m_state = MeleeWeaponState.Drawn;
		BeginSwipeRenderer();
		ZeroPlaneFullArea.SetActiveRecursively(true);
		InvokeRepeating("UpdateSwipeTrail", 0.0f, 0.03f);
	}
		
	/// <summary>
	/// The previous trail is told to end so it fades and destroys itself, rather than being removed
	/// at once.
	/// </summary>
	public void BeginSwipeRenderer()
	{
		if (m_trail)
		{
			m_trail.EndSwipe();
		}
		GameObject go = new GameObject("MeleeSwipeTrail");
		m_trail = go.AddComponent<SwipeTrail>();
		m_trail.Initialize(GetMouseHit(), m_properties.SwipeLifetime, m_properties.SwipeWidth, m_properties.SwipeImage);
	}
	
	/// <summary>
	/// No clamping here; Update clamps stamina at the end of the frame.
	/// </summary>
	public void DamageStamina(float amount)
	{
		m_staminaAmount -= amount;
	}
	
	public void Draw()
	{
		MainPlayer.Instance.PlayIdleAnimation(MainPlayer.Instance.AnimMeleeIdle);
		MainPlayer.Instance.PlayAnimation(MainPlayer.Instance.AnimMeleeDraw, 0.005f);
		AudioManager.ChGun.Play(DrawSound, AudioPriority.High);
		m_weaponMesh.enabled = true;
	}
	
	/// <summary>
	/// The slash animation stops even when the weapon is already Sheathed; the rest runs only when
	/// leaving Drawn or Swiping.
	/// </summary>
	public void EndSwipe()
	{
		MainPlayer.Instance.StopAnimation(MainPlayer.Instance.AnimMeleeSlash);
		
		if (m_state == MeleeWeaponState.Sheathed)
		{
			return;
		}

		m_state = MeleeWeaponState.Sheathed;
		EndSwipeRenderer();

		if (ZeroPlaneFullArea)
		{
			ZeroPlaneFullArea.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// The segment start is cleared even with no trail, but the repeating trail update is cancelled
	/// only when a trail existed.
	/// </summary>
	public void EndSwipeRenderer()
	{
		m_lastPosition = Vector3.zero;
		
		if (!m_trail)
		{
			return;
		}
		m_trail.EndSwipe();
		m_trail = null;
		CancelInvoke("UpdateSwipeTrail");
		m_trailPosition = Vector3.zero;
	}
	
	public void Holster()
	{
		m_weaponMesh.enabled = false;
		EndSwipe();
	}
	
	
	/// <summary>
	/// Unknown ids are logged and the current properties are kept.
	/// </summary>
	public void Load(int id)
	{
		if (GameData.MeleeWeapons.ContainsKey(id))
		{
			Load(GameData.MeleeWeapons[id]);
		}
		else
		{
			Debug.LogError("Melee weapon not found! ID: " + id);	
		}
	}
	
	/// <summary>
	/// Records the id in GameManager and builds a new material from the weapon image, destroying
	/// the mesh's previous material so repeated loads do not pile up materials.
	/// </summary>
	public void Load(MeleeWeaponEntity MeleeWeaponInfo)
	{
		m_properties = MeleeWeaponInfo;
		GameManager.CurrentMeleeWeaponID = MeleeWeaponInfo.ID;
        Material material = new Material(Shader.Find("RenviTia/2D Colored"));
        material.color = Color.white;
        material.mainTexture = m_properties.WeaponImage;
        Destroy(m_weaponMesh.material);
        m_weaponMesh.material = material;
		m_weaponMesh.transform.localScale = new Vector3(m_properties.GraphicSize, m_properties.GraphicSize, m_properties.GraphicSize);
		m_weaponMesh.transform.eulerAngles = new Vector3(270.0f, m_properties.GraphicRotation, 0.0f);
		m_weaponMesh.transform.localPosition = m_properties.GraphicOffset;
	}	
		
	/// <summary>
	/// Sets a flag that the next swipe to start uses up to dismiss the info box.
	/// </summary>
	public void SwipeToDismissInfoBox()
	{
		m_dismissInfoBox = true;
	}
	
	public MeleeWeaponEntity Properties
	{
		get { return m_properties; }
	}

	public MeshRenderer GunMesh
	{
		get { return m_weaponMesh; }
		set { m_weaponMesh = value; }
	}
	
	public SwipeParticles Particles
	{
		get { return m_particles; }
		set { m_particles = value; }
	}
	
	/// <summary>
	/// Returns the first ray hit on an object named ZeroPlane, with height fixed at 11;
	/// Vector3.zero signals no hit, which Update relies on.
	/// </summary>
	private Vector3 GetMouseHit()
	{
		RaycastHit[] hits = Physics.RaycastAll(Camera.mainCamera.ScreenPointToRay(InputController.position), 999.0f);
		foreach (RaycastHit hit in hits)
		{
			if (hit.transform.gameObject.name == "ZeroPlane")
			{
				return new Vector3(hit.point.x, 11.0f, hit.point.z);
			}
		}
		
		return Vector3.zero;
	}
}
