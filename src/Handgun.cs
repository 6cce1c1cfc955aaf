/*
 * Runs the player's handgun: a magazine that refills over time, a hitscan shot against a layer
 * mask, bullet trails, a reused muzzle flash and a one-time tutorial when the gun is empty. Load
 * must run first to set the weapon data, a full magazine and the materials. Draw and Holster
 * toggle the mesh, and PullTrigger fires. Awake registers the component with GameManager, and
 * OnPauseChanged moves the refill clock forward so paused time does not count. Counts go to
 * BulletDisplay after each shot, and after each refill while the mesh is visible.
 */
using UnityEngine;

public class Handgun : MonoBehaviour, IPausable
{
#region Variables
	#region Serialized Variables
	[SerializeField]
	private Material m_trailMaterial;

    [SerializeField]
    private MeshRenderer m_gunMesh;

	[SerializeField]
	private GameObject m_muzzleFlash;
	#endregion

	#region Public Member Variables

	#region Audio

    public AudioClip GunEmptyFire;
    public AudioClip DrawHandgun;
    public AudioClip AddAmmoNoise;
	#endregion

	#region Data Members

    private HandgunEntity m_properties = new HandgunEntity();
    private int m_bulletsInMag = 1;

	#endregion
	#endregion

	#region Hidden Member Variables

	#region Data Members

	/// <summary>
	/// Starting at -float.MaxValue makes the first unpaused Update pass the refill check at once.
	/// </summary>
	private float m_lastRegenTime = -float.MaxValue;

	#endregion
	#endregion

	#region Private Member Variables
	private Material m_muzzleFlashMaterial;

	#region Serialized Variables
	[SerializeField]
	private LayerMask m_bulletLayerMask = new LayerMask();
	#endregion

	#region Constants

	private const float SHOT_RAY_DISTANCE = 50f;

	#endregion
	#endregion

	#region Static Member Variables
	/// <summary>
	/// PlayerPrefs key and marker value. The empty-gun tutorial shows while the stored value
	/// differs from HANDGUNDISPLAYEDKEY.
	/// </summary>
	public static string  PP_DISPLAYEDHANDGUNTUTORIAL = "DisplayedHandgunTutorial";

	public static int HANDGUNDISPLAYEDKEY = 10;

	#region Data Members
	private bool m_dismissInfoBox = false;

	private GameObject m_muzzleFlashInstance;
	#endregion
	#endregion
#endregion

#region Unity Methods

	private void Awake()
	{		
		GameManager.RegisterInterface(this);
	}

    // Update is called once per frame
    void Update()
	{
		if(GameManager.MainPlayerPaused)
		{
			return;
		}
        // RegenAmount is capped to the space left in the magazine. With capacity 10, 8 bullets
        // loaded and RegenAmount 5, 2 bullets are added and the magazine reaches 10. A full
        // magazine adds 0 bullets, so no popup or sound plays.
        if (Time.time - m_lastRegenTime >= m_properties.RegenTime) 
		{
            m_lastRegenTime = Time.time;
			
            int bullets = m_properties.RegenAmount;
            if (m_bulletsInMag + bullets > m_properties.MagazineCapacity) 
			{
                bullets = m_properties.MagazineCapacity - m_bulletsInMag;
            }
            m_bulletsInMag += bullets;

            if (bullets > 0)
			{ 
				HUD.Instance.ShowHandgunPopup(bullets);
				AudioManager.ChGun.Play(AddAmmoNoise, AudioPriority.High);
			}

			// A refill reaches BulletDisplay's count only while the gun mesh is visible.
			if(m_gunMesh.enabled)
			{
            	BulletDisplay.Instance.SetBullets(m_bulletsInMag);
			}
        }
    }

	#region Virtual Overrides
	void OnDestroy()
	{
		GameManager.UnregisterInterface(this);	
	}

	public void OnPauseChanged(bool paused, float timeSinceLastPause)
	{
		// When a pause ends, moves the last refill time forward by the paused duration. A last
		// refill at 10 s and a 3 s pause gives 13 s.
		if(!paused)
		{
			m_lastRegenTime += timeSinceLastPause;
		}
	}
	#endregion
#endregion

#region Methods

	#region Public Methods

