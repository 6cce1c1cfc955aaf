/*
 * Holds the settings for one melee weapon as plain settable values. Its swipe sound and three
 * images load from Unity's Resources folder only when first read. Each asset has a public path, a
 * private loaded flag and a cached result. The getter loads once and returns the cache after that,
 * so the path must be set before the first read.
 */
using UnityEngine;

public class MeleeWeaponEntity : IWeapon
{
	public int Cost { get; set; }
	public float Damage { get; set; }
	public string Description { get; set; }
	public Vector3 GraphicOffset { get; set; }
	public float GraphicRotation { get; set; }
	public float GraphicSize { get; set; }
	public float Knockback { get; set; }
	public string Name { get; set; }
	public float RestAmount { get; set; }
	public float StaminaCost { get; set; }
	public float StaminaRecoverAmount { get; set; }
	/// <summary>
	/// Set after the first load attempt even when Resources.Load returns null, so a missing asset
	/// is not looked up again on later reads.
	/// </summary>
	bool SwipeHitSound__loaded;
	public string SwipeHitSound__path;
	AudioClip SwipeHitSound__resource;
	public AudioClip SwipeHitSound
	{
		get
		{
			if (!SwipeHitSound__loaded)
			{
				// If the asset at this path is not an AudioClip, the cast throws before the flag
				// is set, so the next read of SwipeHitSound tries again.
				SwipeHitSound__resource = (AudioClip)Resources.Load(SwipeHitSound__path);
				SwipeHitSound__loaded = true;
			}
			return SwipeHitSound__resource;
		}
	}
	bool SwipeImage__loaded;
	public string SwipeImage__path;
	Texture SwipeImage__resource;
	public Texture SwipeImage
	{
		get
		{
			if (!SwipeImage__loaded)
			{
				SwipeImage__resource = (Texture)Resources.Load(SwipeImage__path);
				SwipeImage__loaded = true;
			}
			return SwipeImage__resource;
		}
	}
	public float SwipeLifetime { get; set; }
	public float SwipeWidth { get; set; }
	public int UnlockLevel { get; set; }
	bool WeaponImage__loaded;
	public string WeaponImage__path;
	Texture WeaponImage__resource;
	public Texture WeaponImage
	{
		get
		{
			if (!WeaponImage__loaded)
			{
				WeaponImage__resource = (Texture)Resources.Load(WeaponImage__path);
				WeaponImage__loaded = true;
			}
			return WeaponImage__resource;
		}
	}
	bool WeaponImageLarge__loaded;
	public string WeaponImageLarge__path;
	Texture WeaponImageLarge__resource;
	public Texture WeaponImageLarge
	{
		get
		{
			if (!WeaponImageLarge__loaded)
			{
				WeaponImageLarge__resource = (Texture)Resources.Load(WeaponImageLarge__path);
				WeaponImageLarge__loaded = true;
			}
			return WeaponImageLarge__resource;
		}
	}
	public int ID { get; set; }
}
