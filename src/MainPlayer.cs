using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Class representing the player in the game scene.
/// </summary>
public class MainPlayer : MonoBehaviour, ILivingObject, IPausable
{
	#region Public Constants

	/// <summary>
	/// Layer identifier for one-time animations like attacking.
	/// </summary>
	public const int LAYER_ACTION = 2;

	/// <summary>
	/// Layer identifier for state animations like Idle, Walking or
	/// Running.
	/// </summary>
	public const int LAYER_STANCE = 1;

	/// <summary>
	/// Layer identifier for damage animations.
	/// </summary>
	public const int LAYER_DAMAGE = 3;

	#endregion

	#region Unity Accessible Fields

	/// <summary>
	/// Assault rifle draw. z 2.
	/// </summary>
	[SerializeField]
	public String AnimAssaultDraw = "ArmatureAction_002";

	/// <summary>
	/// Assault rifle shoot. z 2.
	/// </summary>
	[SerializeField]
	public String AnimAssaultShoot = "ArmatureAction";

	/// <summary>
	/// Assault rifle unload. z 2.
	/// </summary>
	[SerializeField]
	public String AnimAssaultUnload = "ArmatureAction_001";

	/// <summary>
	/// Assault rifle idle. z 1.
	/// </summary>
	[SerializeField]
	public String AnimAssaultIdle = "ArmatureAction_022";

	/// <summary>
	/// Handgun draw. z 2.
	/// </summary>
	[SerializeField]
	public String AnimHandgunDraw = "ArmatureAction_012";

	/// <summary>
	/// Handgun unload. z 2.
	/// </summary>
	[SerializeField]
	public String AnimHandgunUnload = "ArmatureAction_013";

	/// <summary>
	/// Handgun shoot. z 2.
	/// </summary>
	[SerializeField]
	public String AnimHandgunShoot = "ArmatureAction_011";

	/// <summary>
	/// Handgun idle. z 1.
	/// </summary>
	[SerializeField]
	public String AnimHandgunIdle = "ArmatureAction_023";

	/// <summary>
	/// Melee draw. z 2.
	/// </summary>
	[SerializeField]
	public String AnimMeleeDraw = "ArmatureAction_004";

	/// <summary>
	/// Melee slash. z 2.
	/// </summary>
	[SerializeField]
	public String AnimMeleeSlash = "ArmatureAction_005";

	/// <summary>
	/// Melee idle. z 1.
	/// </summary>
	[SerializeField]
	public String AnimMeleeIdle = "ArmatureAction_024";

	/// <summary>
	/// Rifle draw. z 2.
	/// </summary>
	[SerializeField]
	public String AnimRifleDraw = "ArmatureAction_006";

	/// <summary>
	/// Rifle shoot. z 2.
	/// </summary>
	[SerializeField]
	public String AnimRifleShoot = "ArmatureAction_007";

	/// <summary>
	/// Rifle unload. z 2.
	/// </summary>
	[SerializeField]
	public String AnimRifleUnload = "ArmatureAction_008";

	/// <summary>
	/// Rifle idle. z 1.
	/// </summary>
	[SerializeField]
	public String AnimRifleIdle = "ArmatureAction_025";

	/// <summary>
	/// Shotgun draw. z 2.
	/// </summary>
	[SerializeField]
	public String AnimShotgunDraw = "ArmatureAction_009";

	/// <summary>
	/// Shotgun shoot. z 2.
	/// </summary>
	[SerializeField]
	public String AnimShotgunShoot = "ArmatureAction_014";

	/// <summary>
	/// Shotgun pump. z 2.
	/// </summary>
	[SerializeField]
	public String AnimShotgunPump = "ArmatureAction_015";

	/// <summary>
	/// Shotgun unload. z 2.
	/// </summary>
	[SerializeField]
	public String AnimShotgunUnload = "ArmatureAction_016";

