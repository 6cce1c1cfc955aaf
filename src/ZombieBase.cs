using System;
using UnityEngine;

/// <summary>
/// Base class for all zombie type characters.
/// </summary>
public class ZombieBase : MonoBehaviour, ILivingObject
{
	#region Protected Fields

	/// <summary>
	/// Animation component of gameobject.
	/// </summary>
	public Animation m_animationComponent;

	public GameObject PickupObject;

	#endregion

	#region Unity Accessible Fields

	/// <summary>
	/// The left arm limb.
	/// </summary>
	[SerializeField]
	private GameObject m_limbArmLeft;

	/// <summary>
	/// The right arm limb.
	/// </summary>
	[SerializeField]
	private GameObject m_limbArmRight;

	/// <summary>
	/// The chest limb.
	/// </summary>
	[SerializeField]
	private GameObject m_limbChest;

	/// <summary>
	/// The left forearm limb.
	/// </summary>
	[SerializeField]
	private GameObject m_limbForearmLeft;

	/// <summary>
	/// The right forearm limb.
	/// </summary>
	[SerializeField]
	private GameObject m_limbForearmRight;

	/// <summary>
	/// The head limb.
	/// </summary>
	[SerializeField]
	private GameObject m_limbHead;

	/// <summary>
	/// The left leg limb.
	/// </summary>
	[SerializeField]
	private GameObject m_limbLegLeft;

	/// <summary>
	/// The right leg limb.
	/// </summary>
	[SerializeField]
	private GameObject m_limbLegRight;

	/// <summary>
	/// The left thigh limb.
	/// </summary>
	[SerializeField]
	private GameObject m_limbThighLeft;

	/// <summary>
	/// The right thigh limb.
	/// </summary>
	[SerializeField]
	private GameObject m_limbThighRight;

	/// <summary>
	/// The torso limb.
	/// </summary>
	[SerializeField]
	private GameObject m_limbTorso;

	/// <summary>
	/// The hips limb.
	/// </summary>
	[SerializeField]
	private GameObject m_limbHips;

	[SerializeField]
	private float m_maxSpeedHigh = 3f;

	[SerializeField]
	private float m_maxSpeedLow = 2f;

	[SerializeField]
	private float m_knockbackEffectiveness = 1f;

	[SerializeField]
	private ZombieType m_type = ZombieType.DEFAULT;

	#endregion

	#region Private Fields

	private Health m_target;
	private float m_maxSpeed = 2.5f;

	/// <summary>
	/// Health ref.
	/// </summary>
	protected Health m_health = null;
	



	// Audio clips.
	public AudioClip Hurt;

	#endregion

	#region Public Methods

	/// <summary>
	/// Called on death of an controlled player char.
	/// </summary>
	public void OnDeath()
	{
		SpawnArea.Instance.Kill(this);

		float myScale = DepthPositioner.GetScale(transform.position).x;
		Vector3 objectScale = 0.36403155f * transform.localScale.x * Vector3.one;

		// Detonate self.
		BoxCollider[] allColliders = gameObject.GetComponentsInChildren<BoxCollider>();
		for (int i = 0; i < allColliders.Length; i++) {
			Destroy(allColliders[i]);
		}

		OnStartDeath();

		m_animationComponent.Stop("flash_red");
		Destroy(m_animationComponent);

		ThrowLimb(m_limbArmLeft, myScale, objectScale);
		Destroy(m_limbArmRight);
		ThrowLimb(m_limbChest, myScale, objectScale);
		ThrowLimb(m_limbForearmLeft, myScale, objectScale);
		Destroy(m_limbForearmRight);
		ThrowLimb(m_limbHead, myScale, objectScale);
		Destroy(m_limbLegLeft);
		ThrowLimb(m_limbLegRight, myScale, objectScale);
		ThrowLimb(m_limbThighLeft, myScale, objectScale);
		Destroy(m_limbThighRight);
		Destroy(m_limbTorso);
		Destroy(m_limbHips);

		Destroy(gameObject, 3f);

		allColliders = gameObject.GetComponentsInChildren<BoxCollider>();

		for (int i = 0; i < allColliders.Length; i++) {
			allColliders[i].size = Vector3.zero;
		}
		
		PlayerStatistics.AddZombiesKilledByWeapon(MainPlayer.Instance.CurrentWeaponID, 1);

		if (PickupObject) {
			Instantiate(PickupObject, transform.position + Vector3.forward * 1.5f * DepthPositioner.GetScale(transform.position).x, Quaternion.identity);
		}
	}

	/// <summary>
	/// Called when object is hurt (damaged).
	/// </summary>
	public void OnHurt()
	{
		AudioManager.ChZombies.Play(Hurt, AudioPriority.Medium);

		OnHurtExt();
	}

	/// <summary>
	/// Called when the object is being attacked.
	/// </summary>
	public virtual void OnHurtExt()
	{
		// NOP
	}

	#endregion

	#region Protected Methods

	/// <summary>
	/// Initializes instances of animations.
	/// </summary>
	protected void InitializeAnimation(Animation animationComponent, string animationName, int layer, float speed, WrapMode wrapMode)
	{
		AnimationState myState = animationComponent[animationName];
		
		if (myState == null) {
			Debug.LogError("Animation '" + animationName + "' could not be found!");
			return;
		}

		myState.layer = layer;
		myState.wrapMode = wrapMode;
		myState.speed = speed;
	}

	#endregion

	#region Private Methods