	public void Draw()
	{
		m_gunMesh.enabled = true;
		MainPlayer.Instance.PlayIdleAnimation(MainPlayer.Instance.AnimHandgunIdle);
        MainPlayer.Instance.PlayAnimation(MainPlayer.Instance.AnimHandgunDraw, 0.005f);
		AudioManager.ChGun.Play(DrawHandgun, AudioPriority.High);
	}
	
	public void Holster()
	{
		m_gunMesh.enabled = false;
	}

	public void ReleaseTrigger()
	{
		
	}

	public void PullTrigger()
	{
		// A flag set by ShootToDismissInfoBox makes this pull close the info box first, whether or
		// not a bullet is left.
		if(m_dismissInfoBox)
		{
			InfoBox.DismissMessage();
			m_dismissInfoBox = false;			
		}
		
		if (m_bulletsInMag > 0) 
		{
			PlayerStatistics.AddBulletFired(1);
			
			m_bulletsInMag--;
		
	      	
            if (m_properties.ShotSound) 
			{
				AudioManager.ChGun.Play(m_properties.ShotSound, AudioPriority.High);
	        }
			
			MainPlayer.Instance.PlayAnimation(MainPlayer.Instance.AnimHandgunShoot, 0.005f);	

			//set up the shot
			Vector3 shotStartPosition = new Vector3(0,0.2f,0);

			//set up the ray for the shot
			RaycastHit[] raycastHits = Physics.RaycastAll(new Ray(shotStartPosition,GetMouseHit() - shotStartPosition), SHOT_RAY_DISTANCE, m_bulletLayerMask);	
			// hit keeps its default value until the loop below replaces it with the nearest entry
			// of raycastHits.
			RaycastHit hit = new RaycastHit();	
			
			//has it hit a zombie?
			if(raycastHits.Length > 0)
			{
				// The nearest hit is measured from this transform, not from the ray origin.
				// Squared distance avoids a square root.
				float disSquared = float.MaxValue;
				for(int i = 0; i < raycastHits.Length; i++)
				{
					float sqr = Vector3.SqrMagnitude(raycastHits[i].point - this.transform.position);
					if(sqr < disSquared)
					{
						hit = raycastHits[i];
						disSquared = sqr;
					}
				}


				BulletTrailRenderer.Instance.SetTrail( shotStartPosition, hit.point, m_trailMaterial,m_properties.ShotWidth);
				// Damage goes to a Health and to a HealthRelayer on the hit collider, if either is
				// present. A relayer with a ParentZombie also knocks that zombie back by
				// Knockback.
				Health hc = hit.collider.transform.GetComponent<Health>();

				if(hc)
				{
					hc.Hurt(m_properties.Damage,hit.point, HealthRelayer.BodyArea.None, Health.DamageInflictor.handgun);
				}
				HealthRelayer hvc = hit.collider.transform.GetComponent<HealthRelayer>();

				if(hvc)
				{
					hvc.Relay(m_properties.Damage, hit.point, Health.DamageInflictor.handgun);
					if(hvc && hvc.ParentZombie)
	                    hvc.ParentZombie.Knockback(m_properties.Knockback);

				}

			}
			else
			{
				BulletTrailRenderer.Instance.SetTrail( shotStartPosition, Vector3.Normalize(GetMouseHit() - shotStartPosition) * SHOT_RAY_DISTANCE, m_trailMaterial,m_properties.ShotWidth);
			}			

	        // The muzzle flash is placed 10 units above the aim point, with a fixed 270 degree x
	        // tilt and a random yaw.
	        Vector3 startPoint = GetMouseHit();
	        startPoint.y += 10;

	        Quaternion rotation = Quaternion.identity;
	        rotation.eulerAngles = new Vector3(270, Random.Range(-180f, 180f), 0);

	        // Created on the first shot and moved on later ones. The material is assigned only at
	        // creation; later Load calls update it through the renderer.
	        if (m_muzzleFlashInstance == null) 
			{
				m_muzzleFlashInstance = ((GameObject)Instantiate(m_muzzleFlash, startPoint, rotation));	
				MeshRenderer mr = m_muzzleFlashInstance.GetComponent<MeshRenderer>();
				if(mr)
					mr.material = m_muzzleFlashMaterial;	
	        }
	        else 
			{
				m_muzzleFlashInstance.transform.rotation = rotation;
				m_muzzleFlashInstance.transform.position = startPoint;
	        }

			m_muzzleFlashInstance.animation.Play();

            BulletDisplay.Instance.SetBullets(m_bulletsInMag);
        }
        else 
		{
			AudioManager.ChGun.Play(GunEmptyFire, AudioPriority.High);

			// GetInt returns 0 for a missing key, so the first empty pull shows the tutorial and
			// stores the marker, and later pulls skip it.
			if( PlayerPrefs.GetInt(PP_DISPLAYEDHANDGUNTUTORIAL) != HANDGUNDISPLAYEDKEY)
			{
				PlayerPrefs.SetInt(PP_DISPLAYEDHANDGUNTUTORIAL, HANDGUNDISPLAYEDKEY);
				InfoBox.AllowDismissOnTap(1f);
				InfoBox.AddMessage("HANDGUN BULLETS DEPLETED. WAIT 5 SECONDS FOR 5 MORE SHOTS.", InfoBoxPosition.BottomCenter);
				
			}
        }
	}

