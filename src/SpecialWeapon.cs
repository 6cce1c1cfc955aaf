/*
 * Runs an ammunition-limited ranged weapon that fires spread rays toward the pointer. Load splits
 * owned ammo into a magazine and a reserve. PullTrigger fires a semi-automatic weapon at once,
 * while for an automatic it only sets the trigger flag that Update reads each frame; FireBullet
 * enforces FireRate in both cases. Each shot casts ProjectilesPerBullet rays from a fixed origin,
 * damages the nearest hit through Health or HealthRelayer, draws trails and moves a reused muzzle
 * flash. Emptying the magazine calls StartReload, and Update refills the magazine after
 * ReloadSpeed seconds. Pausing releases the trigger, and resuming shifts both timers by the pause
 * length.
 */
using UnityEngine;
using InputManager;
	
public class SpecialWeapon : MonoBehaviour, IPausable
{
	/// <summary>
	/// Stored in PlayerPrefs once the out-of-ammo tip is shown; any other stored value, including
	/// none, shows it again.
	/// </summary>
	public static int SPECIALDISPLAYEDKEY = 10;
	public static string PP_DISPLAYEDSPECIALTUTORIAL = "DisplayedSpecialTutorial";
	
	/// <summary>
	/// Length of every shot ray, and of the trail drawn when a ray hits nothing.
	/// </summary>
	private const float SHOT_RAY_DISTANCE = 2000.0f;
	
	private SpecialWeaponEntity m_properties;
	/// <summary>
	/// Starts as loaded, the enum's first value.
	/// </summary>
	private GunState m_state;
	/// <summary>
	/// Time.time of the last shot; a new shot needs at least FireRate seconds to have passed since
	/// then.
	/// </summary>
	private float m_lastShotTime = 0.0f;
	private float m_reloadStartTime = 0.0f;
    private bool m_triggerDown = false;
	private bool m_dismissInfoBox = false;
    private Material m_muzzleFlashMaterial = null;

    [SerializeField]
    private Material m_trailMaterial = null;

    [SerializeField]
    private MeshRenderer m_gunMesh;

    [SerializeField]
    private GameObject m_muzzleFlash;

    /// <summary>
    /// Created on the first shot, then moved and re-rotated on later shots instead of being created
    /// again.
    /// </summary>
    private GameObject m_muzzleFlashInstance = null;

	/// <summary>
	/// Magazine and reserve counts; Load overwrites both from owned ammo.
	/// </summary>
	private int m_bulletsInMag = 1;
	private int m_bulletsRemaining = 1;
	
	public AudioClip UnloadClip;
	public AudioClip LoadClip;
	public AudioClip DrawSound;
	public AudioClip GunEmptyFire;
    public GameObject ZeroPlaneFull;

    /// <summary>
    /// Restricts which layers the shot rays can hit.
    /// </summary>
    [SerializeField]
    private LayerMask m_bulletLayerMask = new LayerMask();
	
	private void Awake()
	{
		GameManager.RegisterInterface(this);
	}
	
	private void Update()
	{
		if (GameManager.MainPlayerPaused)
		{
			return;
		}
		
		switch (m_state)
		{
		case GunState.reloading:
			// Example: capacity 30, 5 in the magazine and 40 in reserve give a total of 45, so 25
			// move over and 15 stay in reserve; with only 7 in reserve, all 7 move for a magazine
			// of 12; with a total of zero the gun becomes depleated.
			if (Time.time - m_reloadStartTime >= m_properties.ReloadSpeed)
			{
				int totalBullets = m_bulletsRemaining + m_bulletsInMag;
				if (totalBullets >= m_properties.MagazineCapacity)
				{
					int neededBullets = m_properties.MagazineCapacity - m_bulletsInMag;
					m_bulletsRemaining -= neededBullets;
					m_bulletsInMag = m_properties.MagazineCapacity;
					m_state = GunState.loaded;
					AudioManager.ChGun.Play(LoadClip, AudioPriority.High);
                    PlayAnimUnload();
				}
				else if (totalBullets > 0)
				{
					m_bulletsInMag += m_bulletsRemaining;
					m_bulletsRemaining = 0;
					m_state = GunState.loaded;
					AudioManager.ChGun.Play(LoadClip, AudioPriority.High);
                    PlayAnimUnload();
				}
				else
				{
					m_state = GunState.depleated;
				}
				
				// The bullet HUD is updated only while this weapon is the active one.
				if (MainPlayer.Instance.ActiveWeapon == MainPlayer.WeaponType.SpecialWeapon)
				{
					BulletDisplay.Instance.SetBulletsAndMagazines(m_bulletsInMag, MagazinesRemaining);
				}
			}
			break;
		case GunState.loaded:
			// Automatic fire tries every frame while the trigger is held; FireBullet's FireRate
			// check limits the actual rate.
			if (m_triggerDown && m_properties.Automatic && MainPlayer.Instance.ActiveWeapon == MainPlayer.WeaponType.SpecialWeapon)
			{
				FireBullet();
			}
			break;
		default:
			break;
		}
	}
	