	/// <summary>
	/// Shotgun idle. z 1.
	/// </summary>
	[SerializeField]
	public String AnimShotgunIdle = "ArmatureAction_026";

	/// <summary>
	/// SMG draw. z 2.
	/// </summary>
	[SerializeField]
	public String AnimSMGDraw = "ArmatureAction_017";

	/// <summary>
	/// SMG shoot. z 2.
	/// </summary>
	[SerializeField]
	public String AnimSMGShoot = "ArmatureAction_018";

	/// <summary>
	/// SMG unload. z 2.
	/// </summary>
	[SerializeField]
	public String AnimSMGUnload = "ArmatureAction_019";

	/// <summary>
	/// SMG idle. z 1.
	/// </summary>
	[SerializeField]
	public String AnimSMGIdle = "ArmatureAction_027";

	/// <summary>
	/// Transition to crouch. z 1.
	/// </summary>
	[SerializeField]
	public String AnimCrouch = "ArmatureAction_003";

	/// <summary>
	/// Crouch idle. z 1.
	/// </summary>
	[SerializeField]
	public String AnimIdle = "ArmatureAction_010";

	/// <summary>
	/// Damage. z 3.
	/// </summary>
	[SerializeField]
	public String AnimDamage = "ArmatureAction_020";

	/// <summary>
	/// Death. z 1.
	/// </summary>
	[SerializeField]
	public String AnimDeath = "ArmatureAction_021";

	/// <summary>
	/// Layer mask for tap clicking on objects.
	/// </summary>
	[SerializeField]
	private LayerMask m_tapLayerMask;

	#endregion

	#region Private Static Fields

	/// <summary>
	/// The singleton reference for MainPlayer.
	/// </summary>
	private static MainPlayer instance;

	#endregion

	#region Private Fields
	
	/// <summary>
	/// The current weapon being used by the player.
	/// </summary>
	private WeaponType m_currentWeapon = WeaponType.None;

	/// <summary>
	/// Equipped handgun instance.
	/// </summary>
	[SerializeField]
	private Handgun m_equippedHandgun;

	/// <summary>
	/// Equipped special weapon instance.
	/// </summary>
	[SerializeField]
	private SpecialWeapon m_equippedSpecialWeapon;

	/// <summary>
	/// Equipped melee weapon instance.
	/// </summary>
	[SerializeField]
	private MeleeWeapon m_equippedMeleeWeapon;

	/// <summary>
	/// The equip hand.
	/// </summary>
	[SerializeField]
	private Transform m_equipHand;

	/// <summary>
	/// The left hand container transform.
	/// </summary>
	[SerializeField]
	private Transform m_leftHand;

	/// <summary>
	/// The right hand container transform.
	/// </summary>
	[SerializeField]
	private Transform m_rightHand;

	/// <summary>
	/// The zombie red prefab.
	/// </summary>
	[SerializeField]
	private GameObject m_zombieRedPrefab;

	/// <summary>
	/// The character animator.
	/// </summary>
	[SerializeField]
	private Animation m_animator;

	/// <summary>
	/// The particles to play when player transforms to zombie.
	/// </summary>
	[SerializeField]
	private ParticleSystem m_transformationParticles;

	/// <summary>
	/// Game music.
	/// </summary>
	[SerializeField]
	private GameObject m_levelMusic;

	/// <summary>
	/// The last touch state.
	/// </summary>
	private TouchState m_touch = TouchState.None;

	/// <summary>
	/// The current state of the player.
	/// </summary>
	private PlayerState m_state;

	#endregion

	#region Health Fields

	/// <summary>
	/// The health component.
	/// </summary>
	private Health m_health = null;
	/// <summary>
	/// Time we entered the dead state.
	/// </summary>
	private float deathStartTime = 0f;

	#endregion

	#region Types and Events

	/// <summary>
	/// The player states.
	/// </summary>
	public enum PlayerState
	{
		/// <summary>
		/// The player is idle.
		/// </summary>
		Idle,