	/// <summary>
	/// Throws the specified limb.
	/// </summary>
	/// <param name="limb">The limb we're throwing.</param>
	/// <param name="scale">The current size of the zombie.</param>
	private void ThrowLimb(GameObject limb, float scale, Vector3 objectScale)
	{
		// reference the game object, then remove it's parent in prep for destroying it's parent object
		GameObject limbParent;

		if (limb == null) {
			return;
		}

		limbParent = new GameObject("FlyingLimb_" + limb.name);
		limbParent.transform.localScale = objectScale;
		limbParent.transform.position = new Vector3(limb.transform.position.x, 10f, limb.transform.position.z);

		limb.transform.parent = limbParent.transform;
		
		Gib gib;

		gib = (Gib) limb.AddComponent(typeof(Gib));
		gib.maxSplats = 3;
		gib.bounceFactor = 0.4f;
		gib.gravity = -35f * scale;
		gib.Initialize(transform.position);
	}

	#endregion

	#region Public Properties

	/// <summary>
	/// Gets the animation component of this animated object.
	/// </summary>
	public Animation AnimationComponent
	{
		get
		{
			return m_animationComponent;
		}
	}

	/// <summary>
	/// Gets the underlying health component.
	/// </summary>
	public Health Health {
		get {
			return m_health;
		}
	}

	/// <summary>
	/// Gets or sets the knockback effectiveness.
	/// </summary>
	public float KnockbackEffectiveness
	{
		get
		{
			return m_knockbackEffectiveness;
		}

		set
		{
			m_knockbackEffectiveness = value;
		}
	}

	/// <summary>
	/// Gets or sets the left arm limb.
	/// </summary>
	/// <value>
	/// The left arm limb.
	/// </value>
	public GameObject LimbArmLeft
	{
		get
		{
			return m_limbArmLeft;
		}

		set
		{
			m_limbArmLeft = value;
		}
	}

	/// <summary>
	/// Gets or sets the right arm limb.
	/// </summary>
	/// <value>
	/// The right arm limb.
	/// </value>
	public GameObject LimbArmRight
	{
		get
		{
			return m_limbArmRight;
		}

		set
		{
			m_limbArmRight = value;
		}
	}

	/// <summary>
	/// Gets or sets the chest limb.
	/// </summary>
	/// <value>
	/// The chest limb.
	/// </value>
	public GameObject LimbChest
	{
		get
		{
			return m_limbChest;
		}

		set
		{
			m_limbChest = value;
		}
	}

	/// <summary>
	/// Gets or sets the left forearm limb.
	/// </summary>
	/// <value>
	/// The left forearm limb.
	/// </value>
	public GameObject LimbForearmLeft
	{
		get
		{
			return m_limbForearmLeft;
		}

		set
		{
			m_limbForearmLeft = value;
		}
	}

	/// <summary>
	/// Gets or sets the right forearm limb.
	/// </summary>
	/// <value>
	/// The right forearm limb.
	/// </value>
	public GameObject LimbForearmRight
	{
		get
		{
			return m_limbForearmRight;
		}

		set
		{
			m_limbForearmRight = value;
		}
	}

	/// <summary>
	/// Gets or sets the head limb.
	/// </summary>
	/// <value>
	/// The head limb.
	/// </value>
	public GameObject LimbHead
	{
		get
		{
			return m_limbHead;
		}

		set
		{
			m_limbHead = value;
		}
	}

	/// <summary>
	/// Gets or sets the left leg limb.
	/// </summary>
	/// <value>
	/// The left leg limb.
	/// </value>
	public GameObject LimbLegLeft
	{
		get
		{
			return m_limbLegLeft;
		}

		set
		{
			m_limbLegLeft = value;
		}
	}

	/// <summary>
	/// Gets or sets the right leg limb.
	/// </summary>
	/// <value>
	/// The right leg limb.
	/// </value>
	public GameObject LimbLegRight
	{
		get
		{
			return m_limbLegRight;
		}

		set
		{
			m_limbLegRight = value;
		}
	}

	/// <summary>
	/// Gets or sets the left thigh limb.
	/// </summary>
	/// <value>
	/// The left thigh limb.
	/// </value>
	public GameObject LimbThighLeft
	{
		get
		{
			return m_limbThighLeft;
		}

		set
		{
			m_limbThighLeft = value;
		}
	}

	/// <summary>
	/// Gets or sets the right thigh limb.
	/// </summary>
	/// <value>
	/// The right thigh limb.
	/// </value>
	public GameObject LimbThighRight
	{
		get
		{
			return m_limbThighRight;
		}

		set
		{
			m_limbThighRight = value;
		}
	}

	/// <summary>
	/// Gets or sets the maximum speed corresponding to how fast this character
	/// can navigate.
	/// </summary>
	/// <value>
	/// The maximum speed corresponding to how fast this character can
	/// navigate.
	/// </value>
	public float MaxSpeed
	{
		get
		{
			return m_maxSpeed;
		}

		set
		{
			m_maxSpeed = value;
		}
	}

	public float MaxSpeedHigh
	{
		get
		{
			return m_maxSpeedHigh;
		}

		set
		{
			m_maxSpeedHigh = value;
		}
	}

	public float MaxSpeedLow
	{
		get
		{
			return m_maxSpeedLow;
		}

		set
		{
			m_maxSpeedLow = value;
		}
	}

	public ZombieType Type
	{
		get
		{
			return m_type;
		}
	}

	public Health Target
	{
		get
		{
			return m_target;
		}
	}

	#endregion

	public virtual void OnStartDeath()
	{

	}

	public virtual void GrantVictory()
	{

	}

	public void Knockback(float amount)
	{
		transform.position += Vector3.right * amount * KnockbackEffectiveness;
	}
	public void AddDifficultyModifier()
	{
	}
}