	private void OnDestroy()
	{
		GameManager.UnregisterInterface(this);
	}

	/// <summary>
	/// Moving both timestamps forward keeps a pause from counting toward cooldown or reload; for
	/// example, a reload started at 10 s followed by a 5 s pause resumes as if started at 15 s.
	/// </summary>
	public void OnPauseChanged(bool paused, float timeSinceLastPause)
	{
		if (paused)
		{
			ReleaseTrigger();
		}

		// If we are leaving pause
		if (!paused)
		{
			// Runs only when leaving pause.
			m_lastShotTime += timeSinceLastPause;
			m_reloadStartTime += timeSinceLastPause;
		}
	}
	
	public void Draw()
	{
        PlayAnimIdle();
        PlayAnimDraw();
		m_gunMesh.enabled = true;
		AudioManager.ChUI.Play(DrawSound, AudioPriority.High);
	}
	
	public void Holster()
	{
		m_gunMesh.enabled = false;
	}
	
	/// <summary>
	/// Example: capacity 8 and 20 owned rounds give 8 loaded and 12 in reserve; 5 owned rounds give
	/// 5 loaded and none in reserve. Each call also builds new muzzle-flash and gun materials from
	/// the weapon's images.
	/// </summary>
	public void Load(SpecialWeaponEntity SpecialWeaponInfo)
	{
		m_properties = SpecialWeaponInfo;
		int ammo = ItemsOwnedList.Instance.GetWeaponAmmo(m_properties.ID);
		if (ammo <= m_properties.MagazineCapacity)
		{
			m_bulletsInMag = ammo;
			m_bulletsRemaining = 0;
		}
		else
		{
			m_bulletsInMag = m_properties.MagazineCapacity;
			ammo -= m_properties.MagazineCapacity;
			m_bulletsRemaining = ammo;
		}
        
        m_muzzleFlashMaterial = new Material(Shader.Find("Particles/Additive"));
        m_muzzleFlashMaterial.mainTexture = m_properties.MuzzleFlashImage;
        Material material = new Material(Shader.Find("RenviTia/2D Colored"));
        material.color = Color.white;
        material.mainTexture = m_properties.WeaponImage;
        m_gunMesh.material = material;
        
        GameManager.CurrentSpecialWeaponID = SpecialWeaponInfo.ID;
		m_gunMesh.transform.localScale = new Vector3(m_properties.GraphicSize, m_properties.GraphicSize, m_properties.GraphicSize);
		m_gunMesh.transform.eulerAngles = new Vector3(270.0f, m_properties.GraphicRotation, 0.0f);
		m_gunMesh.transform.localPosition = m_properties.GraphicOffset;
	}	
	
	/// <summary>
	/// A negative id selects the tutorial weapon; unknown ids are logged and nothing changes.
	/// </summary>
	public void Load(int id)
	{
		if (id < 0)
        {
            id = GameManager.TUTORIAL_WEAPON_ID;
        }
		
		if (GameData.SpecialWeapons.ContainsKey(id))
		{
			Load(GameData.SpecialWeapons[id]);
		}
		else
		{
			Debug.LogError("Special Weapon not found! ID: " + id);	
		}
	}