		/// <summary>
		/// The player is performing an attack.
		/// </summary>
		Attacking,

		/// <summary>
		/// The player is reloading.
		/// </summary>
		Reloading,

		/// <summary>
		/// The player is dead.
		/// </summary>
		Dead
	}

	/// <summary>
	/// The touch states.
	/// </summary>
	public enum TouchState
	{
		/// <summary>
		/// No control byte to input.
		/// </summary>
		None,

		/// <summary>
		/// Input on the player's controls.
		/// </summary>
		UI,

		/// <summary>
		/// Input on the main player (Attacking).
		/// </summary>
		Attacking,

		/// <summary>
		/// Interacting with a game object.
		/// </summary>
		Pickups
	}

	/// <summary>
	/// The player weapon types.
	/// </summary>
	public enum WeaponType
	{
		None = -1,

		/// <summary>
		/// The player has a pistol equipped.
		/// </summary>
		HandGun = 0,

		/// <summary>
		/// The player has a special weapon equipped.
		/// </summary>
		SpecialWeapon,

		/// <summary>
		/// The player has a melee weapon equipped.
		/// </summary>
		Melee,

		All
	}

	/// <summary>
	/// The singleton instance of the main player. Will be null in the main
	/// menu.
	/// </summary>
	public static MainPlayer Instance
	{
		get
		{
			return instance;
		}
	}

	private static WeaponType m_enabledWeapons = WeaponType.All;

	/// <summary>
	/// Called when unity initalizes the class.
	/// </summary>
	private void Awake() {
		instance = this;
		
		GameManager.RegisterMainPlayerIPausable(this);

		m_state = PlayerState.Attacking;

		m_health = GetComponent<Health>();
		m_health.RegisterILivingObject(this);

		SetUpAnimations();

		Animator.Play(AnimIdle);

		EquippedHandgun.Load(GameManager.CurrentHandgunID);
		EquippedMeleeWeapon.Load(GameManager.CurrentMeleeWeaponID);
		EquippedSpecialWeapon.Load(GameManager.CurrentSpecialWeaponID);

		// set parents
		EquippedHandgun.transform.parent = RightHand.transform;
		EquippedHandgun.transform.rotation = Quaternion.identity;
		EquippedHandgun.transform.position = Vector3.zero;
		
		EquippedMeleeWeapon.transform.parent = LeftHand.transform;
		EquippedMeleeWeapon.transform.rotation = Quaternion.identity;
		EquippedMeleeWeapon.transform.position = Vector3.zero;

		EquippedSpecialWeapon.transform.parent = RightHand.transform;
		EquippedSpecialWeapon.transform.rotation = Quaternion.identity;
		EquippedSpecialWeapon.transform.position = Vector3.zero;

		PositionWeapons();

		EnabledWeapons = EnabledWeapons;

		GameManager.TryStartGame();
	}

	/// <summary>
	/// Called on death of an controlled player char.
	/// </summary>
	public void OnDeath()
	{
		StartCoroutine(BeginDeathSequence());
	}

	public void MoveCameraDeath() {
		Camera.main.orthographicSize = Mathf.Lerp(14.0581f, 8.5f, Time.time - deathStartTime);
		Camera.main.transform.position = Vector3.Lerp(camFrom, camTo, Time.time - deathStartTime);
		if (Camera.main.orthographicSize <= 8.5f) {
			CancelInvoke("MoveCameraDeath");
		}
	}

