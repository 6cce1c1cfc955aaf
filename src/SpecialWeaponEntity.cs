/*
 * Holds the settings for one special weapon as settable values, such as fire rate, magazine and
 * ammo limits, reload speed and projectiles per bullet. Its muzzle flash, three sounds and two
 * images each load lazily from Unity's Resources folder through a public path, a private loaded
 * flag and a cached asset. The first read of an asset property loads and caches it, and later
 * reads return the cache, so changing a path after that has no effect.
 */
using UnityEngine;

public class SpecialWeaponEntity : IWeapon
{
	public float Accuracy { get; set; }
	public int AmmoCost { get; set; }
	public bool Automatic { get; set; }
	public int Cost { get; set; }
	public float Damage { get; set; }
	public string Description { get; set; }
	public float FireRate { get; set; }
	public Vector3 GraphicOffset { get; set; }
	public float GraphicRotation { get; set; }
	public float GraphicSize { get; set; }
	public bool InfiniteAmmo { get; set; }
	public float Knockback { get; set; }
	public int MagazineCapacity { get; set; }
	public int MaxAmmo { get; set; }
	/// <summary>
	/// Becomes true after the first load attempt, including one that returns null for a missing
	/// path, so the lookup is not repeated.
	/// </summary>
	bool MuzzleFlashImage__loaded;
	public string MuzzleFlashImage__path;
	Texture MuzzleFlashImage__resource;
	public Texture MuzzleFlashImage
	{
		get
		{
			if (!MuzzleFlashImage__loaded)
			{
				// A wrong asset type makes the cast throw before the flag is set, which leaves the
				// next read to try again.
				MuzzleFlashImage__resource = (Texture)Resources.Load(MuzzleFlashImage__path);
				MuzzleFlashImage__loaded = true;
			}
			return MuzzleFlashImage__resource;
		}
	}
	public string Name { get; set; }
	public int ProjectilesPerBullet { get; set; }
	bool ReloadFinishSound__loaded;
	public string ReloadFinishSound__path;
	AudioClip ReloadFinishSound__resource;
	public AudioClip ReloadFinishSound
	{
		get
		{
			if (!ReloadFinishSound__loaded)
			{
				ReloadFinishSound__resource = (AudioClip)Resources.Load(ReloadFinishSound__path);
				ReloadFinishSound__loaded = true;
			}
			return ReloadFinishSound__resource;
		}
	}
	bool ReloadStartSound__loaded;
	public string ReloadStartSound__path;
	AudioClip ReloadStartSound__resource;
	public AudioClip ReloadStartSound
	{
		get
		{
			if (!ReloadStartSound__loaded)
			{
				ReloadStartSound__resource = (AudioClip)Resources.Load(ReloadStartSound__path);
				ReloadStartSound__loaded = true;
			}
			return ReloadStartSound__resource;
		}
	}
	public float ReloadSpeed { get; set; }
	bool ShotSound__loaded;
	public string ShotSound__path;
	AudioClip ShotSound__resource;
	public AudioClip ShotSound
	{
		get
		{
			if (!ShotSound__loaded)
			{
				// The load runs on the first read of ShotSound rather than when the object is
				// built, so its cost falls on that first read.
				ShotSound__resource = (AudioClip)Resources.Load(ShotSound__path);
				ShotSound__loaded = true;
			}
			return ShotSound__resource;
		}
	}
	public float ShotWidth { get; set; }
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
	public int WeaponType { get; set; }
	public int ID { get; set; }
}
