/*
 * Holds a weapon's stats as plain auto-properties and loads its textures and sounds from Resources
 * by path the first time each getter is read. Each resource keeps a loaded flag, a path and a
 * cached value. The flag, not a null check, marks an asset as tried, so a path that finds nothing
 * returns null on every later read without retrying. Paths must be set before the first read,
 * because changing one afterwards does not reload.
 */
using UnityEngine;

public class HandgunEntity : IWeapon {
	#region Variables
	#region Resources
	/// <summary>
	/// This pattern repeats for each asset: the flag records that a load was attempted, and the
	/// path names the asset for Resources.Load.
	/// </summary>
	private bool WeaponImage__loaded;
	public string WeaponImage__path;
	private Texture WeaponImage__resource;

	private bool WeaponImageLarge__loaded;
	public string WeaponImageLarge__path;
	private Texture WeaponImageLarge__resource;

	private bool MuzzleFlashImage__loaded;
	public string MuzzleFlashImage__path;
	private Texture MuzzleFlashImage__resource;

	private bool ReloadFinishSound__loaded;
	public string ReloadFinishSound__path;
	private AudioClip ReloadFinishSound__resource;

	private bool ReloadStartSound__loaded;
	public string ReloadStartSound__path;
	private AudioClip ReloadStartSound__resource;

	private bool ShotSound__loaded;
	public string ShotSound__path;
	private AudioClip ShotSound__resource;
	#endregion
	#endregion

	#region Properties
	#region IWeapon Implementation
	public int Cost { get; set; }
	public float Damage { get; set; }
	public string Description { get; set; }
	public Vector3 GraphicOffset { get; set; }
	public float GraphicRotation { get; set; }
	public float GraphicSize { get; set; }
	public float Knockback { get; set; }

	public Texture WeaponImage {
		get {
			if ( !WeaponImage__loaded ) {
				// The explicit cast throws InvalidCastException if the path names an asset that is
				// not a Texture.
				WeaponImage__resource = (Texture)Resources.Load(WeaponImage__path);
				WeaponImage__loaded = true;
			}
			return WeaponImage__resource;
		}
	}

	public Texture WeaponImageLarge {
		get {
			if ( !WeaponImageLarge__loaded ) {
				WeaponImageLarge__resource = (Texture)Resources.Load(WeaponImageLarge__path);
				WeaponImageLarge__loaded = true;
			}
			return WeaponImageLarge__resource;
		}
	}

	public int MagazineCapacity { get; set; }

	public Texture MuzzleFlashImage {
		get {
			if ( !MuzzleFlashImage__loaded ) {
				MuzzleFlashImage__resource = (Texture)Resources.Load(MuzzleFlashImage__path);
				MuzzleFlashImage__loaded = true;
			}
			return MuzzleFlashImage__resource;
		}
	}

	public string Name { get; set; }
	public int RegenAmount { get; set; }
	public float RegenTime { get; set; }

	public AudioClip ReloadFinishSound {
		get {
			if ( !ReloadFinishSound__loaded ) {
				// Same lazy load as the textures; the cast throws InvalidCastException if the
				// asset is not an AudioClip.
				ReloadFinishSound__resource = (AudioClip)Resources.Load(ReloadFinishSound__path);
				ReloadFinishSound__loaded = true;
			}
			return ReloadFinishSound__resource;
		}
	}

	public AudioClip ReloadStartSound {
		get {
			if ( !ReloadStartSound__loaded ) {
				ReloadStartSound__resource = (AudioClip)Resources.Load(ReloadStartSound__path);
				ReloadStartSound__loaded = true;
			}
			return ReloadStartSound__resource;
		}
	}

	public AudioClip ShotSound {
		get {
			if ( !ShotSound__loaded ) {
				ShotSound__resource = (AudioClip)Resources.Load(ShotSound__path);
				ShotSound__loaded = true;
			}
			return ShotSound__resource;
		}
	}
	public float ReloadSpeed { get; set; }
	public float ShotWidth { get; set; }
	public int UnlockLevel { get; set; }
	public int ID { get; set; }
	#endregion
	
	#endregion
}