	IEnumerator BeginDeathSequence()
	{
		m_state = PlayerState.Dead;

		Debug.Log("Add death scream here...");

		deathStartTime = Time.time;
		InvokeRepeating("MoveCameraDeath",0f,32f/1000f);
		yield return new WaitForSeconds(1.5f);

		GameManager.WaveID = 0;

		// Grant victory to all zombies
		UnityEngine.Object[] zombies = FindObjectsOfType(typeof(ZombieBase));
		for (int i = 0; i < zombies.Length; i++) {
			(zombies[i] as ZombieBase).GrantVictory();
		}

		Instantiate(ZombieRedPrefab, transform.position, Quaternion.identity);
		Instantiate(TransformationParticles, transform.position + new Vector3(0.014706f, 5f, 2.8f), Quaternion.identity);

		transform.position = new Vector3(1234f, -1234f, -1234f);

		iTween.AudioTo(m_levelMusic, 0f, 0.25f, 5f);
		yield return new WaitForSeconds(5f);

		iTween.AudioTo(m_levelMusic, 1f, 1f, 0f);

		GameReview.Instance.Show();
	}

	/// <summary>
	/// Called by unity on destruction of the object.
	/// </summary>
	private void OnDestroy()
	{
		instance = null;
		GameManager.UnregisterInterface(this);
	}

	/// <summary>
	/// Called when object is hurt (damaged).
	/// </summary>
	public void OnHurt()
	{
		Animator.Play(AnimDamage);
		HUD.ShakeCamera(Camera.mainCamera, 0.1f, 0.2f);
	}

	/// <summary>
	/// Occurs when the pause state has changed.
	/// </summary>
	/// <param name="paused">
	/// The current pause state. True if the object is paused, false otherwise.
	/// </param>
	/// <param name="timeSinceLastPause">
	/// The amount of time elapsed since it was last paused. Undefined if
	/// <i>paused</i> is true.
	/// </param>
	public void OnPauseChanged(bool paused, float timeSinceLastPause)
	{
		if (Animator) {
			Animator[AnimAssaultDraw].speed = paused ? 0f : 1f;
			Animator[AnimAssaultShoot].speed = paused ? 0f : 1f;
			Animator[AnimAssaultUnload].speed = paused ? 0f : 2f;
			Animator[AnimAssaultIdle].speed = paused ? 0f : 1f;
			
			Animator[AnimHandgunDraw].speed = paused ? 0f : 1f;
			Animator[AnimHandgunUnload].speed = paused ? 0f : 1f;
			Animator[AnimHandgunShoot].speed = paused ? 0f : 1.5f;
			Animator[AnimHandgunIdle].speed = paused ? 0f : 1f;

			Animator[AnimMeleeDraw].speed = paused ? 0f : 1f;
			Animator[AnimMeleeSlash].speed = paused ? 0f : 1f;
			Animator[AnimMeleeIdle].speed = paused ? 0f : 1f;

			Animator[AnimRifleDraw].speed = paused ? 0f : 1f;
			Animator[AnimRifleShoot].speed = paused ? 0f : 1f;
			Animator[AnimRifleUnload].speed = paused ? 0f : 1f;
			Animator[AnimRifleIdle].speed = paused ? 0f : 1f;

			Animator[AnimShotgunDraw].speed = paused ? 0f : 1f;
			Animator[AnimShotgunShoot].speed = paused ? 0f : 1f;
			Animator[AnimShotgunPump].speed = paused ? 0f : 1f;
			Animator[AnimShotgunUnload].speed = paused ? 0f : 1f;
			Animator[AnimShotgunIdle].speed = paused ? 0f : 1f;

			Animator[AnimSMGDraw].speed = paused ? 0f : 1f;
			Animator[AnimSMGShoot].speed = paused ? 0f : 1f;
			Animator[AnimSMGUnload].speed = paused ? 0f : 1f;
			Animator[AnimSMGIdle].speed = paused ? 0f : 1f;

			Animator[AnimCrouch].speed = paused ? 0f : 1f;
			Animator[AnimIdle].speed = paused ? 0f : 1f;
			Animator[AnimDamage].speed = paused ? 0f : 1f;
			Animator[AnimDeath].speed = paused ? 0f : 1f;
		}
	}

	#endregion

	#region Private Methods