	/// <summary>
	/// An empty magazine plays the click before FireBullet runs, and FireBullet then fires nothing.
	/// Semi-automatic weapons shoot once per pull here; automatic ones rely on Update while
	/// m_triggerDown stays set.
	/// </summary>
	public void PullTrigger()
	{
		m_triggerDown = true;
		if (BulletsInMagazine == 0)
		{
			AudioManager.ChGun.Play(GunEmptyFire, AudioPriority.Medium);
		}
		if (!m_properties.Automatic)
		{
			FireBullet();
		}
        ZeroPlaneFull.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Also runs when pausing and when a reload starts, so automatic fire stops then.
	/// </summary>
	public void ReleaseTrigger()
	{
		m_triggerDown = false;
        if (ZeroPlaneFull)
        {
		    ZeroPlaneFull.SetActiveRecursively(false);
        }
	}
	
	/// <summary>
	/// Sets a flag that the next FireBullet call uses up to dismiss the info box, whether or not a
	/// shot is fired.
	/// </summary>
	public void ShootToDismissInfoBox()
	{
		m_dismissInfoBox = true;
	}
	
	/// <summary>
	/// With no reserve the state is left unchanged and only the one-time tip can appear; otherwise
	/// the trigger is released and the reload timer begins.
	/// </summary>
	public void StartReload()
	{
		if (BulletsRemaining < 1)
		{
			if(PlayerPrefs.GetInt(PP_DISPLAYEDSPECIALTUTORIAL) != SPECIALDISPLAYEDKEY)
			{
				PlayerPrefs.SetInt(PP_DISPLAYEDSPECIALTUTORIAL, SPECIALDISPLAYEDKEY);
				InfoBox.AllowDismissOnTap(1);
				InfoBox.AddMessage("You ran out of ammo. Don't forget to buy more between rounds!", InfoBoxPosition.BottomCenter);
			}
		}
		else
		{
			ReleaseTrigger();
			m_state = GunState.reloading;
			m_reloadStartTime = Time.time;
			AudioManager.ChGun.Play(UnloadClip, AudioPriority.High);
		}
	}
	
	public int BulletsInMagazine
	{
		get { return m_bulletsInMag;}
	}
	
	public int BulletsRemaining
	{
		get { return m_bulletsRemaining;}
		set { m_bulletsRemaining = value; }
	}
	
	/// <summary>
	/// Rounds the reserve up to whole magazines; for example, 12 rounds with capacity 8 give 2.
	/// </summary>
	public int MagazinesRemaining
	{
		get { return Mathf.CeilToInt((float)m_bulletsRemaining / m_properties.MagazineCapacity); }
	}
	
	public SpecialWeaponEntity Properties
	{
		get { return m_properties; }
	}

	public Material BulletTrailMaterial
	{
		get { return m_trailMaterial; }
		set { m_trailMaterial = value; }
	}

	public LayerMask BulletLayerMask
	{
		get { return m_bulletLayerMask; }
		set { m_bulletLayerMask = value; }
	}

	public MeshRenderer GunMesh
	{
        get { return m_gunMesh; }
		set { m_gunMesh = value; }
	}

    public GameObject MuzzleFlash
    {
        get { return m_muzzleFlash; }
        set { m_muzzleFlash = value; }
    }
	
	/// <summary>
	/// Each ray starts from the fixed point (0, 0.2, 0), keeps the nearest of all its hits, damages
	/// that collider's Health and HealthRelayer if present, and knocks back the relayer's parent
	/// zombie. The camera shakes once per call, however many projectiles there are.
	/// </summary>
	private void FireBullet(Vector3[] directions)
	{
		for (int i = 0; i < directions.Length; ++i)
		{
			Vector3 trailPosition = new Vector3(0.0f, 0.2f, 0.0f);
			RaycastHit[] hits = Physics.RaycastAll(new Ray(trailPosition, directions[i]), SHOT_RAY_DISTANCE, m_bulletLayerMask);
			RaycastHit hit = new RaycastHit();
			if (hits.Length > 0)
			{
				float distance = float.MaxValue;

				for (int j = 0; j < hits.Length; ++j)
				{
					// Squared distance is enough to compare which hit is nearest.
					float testDistance = Vector3.SqrMagnitude(hits[j].point - trailPosition);
					if (testDistance < distance)
					{
						hit = hits[j];
						distance = testDistance;
					}
				}
				
				BulletTrailRenderer.Instance.SetTrail(trailPosition, hit.point, m_trailMaterial, m_properties.ShotWidth);
				
				Health healthTest = hit.collider.transform.GetComponent<Health>();
				if (healthTest)
				{
					healthTest.Hurt(m_properties.Damage, hit.point, HealthRelayer.BodyArea.None, Health.DamageInflictor.specialWeapon);
				}
				
				HealthRelayer relayerTest = hit.collider.transform.GetComponent<HealthRelayer>();
				if (relayerTest)
				{
					relayerTest.Relay(m_properties.Damage, hit.point, Health.DamageInflictor.specialWeapon);
					
					if (relayerTest && relayerTest.ParentZombie)
					{
						relayerTest.ParentZombie.Knockback(m_properties.Knockback);
					}
				}
	
			}
			else
			{
				// A miss draws the trail out to SHOT_RAY_DISTANCE along the direction.
				BulletTrailRenderer.Instance.SetTrail(trailPosition, Vector3.Normalize(directions[i] - trailPosition) * SHOT_RAY_DISTANCE, m_trailMaterial, m_properties.ShotWidth);
			}		
		}
		
		HUD.ShakeCamera(Camera.mainCamera, 0.02f, new Vector3(0.2f, 0.0f, 0.0f));
	}
	
	private void FireBullet()
	{
        if (m_dismissInfoBox)
		{
			InfoBox.DismissMessage();
			m_dismissInfoBox = false;
		}
		
		// The FireRate gate applies before the state check, so depleated clicks are rate-limited
		// too.
		if (Time.time - m_lastShotTime >= m_properties.FireRate)
		{
			switch (m_state)
			{
			case GunState.loaded:
				if (m_bulletsInMag > 0)
				{
					--m_bulletsInMag;
					m_lastShotTime = Time.time;
					AudioManager.ChGun.Play(m_properties.ShotSound, AudioPriority.High);
                    PlayAnimFire();

					// Heading of the pointer from the world origin on the x-z plane: a pointer at
					// (1, 0) gives atan2(1, 0) minus pi/2, which is 0, aiming along +x; a pointer
					// at (0, 1) gives pi minus pi/2, which is pi/2, aiming along +z.
					float angle = Mathf.Atan2(GetMouseHit2D().x, -GetMouseHit2D().y) - Mathf.PI / 2.0f;
					Vector3[] directions = new Vector3[m_properties.ProjectilesPerBullet];
					for (int i = 0; i < directions.Length; ++i)
					{
						// Accuracy is a spread in radians; each projectile gets its own random
						// offset within plus or minus Accuracy.
						float randomAngle = angle + UnityEngine.Random.Range(-m_properties.Accuracy, m_properties.Accuracy);
						// Multiplying both parts by Rad2Deg only lengthens the vector; its heading
						// is unchanged.
						directions[i] = new Vector3(Mathf.Cos(randomAngle) * Mathf.Rad2Deg, 0.0f, Mathf.Sin(randomAngle) * Mathf.Rad2Deg);
					}
					
					FireBullet(directions);
					
					// The muzzle flash sits at the pointer's ground point, raised to height 10.2,
					// and is given a random spin about the vertical axis.
					Vector3 wallPosition = GetMouseHit();
					wallPosition.y += 10.0f;
		
					Quaternion muzzleOrientation = Quaternion.identity;
					muzzleOrientation.eulerAngles = new Vector3(270.0f, UnityEngine.Random.Range(-180.0f, 180.0f), 0.0f);
					
					if (!this.m_muzzleFlashInstance)
					{
						this.m_muzzleFlashInstance = (GameObject)Instantiate(MuzzleFlash, wallPosition, muzzleOrientation);
						MeshRenderer renderTest = this.m_muzzleFlashInstance.GetComponent<MeshRenderer>();
						if (renderTest)
						{
							renderTest.material = this.m_muzzleFlashMaterial;
						}
	                }
	                else
	                {
	                    this.m_muzzleFlashInstance.transform.rotation = muzzleOrientation;
	                    this.m_muzzleFlashInstance.transform.position = wallPosition;
	                }

	                this.m_muzzleFlashInstance.animation.Play();
	                

					// Emptying the magazine starts a reload at once, which also releases the
					// trigger.
					if (m_bulletsInMag < 1)
					{
						StartReload();
					}
					
					BulletDisplay.Instance.SetBullets(m_bulletsInMag);
				}
				break;
			// A depleated gun plays the unload sound and animation on each permitted attempt.
			case GunState.depleated:
				AudioManager.ChGun.Play(UnloadClip, AudioPriority.High);
                PlayAnimUnload();
				break;
			default:
				break;
			}
		}		
	}
	
	/// <summary>
	/// Height 0.2 matches the shot origin; Vector3.zero means no ZeroPlane hit was found.
	/// </summary>
	private Vector3 GetMouseHit()
	{
        RaycastHit[] hits = Physics.RaycastAll(Camera.mainCamera.ScreenPointToRay(InputController.position), 999.0f);
		foreach (RaycastHit hit in hits)
		{
			if (hit.transform.gameObject.name == "ZeroPlane")
			{
				return new Vector3(hit.point.x, 0.2f, hit.point.z);
			}
		}
		
		return Vector3.zero;
	}
	
	/// <summary>
	/// Returns the ZeroPlane hit as (x, z), or zero when there is none; the angle calculation calls
	/// it twice per shot.
	/// </summary>
	private Vector2 GetMouseHit2D()
	{
        RaycastHit[] hits = Physics.RaycastAll(Camera.mainCamera.ScreenPointToRay(InputController.position), 999.0f);
		foreach (RaycastHit hit in hits)
		{
			if (hit.transform.gameObject.name == "ZeroPlane")
			{
				return new Vector2(hit.point.x, hit.point.z);
			}
		}
		
		return Vector2.zero;
	}
    
    /// <summary>
    /// Any WeaponType other than 0 or 1 uses the SMG animations; the unload, draw and idle helpers
    /// use the same mapping.
    /// </summary>
    private void PlayAnimFire()
    {
        switch (m_properties.WeaponType)
        {
            case 0: // Rifle
                MainPlayer.Instance.PlayAnimation(MainPlayer.Instance.AnimRifleShoot, 0.005f);
                break;
            case 1: // Shotgun
                MainPlayer.Instance.PlayAnimation(MainPlayer.Instance.AnimShotgunShoot, 0.005f);
                break;
            default: // SMG
                MainPlayer.Instance.PlayAnimation(MainPlayer.Instance.AnimSMGShoot, 0.005f);
                break;
        }
    }
    
    private void PlayAnimUnload()
    {
        switch (m_properties.WeaponType)
        {
            case 0: // Rifle
                MainPlayer.Instance.PlayAnimation(MainPlayer.Instance.AnimRifleUnload, 0.005f);
                break;
            case 1: // Shotgun
                MainPlayer.Instance.PlayAnimation(MainPlayer.Instance.AnimShotgunUnload, 0.005f);
                break;
            default: // SMG
                MainPlayer.Instance.PlayAnimation(MainPlayer.Instance.AnimSMGUnload, 0.005f);
                break;
        }
    }
    
    private void PlayAnimDraw()
    {
        switch (m_properties.WeaponType)
        {
            case 0: // Rifle
                MainPlayer.Instance.PlayAnimation(MainPlayer.Instance.AnimRifleDraw, 0.005f);
                break;
            case 1: // Shotgun
                MainPlayer.Instance.PlayAnimation(MainPlayer.Instance.AnimShotgunDraw, 0.005f);
                break;
            default: // SMG
                MainPlayer.Instance.PlayAnimation(MainPlayer.Instance.AnimSMGDraw, 0.005f);
                break;
        }
    }
    
    private void PlayAnimIdle()
    {
        switch (m_properties.WeaponType)
        {
            case 0: // Rifle
                MainPlayer.Instance.PlayIdleAnimation(MainPlayer.Instance.AnimRifleIdle);
                break;
            case 1: // Shotgun
                MainPlayer.Instance.PlayIdleAnimation(MainPlayer.Instance.AnimShotgunIdle);
                break;
            default: // SMG
                MainPlayer.Instance.PlayIdleAnimation(MainPlayer.Instance.AnimSMGIdle);
                break;
        }
    }
}