	public void Load(HandgunEntity HandgunInfo)
	{
		// Refills the magazine to capacity and records the handgun ID in GameManager, then builds
		// new materials for the muzzle flash and the gun sprite from the entity's images and
		// graphic settings.
		m_properties = HandgunInfo;
		m_bulletsInMag = m_properties.MagazineCapacity;	
		GameManager.CurrentHandgunID = HandgunInfo.ID;
		
		//muzzle flash
		m_muzzleFlashMaterial = new Material(Shader.Find("Particles/Additive"));
		m_muzzleFlashMaterial.mainTexture = m_properties.MuzzleFlashImage;
		if (m_muzzleFlashInstance != null && m_muzzleFlashInstance.renderer)
			m_muzzleFlashInstance.renderer.material = m_muzzleFlashMaterial;

		//weapon sprite
		Material material = new Material(Shader.Find("RenviTia/2D Colored"));
		material.color = Color.white;
		material.mainTexture = m_properties.WeaponImage;

		m_gunMesh.transform.localScale = new Vector3(m_properties.GraphicSize,m_properties.GraphicSize,m_properties.GraphicSize);
		m_gunMesh.transform.eulerAngles = new Vector3(270,m_properties.GraphicRotation,0);
		m_gunMesh.transform.localPosition = m_properties.GraphicOffset;
		m_gunMesh.material = material;

	}

	public void Load(int id)
	{

		// Looks the ID up in GameData.Handguns. An unknown ID only logs an error and leaves the
		// current handgun in place.
		if(GameData.Handguns.ContainsKey(id))
		{
			Load(GameData.Handguns[id]);
		}
		else
		{
			Debug.LogError("Handgun not found! ID: " + id.ToString());
		}
	}

	public void ShootToDismissInfoBox()
	{
		m_dismissInfoBox = true;
	}
	#endregion

	#region Private Methods

	private Vector3 GetMouseHit()
	{
		// Casts from the camera through the input position and returns the point where the ray
		// meets the object named ZeroPlane, with y set to 1. If that plane is not hit, returns
		// Vector3.zero.
		RaycastHit[] hits = UnityEngine.Physics.RaycastAll( Camera.mainCamera.ScreenPointToRay(InputManager.InputController.position) , 999);
		foreach(RaycastHit hit in hits)
		{
			if(hit.transform.gameObject.name == "ZeroPlane")
			{
				return new Vector3(hit.point.x,1,hit.point.z);
			}
		}	

		return Vector3.zero;
	}
	#endregion
#endregion

#region Properties

	#region Public Properties

	public int BulletsInMagazine { get { return m_bulletsInMag; } }
	public LayerMask BulletLayerMask { get { return m_bulletLayerMask; } set { m_bulletLayerMask = value; } }
	public Material BulletTrailMaterial { get { return m_trailMaterial; } set { m_trailMaterial = value; } }
	public HandgunEntity Properties { get { return m_properties; } }
	public MeshRenderer GunMesh { get { return m_gunMesh; } set{m_gunMesh = value; } }	
	public GameObject MuzzleFlash { get { return m_muzzleFlash; } set { m_muzzleFlash = value; } }
	#endregion
#endregion

}