	/// <summary>
	/// Called every frame.
	/// </summary>
	public void Update()
	{
		if (GameManager.MainPlayerPaused) {
			return;
		}
		if (InputManager.InputController.GetKey(KeyCode.Mouse0)) {
			if (m_touch == TouchState.None) {
				TouchDown();
			}
		}
		else {
			if (m_touch != TouchState.None) {
				TouchUp();
			}
		}
	}

	/// <summary>
	/// Ends the current attack.
	/// </summary>
	private void AttackEnd()
	{
		switch (m_currentWeapon) {
			case WeaponType.HandGun:
				m_equippedHandgun.ReleaseTrigger();
				break;

			case WeaponType.Melee:
				m_equippedMeleeWeapon.EndSwipe();
				break;

			case WeaponType.SpecialWeapon:
				m_equippedSpecialWeapon.ReleaseTrigger();
				break;

			default:
				// NOP
				break;
		}
	}

	/// <summary>
	/// Begins the current type of attack.
	/// </summary>
	private void AttackStart()
	{
		if (m_enabledWeapons == WeaponType.None) {
			return;
		}

		switch (m_currentWeapon) {
			case WeaponType.HandGun:
				m_equippedHandgun.PullTrigger();
				break;

			case WeaponType.Melee:
				m_equippedMeleeWeapon.BeginSwipe();
				break;

			case WeaponType.SpecialWeapon:
				m_equippedSpecialWeapon.PullTrigger();
				break;

			default:
				// NOP
				break;
		}
	}

	/// <summary>
	/// Initializes instances of animations.
	/// </summary>
	private void InitializeAnimation(string animationName, int layer, float speed, WrapMode wrapMode)
	{
		AnimationState myState = Animator[animationName];
		
		if (myState == null) {
			Debug.LogError("Animation '" + animationName + "' could not be found!");
			return;
		}

		myState.layer = layer;
		myState.wrapMode = wrapMode;
		myState.speed = speed;
	}

	/// <summary>
	/// Positions the weapons in their proper place, given the current
	/// weapon selected.
	/// </summary>
	private void PositionWeapons()
	{
		switch (m_currentWeapon) {
			case WeaponType.HandGun:
				m_equippedHandgun.Draw();
				m_equippedMeleeWeapon.Holster();
				m_equippedSpecialWeapon.Holster();
				break;

			case WeaponType.Melee:
				m_equippedHandgun.Holster();
				m_equippedMeleeWeapon.Draw();
				m_equippedSpecialWeapon.Holster();
				break;

			case WeaponType.SpecialWeapon:
				m_equippedHandgun.Holster();
				m_equippedMeleeWeapon.Holster();
				m_equippedSpecialWeapon.Draw();
				break;

			default:
				m_equippedHandgun.Holster();
				m_equippedMeleeWeapon.Holster();
				m_equippedSpecialWeapon.Holster();
				break;
		}

		if (BulletDisplay.Instance != null) {
			BulletDisplay.Instance.SetWeapon();
		}
	}

	/// <summary>
	/// Sets up animations.
	/// </summary>
	private void SetUpAnimations()
	{
		InitializeAnimation(AnimAssaultDraw, LAYER_ACTION, 1.0f, WrapMode.Once);
		InitializeAnimation(AnimAssaultShoot, LAYER_ACTION, 1.0f, WrapMode.Once);
		InitializeAnimation(AnimAssaultUnload, LAYER_ACTION, 2.0f, WrapMode.Once);
		InitializeAnimation(AnimAssaultIdle, LAYER_STANCE, 1.0f, WrapMode.Loop);

		InitializeAnimation(AnimHandgunDraw, LAYER_ACTION, 1.0f, WrapMode.Once);
		InitializeAnimation(AnimHandgunShoot, LAYER_ACTION, 1.5f, WrapMode.Once);
		InitializeAnimation(AnimHandgunUnload, LAYER_ACTION, 1.0f, WrapMode.Once);
		InitializeAnimation(AnimHandgunIdle, LAYER_STANCE, 1.0f, WrapMode.Loop);

		InitializeAnimation(AnimMeleeDraw, LAYER_ACTION, 1.0f, WrapMode.Once);
		InitializeAnimation(AnimMeleeSlash, LAYER_ACTION, 1.0f, WrapMode.Loop);
		InitializeAnimation(AnimMeleeIdle, LAYER_STANCE, 1.0f, WrapMode.Loop);

		InitializeAnimation(AnimRifleDraw, LAYER_ACTION, 1.0f, WrapMode.Once);
		InitializeAnimation(AnimRifleShoot, LAYER_ACTION, 1.0f, WrapMode.Once);
		InitializeAnimation(AnimRifleUnload, LAYER_ACTION, 1.0f, WrapMode.Once);
		InitializeAnimation(AnimRifleIdle, LAYER_STANCE, 1.0f, WrapMode.Loop);

		InitializeAnimation(AnimShotgunDraw, LAYER_ACTION, 1.0f, WrapMode.Once);
		InitializeAnimation(AnimShotgunShoot, LAYER_ACTION, 1.0f, WrapMode.Once);
		InitializeAnimation(AnimShotgunPump, LAYER_ACTION, 1.0f, WrapMode.Once);
		InitializeAnimation(AnimShotgunUnload, LAYER_ACTION, 1.0f, WrapMode.Once);
		InitializeAnimation(AnimShotgunIdle, LAYER_STANCE, 1.0f, WrapMode.Loop);

		InitializeAnimation(AnimSMGDraw, LAYER_ACTION, 1.0f, WrapMode.Once);
		InitializeAnimation(AnimSMGShoot, LAYER_ACTION, 1.0f, WrapMode.Once);
		InitializeAnimation(AnimSMGUnload, LAYER_ACTION, 1.0f, WrapMode.Once);
		InitializeAnimation(AnimSMGIdle, LAYER_STANCE, 1.0f, WrapMode.Loop);

		InitializeAnimation(AnimCrouch, LAYER_STANCE, 1.0f, WrapMode.Once);
		InitializeAnimation(AnimIdle, LAYER_STANCE, 1.0f, WrapMode.Loop);

		InitializeAnimation(AnimDamage, LAYER_DAMAGE, 1.0f, WrapMode.Once);
		InitializeAnimation(AnimDeath, LAYER_STANCE, 1.0f, WrapMode.Once);
	}

	/// <summary>
	/// Simulation of a "touch down" event.
	/// </summary>
	private void TouchDown()
	{
		float distance = float.MaxValue;
		RaycastHit hit = new RaycastHit();

		RaycastHit[] allHits = Physics.RaycastAll(
			Camera.mainCamera.ScreenPointToRay(
				InputManager.InputController.position),
			999f,
			m_tapLayerMask.value);

		foreach (RaycastHit eachHit in allHits) {
			if (eachHit.distance < distance) {
				distance = eachHit.distance;
				hit = eachHit;
			}
		}

		if (hit.distance > 0) {
			if (hit.transform.gameObject.name == "ZeroPlane") {
				if (m_state == PlayerState.Attacking) {
					m_touch = TouchState.Attacking;
					AttackStart();
				}
			}
			else {
				m_touch = TouchState.Pickups;
				hit.transform.SendMessage("OnTap", SendMessageOptions.DontRequireReceiver);
			}
		}
		else {
			m_touch = TouchState.UI;
		}
	}

	/// <summary>
	/// Simulation of a "touch up" event.
	/// </summary>
	private void TouchUp()
	{
		switch (m_touch) {
			case TouchState.Attacking:
				AttackEnd();
				break;

			default:
				// NOP
				break;
		}

		m_touch = TouchState.None;
	}

	#endregion

	#region Public Properties

	/// <summary>
	/// Gets or sets the animation component used by the player.
	/// </summary>
	public Animation Animator
	{
		get
		{
			return m_animator;
		}

		set
		{
			m_animator = value;
		}
	}

	/// <summary>
	/// Gets the current weapon the player has equipped.
	/// </summary>
	/// <value>
	/// The currently equipped weapon of the local player.
	/// </value>
	public WeaponType ActiveWeapon {
		get {
			return m_currentWeapon;
		}
	}

	/// <summary>
	/// Gets the allowable weapon setting.
	/// </summary>
	/// <value>
	/// The allowable weapon setting.
	/// </value>
	public bool CanUseHandgun
	{
		get
		{
			return (m_enabledWeapons == WeaponType.All || m_enabledWeapons == WeaponType.HandGun);
		}
	}

	/// <summary>
	/// Gets the allowable weapon setting.
	/// </summary>
	/// <value>
	/// The allowable weapon setting.
	/// </value>
	public bool CanUseMelee
	{
		get
		{
			return (m_enabledWeapons == WeaponType.All || m_enabledWeapons == WeaponType.Melee);
		}
	}

	/// <summary>
	/// Gets the allowable weapon setting.
	/// </summary>
	/// <value>
	/// The allowable weapon setting.
	/// </value>
	public bool CanUseSpecialWeapon
	{
		get
		{
			return (m_enabledWeapons == WeaponType.All || m_enabledWeapons == WeaponType.SpecialWeapon);
		}
	}

	/// <summary>
	/// Gets the ID of the player's current weapon.
	/// </summary>
	/// <value>
	/// The ID of the player's current weapon.
	/// </value>
	public int CurrentWeaponID
	{
		get
		{
			switch (m_currentWeapon) {
				case WeaponType.HandGun:
					return m_equippedHandgun.Properties.ID;

				case WeaponType.SpecialWeapon:
					return m_equippedSpecialWeapon.Properties.ID;

				case WeaponType.Melee:
					return m_equippedMeleeWeapon.Properties.ID;

				default:
					return -1;
			}
		}
	}

	/// <summary>
	/// Gets the restriction setting for allowable weapon types.
	/// </summary>
	/// <value>
	/// The restriction setting for allowable weapon types.
	/// </value>
	public static WeaponType EnabledWeapons
	{
		get
		{
			return m_enabledWeapons;
		}

		set
		{
			m_enabledWeapons = value;

			if (instance == null) {
				return;
			}

			instance.TouchUp();

			// If this player has already joined the game, then do stuff.
			if (instance.ActiveWeapon != WeaponType.None) {
				switch (value) {
					case WeaponType.HandGun:
						instance.DrawHandgun();
						break;

					case WeaponType.Melee:
						instance.DrawMelee();
						break;

					case WeaponType.SpecialWeapon:
						instance.DrawSpecialWeapon();
						break;
						
					case WeaponType.All:
						if (instance.m_currentWeapon == WeaponType.None) {
							instance.DrawHandgun();
						}
						break;

						
					default:
						instance.m_currentWeapon = WeaponType.None;
						instance.PlayIdleAnimation(instance.AnimIdle);
						break;
				}
			}

			instance.PositionWeapons();
		}
	}

	/// <summary>
	/// Gets or sets the equipped hand.
	/// </summary>
	/// <value>
	/// The equipped hand.
	/// </value>
	public Transform EquipHand
	{
		get
		{
			return m_equipHand;
		}

		set
		{
			m_equipHand = value;
		}
	}

	/// <summary>
	/// Gets the equipped handgun.
	/// </summary>
	/// <value>
	/// The equipped handgun.
	/// </value>
	public Handgun EquippedHandgun
	{
		get
		{
			return m_equippedHandgun;
		}

		set
		{
			m_equippedHandgun = value;
		}
	}

	/// <summary>
	/// Gets the equipped melee weapon.
	/// </summary>
	/// <value>
	/// The equipped melee weapon.
	/// </value>
	public MeleeWeapon EquippedMeleeWeapon
	{
		get
		{
			return m_equippedMeleeWeapon;
		}

		set
		{
			m_equippedMeleeWeapon = value;
		}
	}

	/// <summary>
	/// Gets the equipped special weapon.
	/// </summary>
	/// <value>
	/// The equipped special weapon.
	/// </value>
	public SpecialWeapon EquippedSpecialWeapon
	{
		get
		{
			return m_equippedSpecialWeapon;
		}

		set
		{
			m_equippedSpecialWeapon = value;
		}
	}

	/// <summary>
	/// Gets the internal health component.
	/// </summary>
	public Health Health
	{
		get
		{
			return m_health;
		}

		set
		{
			m_health = value;
		}
	}

	/// <summary>
	/// Gets the left hand transform.
	/// </summary>
	/// <value>
	/// The left hand transform.
	/// </value>
	public Transform LeftHand
	{
		get
		{
			return m_leftHand;
		}

		set
		{
			m_leftHand = value;
		}
	}

	/// <summary>
	/// Gets the right hand transform.
	/// </summary>
	/// <value>
	/// The right hand transform.
	/// </value>
	public Transform RightHand
	{
		get
		{
			return m_rightHand;
		}

		set
		{
			m_rightHand = value;
		}
	}

	/// <summary>
	/// Gets or sets the tap layer mask.
	/// </summary>
	public LayerMask TapLayerMask
	{
		get
		{
			return m_tapLayerMask;
		}

		set
		{
			m_tapLayerMask = value;
		}
	}

	/// <summary>
	/// Gets or sets the zombie red prefab.
	/// </summary>
	public GameObject ZombieRedPrefab
	{
		get
		{
			return m_zombieRedPrefab;
		}

		set
		{
			m_zombieRedPrefab = value;
		}
	}

	public ParticleSystem TransformationParticles
	{
		get
		{
			return m_transformationParticles;
		}
		set
		{
			m_transformationParticles = value;
		}
	}

	#endregion

	#region Public Methods

	/// <summary>
	/// Orders the player to draw the handgun.
	/// </summary>
	public void DrawHandgun()
	{
		if (GameManager.MainPlayerPaused) {
			return;
		}

		m_currentWeapon = WeaponType.HandGun;
		PositionWeapons();
	}

	/// <summary>
	/// Orders the player to draw the melee weapon.
	/// </summary>
	public void DrawMelee()
	{
		if (GameManager.MainPlayerPaused) {
			return;
		}

		// Just in case...
		AttackEnd();

		m_currentWeapon = WeaponType.Melee;
		PositionWeapons();
	}

	/// <summary>
	/// Orders the player to draw the special weapon.
	/// </summary>
	public void DrawSpecialWeapon()
	{
		if (GameManager.MainPlayerPaused) {
			return;
		}

		m_currentWeapon = WeaponType.SpecialWeapon;
		PositionWeapons();
	}

	/// <summary>
	/// Signals to the animator that we need to play an animation.
	/// </summary>
	public void PlayAnimation(string animationName, float fadeLength)
	{
		Animator.Stop(animationName);
		Animator.CrossFade(animationName, fadeLength);
	}

	/// <summary>
	/// Signals to the animator that we need to play a looping animation.
	/// </summary>
	public void PlayIdleAnimation(string animationName)
	{
		Animator.Play(animationName);
	}

	/// <summary>
	/// Signals to the animator that we need to stop an animation.
	/// </summary>
	public void StopAnimation(string animationName)
	{
		Animator.Stop(animationName);
	}

	#endregion

	private Vector3 camFrom = new Vector3(15.12066f,126.3232f,4.485239f);
	private Vector3 camTo = new Vector3(-2.126424f,126.3232f,-0.2032762f);
}
