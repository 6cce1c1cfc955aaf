/*
 * Builds three static lookup tables of weapon definitions (handguns, melee weapons and special
 * weapons), keyed by integer ID, and fills them lazily on first read. Each public property checks
 * the shared m_loaded flag. While the flag is false, the property calls LoadData, which adds every
 * entry to all three dictionaries in one pass and then sets the flag, so reading any one property
 * loads all three tables. Entries are built with object initializers on HandgunEntity,
 * MeleeWeaponEntity and SpecialWeaponEntity. Their Vector3 offsets come from UnityEngine, and the
 * Dictionary type comes from System.Collections.Generic. Callers need no set-up call, because the
 * first property read does the loading.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Every member is static, so there is a single copy of the flag and the three tables for the whole
/// program. Creating an instance of GameData gives access to nothing beyond what the static
/// properties already return.
/// </summary>
public class GameData
{
    /// <summary>
    /// Guards the lazy load. It stays false until LoadData reaches its final statement, and nothing
    /// in this class sets it back. If any Add threw partway through, the flag would stay false, and
    /// the next property read would run LoadData again over partly filled dictionaries, where
    /// adding key 1 again throws ArgumentException.
    /// </summary>
    private static bool m_loaded = false;

    /// <summary>
    /// Handgun table with keys 1 to 10, and each key equals the ID field of its entry. The static
    /// initializer creates it empty before any property runs, and nothing in the class reassigns
    /// it, so the properties never hand out null.
    /// </summary>
    private static Dictionary<int, HandgunEntity> m_handguns = new Dictionary<int, HandgunEntity>();
    /// <summary>
    /// Special weapon table with keys 2001 to 2015, made of three families told apart by WeaponType
    /// 0, 1 and 2, each with five tiers. Every one of the fifteen entries has Automatic true and
    /// InfiniteAmmo false.
    /// </summary>
    private static Dictionary<int, SpecialWeaponEntity> m_specialWeapons = new Dictionary<int, SpecialWeaponEntity>();
    /// <summary>
    /// Melee table with keys 1001 to 1010. The three key ranges (1–10, 1001–1010, 2001–2015) do not
    /// overlap, so a given ID is present in at most one of the tables.
    /// </summary>
    private static Dictionary<int, MeleeWeaponEntity> m_meleeWeapons = new Dictionary<int, MeleeWeaponEntity>();

    #region Properties

    /// <summary>
    /// Returns the live handgun dictionary, not a copy. Any Add, Remove or change made through it
    /// is seen by every later caller, because LoadData never runs again once the flag is true.
    /// </summary>
    public static Dictionary<int, HandgunEntity> Handguns
    {
        get
        {
            // Reading only Handguns still fills the melee and special tables, because LoadData has
            // no per-table switch.
            if (!m_loaded) LoadData();
            return m_handguns;
        }
    }

    /// <summary>
    /// Same lazy check as Handguns. The dictionary indexer throws KeyNotFoundException for a
    /// missing key, so SpecialWeapons[2016] fails because 2015 is the highest key added;
    /// TryGetValue avoids the exception.
    /// </summary>
    public static Dictionary<int, SpecialWeaponEntity> SpecialWeapons
    {
        get
        {
            // Whichever of the three properties is read first triggers the single load; the other
            // two then skip straight to their return.
            if (!m_loaded) LoadData();
            return m_specialWeapons;
        }
    }

    /// <summary>
    /// Melee keys start at 1001, so MeleeWeapons[1] throws KeyNotFoundException even though
    /// Handguns[1] exists. IDs are not shared across the tables.
    /// </summary>
    public static Dictionary<int, MeleeWeaponEntity> MeleeWeapons
    {
        get
        {
            if (!m_loaded) LoadData();
            // Hands back the same dictionary instance on every call, so references taken before
            // and after other reads stay in step.
            return m_meleeWeapons;
        }
    }

    #endregion


    /// <summary>
    /// Adds entries in a fixed order: the ten handguns, then the ten melee weapons, then the
    /// fifteen special weapons, each through Dictionary.Add, which throws on a repeated key. Within
    /// handguns and melee weapons, entries come in pairs: a base weapon followed by an "X2" variant
    /// with the same placement values, a higher cost and 1.25 times the damage. Special weapons
    /// cycle through three families across five tiers. The flag is set only after the last Add.
    /// </summary>
    private static void LoadData()
    {
        // ----- handguns -----
		m_handguns.Add(1, new HandgunEntity
		{
			Cost = 400,
			Damage = 0.6f,
			Description = @"Get those zombies off of your lawn with this gun! Don't let them stomp down your sunflowers!",
			GraphicOffset = new Vector3(-2.796561f, 9.644472f, -0.9228979f),
			GraphicRotation = 263f,
			GraphicSize = 0.7513465f,
			Knockback = 0.02f,
			WeaponImage__path = @"Textures/weapons/peashooter",
			WeaponImageLarge__path = @"Textures/weapons/peashooter",
			MagazineCapacity = 25,
			MuzzleFlashImage__path = @"Textures/weapons/muzzleFlashes/muzzleFlash1",
			Name = @"Pea Shooter",
			RegenAmount = 5,
			RegenTime = 5f,
			ReloadFinishSound__path = @"audio/weapons/Shotgun_ReloadFinish",
			ReloadStartSound__path = @"audio/weapons/Shotgun_ReloadFinish",
			ShotSound__path = @"audio/weapons/Pistol",
			ReloadSpeed = 2f,
			ShotWidth = 2.5f,
			UnlockLevel = -1,
			ID = 1
		});
		// Differs from ID 1 only in cost (450 vs 400), damage (0.75 = 0.6 × 1.25), shot width (2.7
		// = 2.5 + 0.2), name, description and image paths. GraphicOffset, GraphicRotation and
		// GraphicSize match ID 1 exactly, so both guns share one placement.
		m_handguns.Add(2, new HandgunEntity
		{
			Cost = 450,
			Damage = 0.75f,
			Description = @"Now you don’t need to be the supreme dictator to own a gold-plated gun.",
			GraphicOffset = new Vector3(-2.796561f, 9.644472f, -0.9228979f),
			GraphicRotation = 263f,
			GraphicSize = 0.7513465f,
			Knockback = 0.02f,
			WeaponImage__path = @"Textures/weapons/peashooter_gold",
			WeaponImageLarge__path = @"Textures/weapons/peashooter_gold",
			MagazineCapacity = 25,
			MuzzleFlashImage__path = @"Textures/weapons/muzzleFlashes/muzzleFlash1",
			Name = @"Pea Shooter X 2",
			RegenAmount = 5,
			RegenTime = 5f,
			ReloadFinishSound__path = @"audio/weapons/Shotgun_ReloadFinish",
			ReloadStartSound__path = @"audio/weapons/Shotgun_ReloadFinish",
			ShotSound__path = @"audio/weapons/Pistol",
			ReloadSpeed = 2f,
			ShotWidth = 2.7f,
			UnlockLevel = -1,
			ID = 2
		});
		// Starts the second tier. Damage 1.2 is double ID 1's 0.6, and UnlockLevel 10 replaces the
		// -1 carried by IDs 1 and 2. Each later base handgun doubles again: 2.4 at ID 5, 4.8 at ID
		// 7 and 9.6 at ID 9.
		m_handguns.Add(3, new HandgunEntity
		{
			Cost = 1000,
			Damage = 1.2f,
			Description = @"Don't be turned off by the size of this gun. It’s not the length of the barrel, but how you use it.",
			GraphicOffset = new Vector3(-2.742319f, 9.670716f, -0.8974909f),
			GraphicRotation = 265f,
			GraphicSize = 0.8321007f,
			Knockback = 0.02f,
			WeaponImage__path = @"Textures/weapons/snubby",
			WeaponImageLarge__path = @"Textures/weapons/snubby",
			MagazineCapacity = 25,
			MuzzleFlashImage__path = @"Textures/weapons/muzzleFlashes/muzzleFlash1",
			Name = @"Snubby",
			RegenAmount = 5,
			RegenTime = 5f,
			ReloadFinishSound__path = @"audio/weapons/Shotgun_ReloadFinish",
			ReloadStartSound__path = @"audio/weapons/Shotgun_ReloadFinish",
			ShotSound__path = @"audio/weapons/Pistol",
			ReloadSpeed = 2f,
			ShotWidth = 2.9f,
			UnlockLevel = 10,
			ID = 3
		});
		// Damage 1.5 = 1.2 × 1.25, the same step every even-ID handgun takes from the entry before
		// it. Shot width 3.1 continues the +0.2-per-ID run that goes from 2.5 at ID 1 to 4.3 at ID
		// 10.
		m_handguns.Add(4, new HandgunEntity
		{
			Cost = 1300,
			Damage = 1.5f,
			Description = @"Haters are gonna hate, but zombie killin’ ballers can’t resist the gold plate.",
			GraphicOffset = new Vector3(-2.742319f, 9.670716f, -0.8974909f),
			GraphicRotation = 265f,
			GraphicSize = 0.8321007f,
			Knockback = 0.02f,
			WeaponImage__path = @"Textures/weapons/snubby_gold",
			WeaponImageLarge__path = @"Textures/weapons/snubby_gold",
			MagazineCapacity = 25,
			MuzzleFlashImage__path = @"Textures/weapons/muzzleFlashes/muzzleFlash1",
			Name = @"Snubby X2",
			RegenAmount = 5,
			RegenTime = 5f,
			ReloadFinishSound__path = @"audio/weapons/Shotgun_ReloadFinish",
			ReloadStartSound__path = @"audio/weapons/Shotgun_ReloadFinish",
			ShotSound__path = @"audio/weapons/Pistol",
			ReloadSpeed = 2f,
			ShotWidth = 3.1f,
			UnlockLevel = 10,
			ID = 4
		});
		// Third tier, UnlockLevel 20, with damage 2.4 and cost 2000. Its placement values differ
		// from the Snubby pair, and its GraphicSize of 1.012 is the first handgun size above 1.
		m_handguns.Add(5, new HandgunEntity
		{
			Cost = 2000,
			Damage = 2.4f,
			Description = @"For the discerning zombie slayer, the Hand Cannon is the one for you.",
			GraphicOffset = new Vector3(-2.736859f, 9.700819f, -1.087678f),
			GraphicRotation = 263f,
			GraphicSize = 1.012f,
			Knockback = 0.02f,
			WeaponImage__path = @"Textures/weapons/deagle",
			WeaponImageLarge__path = @"Textures/weapons/deagle",
			MagazineCapacity = 25,
			MuzzleFlashImage__path = @"Textures/weapons/muzzleFlashes/muzzleFlash1",
			Name = @"Hand Cannon",
			RegenAmount = 5,
			RegenTime = 5f,
			ReloadFinishSound__path = @"audio/weapons/Shotgun_ReloadFinish",
			ReloadStartSound__path = @"audio/weapons/Shotgun_ReloadFinish",
			ShotSound__path = @"audio/weapons/Pistol",
			ReloadSpeed = 2f,
			ShotWidth = 3.3f,
			UnlockLevel = 20,
			ID = 5
		});
		// Damage 3 = 2.4 × 1.25. It copies the Hand Cannon's offset, rotation and size unchanged,
		// so editing one without the other would make the pair render differently.
		m_handguns.Add(6, new HandgunEntity
		{
			Cost = 2500,
			Damage = 3f,
			Description = @"You don’t need a “golden eye” to hit targets down range with this golden gun.",
			GraphicOffset = new Vector3(-2.736859f, 9.700819f, -1.087678f),
			GraphicRotation = 263f,
			GraphicSize = 1.012f,
			Knockback = 0.02f,
			WeaponImage__path = @"Textures/weapons/deagle_gold",
			WeaponImageLarge__path = @"Textures/weapons/deagle_gold",
			MagazineCapacity = 25,
			MuzzleFlashImage__path = @"Textures/weapons/muzzleFlashes/muzzleFlash1",
			Name = @"Hand Cannon X2",
			RegenAmount = 5,
			RegenTime = 5f,
			ReloadFinishSound__path = @"audio/weapons/Shotgun_ReloadFinish",
			ReloadStartSound__path = @"audio/weapons/Shotgun_ReloadFinish",
			ShotSound__path = @"audio/weapons/Pistol",
			ReloadSpeed = 2f,
			ShotWidth = 3.5f,
			UnlockLevel = 20,
			ID = 6
		});
		// Fourth tier, UnlockLevel 30. All ten handguns keep MagazineCapacity 25, RegenAmount 5,
		// RegenTime 5, ReloadSpeed 2 and Knockback 0.02. Only cost, damage, shot width, unlock
		// level and visual fields set them apart.
		m_handguns.Add(7, new HandgunEntity
		{
			Cost = 4400,
			Damage = 4.8f,
			Description = @"Wanna see a magic trick? Watch me make that zombie’s torso disappear! POOF!",
			GraphicOffset = new Vector3(-2.673939f, 9.690052f, -1.167434f),
			GraphicRotation = 263f,
			GraphicSize = 0.9680001f,
			Knockback = 0.02f,
			WeaponImage__path = @"Textures/weapons/naucerous",
			WeaponImageLarge__path = @"Textures/weapons/naucerous",
			MagazineCapacity = 25,
			MuzzleFlashImage__path = @"Textures/weapons/muzzleFlashes/muzzleFlash1",
			Name = @"Naucerous",
			RegenAmount = 5,
			RegenTime = 5f,
			ReloadFinishSound__path = @"audio/weapons/Shotgun_ReloadFinish",
			ReloadStartSound__path = @"audio/weapons/Shotgun_ReloadFinish",
			ShotSound__path = @"audio/weapons/Pistol",
			ReloadSpeed = 2f,
			ShotWidth = 3.7f,
			UnlockLevel = 30,
			ID = 7
		});
		// Damage 6 = 4.8 × 1.25 and cost 5370, up from 4400. In every handgun, WeaponImage and
		// WeaponImageLarge hold the same path.
		m_handguns.Add(8, new HandgunEntity
		{
			Cost = 5370,
			Damage = 6f,
			Description = @"Wanna see another magic trick? Buy this gun and see your money disappear! POOF!",
			GraphicOffset = new Vector3(-2.673939f, 9.690052f, -1.167434f),
			GraphicRotation = 263f,
			GraphicSize = 0.9680001f,
			Knockback = 0.02f,
			WeaponImage__path = @"Textures/weapons/naucerous_gold",
			WeaponImageLarge__path = @"Textures/weapons/naucerous_gold",
			MagazineCapacity = 25,
			MuzzleFlashImage__path = @"Textures/weapons/muzzleFlashes/muzzleFlash1",
			Name = @"Naucerous X2",
			RegenAmount = 5,
			RegenTime = 5f,
			ReloadFinishSound__path = @"audio/weapons/Shotgun_ReloadFinish",
			ReloadStartSound__path = @"audio/weapons/Shotgun_ReloadFinish",
			ShotSound__path = @"audio/weapons/Pistol",
			ReloadSpeed = 2f,
			ShotWidth = 3.9f,
			UnlockLevel = 30,
			ID = 8
		});
		// Fifth tier, UnlockLevel 40, damage 9.6. In every handgun, ReloadStartSound and
		// ReloadFinishSound both point to Shotgun_ReloadFinish, and the shot sound is Pistol.
		m_handguns.Add(9, new HandgunEntity
		{
			Cost = 5600,
			Damage = 9.6f,
			Description = @"Just like a tank, except for the armor, the treads, the engine … okay, it’s really just a strong gun.",
			GraphicOffset = new Vector3(-2.711135f, 9.878628f, -1.169305f),
			GraphicRotation = 263f,
			GraphicSize = 1.045f,
			Knockback = 0.02f,
			WeaponImage__path = @"Textures/weapons/blammer",
			WeaponImageLarge__path = @"Textures/weapons/blammer",
			MagazineCapacity = 25,
			MuzzleFlashImage__path = @"Textures/weapons/muzzleFlashes/muzzleFlash1",
			Name = @"The Blammer",
			RegenAmount = 5,
			RegenTime = 5f,
			ReloadFinishSound__path = @"audio/weapons/Shotgun_ReloadFinish",
			ReloadStartSound__path = @"audio/weapons/Shotgun_ReloadFinish",
			ShotSound__path = @"audio/weapons/Pistol",
			ReloadSpeed = 2f,
			ShotWidth = 4.1f,
			UnlockLevel = 40,
			ID = 9
		});
		// Last handgun: damage 12 = 9.6 × 1.25, shot width 4.3 and key 10. A new handgun needs a
		// key not already used, since reusing any of 1–10 makes Add throw and stops the rest of
		// the load.
		m_handguns.Add(10, new HandgunEntity
		{
			Cost = 6850,
			Damage = 12f,
			Description = @"A famous gun maker once pondered the question, “What would happen if you divide by zero?” The answer is this gun.",
			GraphicOffset = new Vector3(-2.711135f, 9.878628f, -1.169305f),
			GraphicRotation = 263f,
			GraphicSize = 1.045f,
			Knockback = 0.02f,
			WeaponImage__path = @"Textures/weapons/blammer_gold",
			WeaponImageLarge__path = @"Textures/weapons/blammer_gold",
			MagazineCapacity = 25,
			MuzzleFlashImage__path = @"Textures/weapons/muzzleFlashes/muzzleFlash1",
			Name = @"The Blammer X2",
			RegenAmount = 5,
			RegenTime = 5f,
			ReloadFinishSound__path = @"audio/weapons/Shotgun_ReloadFinish",
			ReloadStartSound__path = @"audio/weapons/Shotgun_ReloadFinish",
			ShotSound__path = @"audio/weapons/Pistol",
			ReloadSpeed = 2f,
			ShotWidth = 4.3f,
			UnlockLevel = 40,
			ID = 10
		});




        // ----- melee weapons -----
        m_meleeWeapons.Add(1001, new MeleeWeaponEntity
        {
			Cost = 360,
            Damage = 0.2f,
			Description = @"Swing for the fences.",
            GraphicOffset = new Vector3(1.771404f, 10.34f, 2.624459f),
            GraphicRotation = 351.4698f,
            GraphicSize = 2.998205f,
            Knockback = 0,
            Name = "Baseball Bat",
            RestAmount = 0.3f,
            StaminaCost = 25,
            StaminaRecoverAmount = 100,
            SwipeHitSound__path = "audio/weapons/melee/meleeHit",
            SwipeImage__path = "Textures/weapons/meleeSwipes/swiper_orange",
            SwipeLifetime = 0.3f,
            SwipeWidth = 3,
            UnlockLevel = -1,
            WeaponImage__path = "Textures/weapons/bat",
            WeaponImageLarge__path = "Textures/weapons/bat",
			ID = 1001
        });
        // Damage 0.25 = 0.2 × 1.25, the same X2 step the handguns use. The weapon image gains a
        // _gold suffix, while the swipe image gains _diamond on the same colour base
        // (swiper_orange becomes swiper_orange_diamond).
        m_meleeWeapons.Add(1002, new MeleeWeaponEntity
        {
			Cost = 400,
            Damage = 0.25f,
			Description = @"More swing, more bling!",
            GraphicOffset = new Vector3(1.771404f, 10.34f, 2.624459f),
            GraphicRotation = 351.4698f,
            GraphicSize = 2.998205f,
            Knockback = 0,
            Name = "Baseball Bat X2",
            RestAmount = 0.3f,
            StaminaCost = 25,
            StaminaRecoverAmount = 100,
            SwipeHitSound__path = "audio/weapons/melee/meleeHit",
            SwipeImage__path = "Textures/weapons/meleeSwipes/swiper_orange_diamond",
            SwipeLifetime = 0.3f,
            SwipeWidth = 3,
            UnlockLevel = -1,
            WeaponImage__path = "Textures/weapons/bat_gold",
            WeaponImageLarge__path = "Textures/weapons/bat_gold",
			ID = 1002
        });
        // Second melee tier: damage 0.4 doubles the bat's 0.2, and UnlockLevel 10 follows the -1
        // of 1001 and 1002. Its rotation of -8.5302 and the bat's 351.4698 differ by exactly 360.
        m_meleeWeapons.Add(1003, new MeleeWeaponEntity
        {
			Cost = 900,
            Damage = 0.4f,
			Description = @"Why crack skulls when you can cut them clean off? Buy your machete today!",
            GraphicOffset = new Vector3(1.614511f, 10.25935f, 2.006294f),
            GraphicRotation = -8.5302f,
            GraphicSize = 2.310377f,
            Knockback = 0,
            Name = "Machete",
            RestAmount = 0.3f,
            StaminaCost = 25,
            StaminaRecoverAmount = 100,
            SwipeHitSound__path = "audio/weapons/melee/meleeHit",
            SwipeImage__path = "Textures/weapons/meleeSwipes/swiper_green",
            SwipeLifetime = 0.3f,
            SwipeWidth = 3,
            UnlockLevel = 10,
            WeaponImage__path = "Textures/weapons/machete",
            WeaponImageLarge__path = "Textures/weapons/machete",
			ID = 1003
        });
        // Damage 0.5 = 0.4 × 1.25 and cost 1150. The green swipe takes the _diamond suffix,
        // matching the pattern of 1002.
        m_meleeWeapons.Add(1004, new MeleeWeaponEntity
        {
			Cost = 1150,
            Damage = 0.5f,
			Description = @"Machete X2 … Give those zombies their severance pay. (Get it? Sever?)",
            GraphicOffset = new Vector3(1.614511f, 10.25935f, 2.006294f),
            GraphicRotation = -8.5302f,
            GraphicSize = 2.310377f,
            Knockback = 0,
            Name = "Machete X2",
            RestAmount = 0.3f,
            StaminaCost = 25,
            StaminaRecoverAmount = 100,
            SwipeHitSound__path = "audio/weapons/melee/meleeHit",
            SwipeImage__path = "Textures/weapons/meleeSwipes/swiper_green_diamond",
            SwipeLifetime = 0.3f,
            SwipeWidth = 3,
            UnlockLevel = 10,
            WeaponImage__path = "Textures/weapons/machete_gold",
            WeaponImageLarge__path = "Textures/weapons/machete_gold",
			ID = 1004
        });
        // Third tier, UnlockLevel 20, damage 0.8. Each base melee weapon has its own swipe colour,
        // in key order: orange, green, blue, red, white.
        m_meleeWeapons.Add(1005, new MeleeWeaponEntity
        {
			Cost = 1800,
            Damage = 0.8f,
			Description = @"If you are not a fan of being eaten alive by zombies, get the best protection available... the hatchet!",
            GraphicOffset = new Vector3(0.9318482f, 10.2506f, 1.427911f),
            GraphicRotation = 331.65f,
            GraphicSize = 2.147757f,
            Knockback = 0,
            Name = "Hatchet",
            RestAmount = 0.3f,
            StaminaCost = 25,
            StaminaRecoverAmount = 100,
            SwipeHitSound__path = "audio/weapons/melee/meleeHit",
            SwipeImage__path = "Textures/weapons/meleeSwipes/swiper_blue",
            SwipeLifetime = 0.3f,
            SwipeWidth = 3,
            UnlockLevel = 20,
            WeaponImage__path = "Textures/weapons/hatchet",
            WeaponImageLarge__path = "Textures/weapons/hatchet",
			ID = 1005
        });
        // Damage 1 = 0.8 × 1.25, written without a decimal point but following the same ratio as
        // the other X2 entries. It shares the Hatchet's offset, rotation 331.65 and size.
        m_meleeWeapons.Add(1006, new MeleeWeaponEntity
        {
			Cost = 2250,
            Damage = 1,
			Description = @"Uh... did we say the hatchet was the best weapon for zombie defense? We meant to say it was the Hatchet X2! Buy it today!",
            GraphicOffset = new Vector3(0.9318482f, 10.2506f, 1.427911f),
            GraphicRotation = 331.65f,
            GraphicSize = 2.147757f,
            Knockback = 0,
            Name = "Hatchet X2",
            RestAmount = 0.3f,
            StaminaCost = 25,
            StaminaRecoverAmount = 100,
            SwipeHitSound__path = "audio/weapons/melee/meleeHit",
            SwipeImage__path = "Textures/weapons/meleeSwipes/swiper_blue_diamond",
            SwipeLifetime = 0.3f,
            SwipeWidth = 3,
            UnlockLevel = 20,
            WeaponImage__path = "Textures/weapons/hatchet_gold",
            WeaponImageLarge__path = "Textures/weapons/hatchet_gold",
			ID = 1006
        });
        // Fourth tier, UnlockLevel 30, damage 1.6. All ten melee entries keep Knockback 0,
        // RestAmount 0.3, StaminaCost 25, StaminaRecoverAmount 100, SwipeLifetime 0.3, SwipeWidth
        // 3 and the meleeHit sound. Only cost, damage, unlock level and visual fields set them
        // apart.
        m_meleeWeapons.Add(1007, new MeleeWeaponEntity
        {
			Cost = 3510,
            Damage = 1.6f,
			Description = @"Unlike the body spray of the same name, this actually makes bodies spray!",
            GraphicOffset = new Vector3(0.930635f, 10.34366f, 2.653863f),
            GraphicRotation = 328.46f,
            GraphicSize = 3.322797f,
            Knockback = 0,
            Name = "Axe",
            RestAmount = 0.3f,
            StaminaCost = 25,
            StaminaRecoverAmount = 100,
            SwipeHitSound__path = "audio/weapons/melee/meleeHit",
            SwipeImage__path = "Textures/weapons/meleeSwipes/swiper_red",
            SwipeLifetime = 0.3f,
            SwipeWidth = 3,
            UnlockLevel = 30,
            WeaponImage__path = "Textures/weapons/axe",
            WeaponImageLarge__path = "Textures/weapons/axe",
			ID = 1007
        });
        // Damage 2 = 1.6 × 1.25 and cost 4380. It reuses the Axe's offset, rotation and size of
        // 3.322797.
        m_meleeWeapons.Add(1008, new MeleeWeaponEntity
        {
			Cost = 4380,
            Damage = 2f,
			Description = @"Now, you too can own the very same axe that is used by the wealthiest 1% of lumberjacks.",
            GraphicOffset = new Vector3(0.930635f, 10.34366f, 2.653863f),
            GraphicRotation = 328.46f,
            GraphicSize = 3.322797f,
            Knockback = 0,
            Name = "Axe X2",
            RestAmount = 0.3f,
            StaminaCost = 25,
            StaminaRecoverAmount = 100,
            SwipeHitSound__path = "audio/weapons/melee/meleeHit",
            SwipeImage__path = "Textures/weapons/meleeSwipes/swiper_red_diamond",
            SwipeLifetime = 0.3f,
            SwipeWidth = 3,
            UnlockLevel = 30,
            WeaponImage__path = "Textures/weapons/axe_gold",
            WeaponImageLarge__path = "Textures/weapons/axe_gold",
			ID = 1008
        });
        // Fifth tier, UnlockLevel 40, damage 3.2 (doubling from 0.2 four times: 0.2, 0.4, 0.8,
        // 1.6, 3.2). Its GraphicSize of 5.527943 is the largest in the melee table. It shares
        // rotation 331.65 with the Hatchet pair.
        m_meleeWeapons.Add(1009, new MeleeWeaponEntity
        {
			Cost = 5000,
            Damage = 3.2f,
			Description = @"Finish the job that the Grim Reaper couldn’t.",
            GraphicOffset = new Vector3(1.797778f, 10.25606f, 3.594322f),
            GraphicRotation = 331.65f,
            GraphicSize = 5.527943f,
            Knockback = 0,
            Name = "Scythe",
            RestAmount = 0.3f,
            StaminaCost = 25,
            StaminaRecoverAmount = 100,
            SwipeHitSound__path = "audio/weapons/melee/meleeHit",
            SwipeImage__path = "Textures/weapons/meleeSwipes/swiper_white",
            SwipeLifetime = 0.3f,
            SwipeWidth = 3,
            UnlockLevel = 40,
            WeaponImage__path = "Textures/weapons/scythe",
            WeaponImageLarge__path = "Textures/weapons/scythe",
			ID = 1009
        });
        // Last melee entry: damage 4 = 3.2 × 1.25 under key 1010, with the white swipe in its
        // _diamond form.
        m_meleeWeapons.Add(1010, new MeleeWeaponEntity
        {
			Cost = 6120,
            Damage = 4,
			Description = @"When you absolutely have to kill every last flippin’ zombie in the room, accept no imitations.",
            GraphicOffset = new Vector3(1.797778f, 10.25606f, 3.594322f),
            GraphicRotation = 331.65f,
            GraphicSize = 5.527943f,
            Knockback = 0,
            Name = "Scythe X2",
            RestAmount = 0.3f,
            StaminaCost = 25,
            StaminaRecoverAmount = 100,
            SwipeHitSound__path = "audio/weapons/melee/meleeHit",
            SwipeImage__path = "Textures/weapons/meleeSwipes/swiper_white_diamond",
            SwipeLifetime = 0.3f,
            SwipeWidth = 3,
            UnlockLevel = 40,
            WeaponImage__path = "Textures/weapons/scythe_gold",
            WeaponImageLarge__path = "Textures/weapons/scythe_gold",
			ID = 1010
        });

        // ----- special weapons -----
        m_specialWeapons.Add(2001, new SpecialWeaponEntity
        {
			Cost = 220,
            Damage = 2.5f,
			Description = @"Slow shooting but deals a decent amount of hurt.",
            GraphicOffset = new Vector3(-2.695831f, 9.592584f, -1.844064f),
            GraphicRotation = 134.5f,
            GraphicSize = 1.693618f,
            MuzzleFlashImage__path = @"Textures/weapons/muzzleFlashes/muzzleFlash1",
            Name = "Chunker",
            ReloadFinishSound__path = "audio/weapons/Shotgun_ReloadFinish",
            ReloadStartSound__path = "audio/weapons/Shotgun_ReloadFinish",
            ReloadSpeed = 2,
            ShotSound__path = "audio/weapons/Chunker",
            ShotWidth = 2.5f,
            UnlockLevel = -1,
            WeaponImage__path = "Textures/weapons/chunker_1",
            WeaponImageLarge__path = "Textures/weapons/chunker_1",
            WeaponType = 0,
			Accuracy = 0.025f,
			AmmoCost = 80,
			Automatic = true,
			FireRate = 0.25f,
			InfiniteAmmo = false,
			Knockback = 0.15f,
			MagazineCapacity = 15,
			MaxAmmo = 45,
			ProjectilesPerBullet = 1,
			ID = 2001
        });
        // Shotgun family, WeaponType 1. ProjectilesPerBullet is 8, where the Chunker and Sprayer
        // entries have 1. It also has Accuracy 0.3, FireRate 0.8, ReloadSpeed 3 and MaxAmmo 300,
        // and these stay unchanged through the family's five tiers (2002, 2005, 2008, 2011, 2014).
        m_specialWeapons.Add(2002, new SpecialWeaponEntity
        {
			Cost = 250,
            Damage = 0.65f,
			Description = @"Spread shot. Great for dealing a little damage to a lot of zombies or a lot to one that gets too close.",
            GraphicOffset = new Vector3(-2.832048f, 9.86f, -1.279319f),
            GraphicRotation = 140.03f,
            GraphicSize = 2.271181f,
            MuzzleFlashImage__path = @"Textures/weapons/muzzleFlashes/muzzleFlash1",
            Name = "Shotgun",
            ReloadFinishSound__path = "audio/weapons/Shotgun_ReloadFinish",
            ReloadStartSound__path = "audio/weapons/Shotgun_ReloadFinish",
            ReloadSpeed = 3,
            ShotSound__path = "audio/weapons/Shotgun",
            ShotWidth = 2,
            UnlockLevel = -1,
            WeaponImage__path = "Textures/weapons/shotgun_1",
            WeaponImageLarge__path = "Textures/weapons/shotgun_1",
            WeaponType = 1,
			Accuracy = 0.3f,
			AmmoCost = 85,
			Automatic = true,
			FireRate = 0.8f,
			InfiniteAmmo = false,
			Knockback = 0.03f,
			MagazineCapacity = 10,
			MaxAmmo = 300,
			ProjectilesPerBullet = 8,
			ID = 2002
        });
        // Sprayer family, WeaponType 2: FireRate 0.09, Accuracy 0.1, Knockback 0.02, MaxAmmo 120,
        // with a 70-round magazine at tier 1. Its ShotSound path is audio/weapons/Chunker, the
        // same path the Chunker entries use.
        m_specialWeapons.Add(2003, new SpecialWeaponEntity
        {
			Cost = 280,
            Damage = 0.65f,
			Description = @"Rapid shot. Spray and pray then spray some more. This gun has been outlawed in every state where awesome people don’t live.",
            GraphicOffset = new Vector3(-2.542241f, 9.53f, -1.600832f),
            GraphicRotation = 136.09f,
            GraphicSize = 1.412398f,
            MuzzleFlashImage__path = @"Textures/weapons/muzzleFlashes/muzzleFlash1",
            Name = "Sprayer",
            ReloadFinishSound__path = "audio/weapons/Shotgun_ReloadFinish",
            ReloadStartSound__path = "audio/weapons/Shotgun_ReloadFinish",
            ReloadSpeed = 3,
            ShotSound__path = "audio/weapons/Chunker",
            ShotWidth = 2,
            UnlockLevel = -1,
            WeaponImage__path = "Textures/weapons/sprayer_1",
            WeaponImageLarge__path = "Textures/weapons/sprayer_1",
            WeaponType = 2,
			Accuracy = 0.1f,
			AmmoCost = 95,
			Automatic = true,
			FireRate = 0.09f,
			InfiniteAmmo = false,
			Knockback = 0.02f,
			MagazineCapacity = 70,
			MaxAmmo = 120,
			ProjectilesPerBullet = 1,
			ID = 2003
        });
        // Chunker tier 2. Damage doubles from 2.5 to 5, the magazine grows by 2 (15 to 17) and
        // shot width by 0.5 (2.5 to 3). The same steps continue to 2013: damage 10, 20, 40 and
        // magazines 19, 21, 23. The description text repeats 2001's word for word.
        m_specialWeapons.Add(2004, new SpecialWeaponEntity
        {
			Cost = 645,
            Damage = 5f,
			Description = @"Slow shooting but deals a decent amount of hurt.",
            GraphicOffset = new Vector3(-2.655221f, 9.53f, -1.141047f),
            GraphicRotation = 136.1f,
            GraphicSize = 1.874835f,
            MuzzleFlashImage__path = @"Textures/weapons/muzzleFlashes/muzzleFlash1",
            Name = "Chunker X 2",
            ReloadFinishSound__path = "audio/weapons/Shotgun_ReloadFinish",
            ReloadStartSound__path = "audio/weapons/Shotgun_ReloadFinish",
            ReloadSpeed = 2,
            ShotSound__path = "audio/weapons/Chunker",
            ShotWidth = 3f,
            UnlockLevel = 10,
            WeaponImage__path = "Textures/weapons/chunker_2",
            WeaponImageLarge__path = "Textures/weapons/chunker_2",
            WeaponType = 0,
			Accuracy = 0.025f,
			AmmoCost = 220,
			Automatic = true,
			FireRate = 0.25f,
			InfiniteAmmo = false,
			Knockback = 0.15f,
			MagazineCapacity = 17,
			MaxAmmo = 45,
			ProjectilesPerBullet = 1,
			ID = 2004
        });
        // Shotgun tier 2. Damage 1.3 = 0.65 × 2, and the magazine grows by 1 per tier, from 10
        // here down the line to 14 at 2014. Shot width climbs by 0.5 per tier from 2 to 4.
        m_specialWeapons.Add(2005, new SpecialWeaponEntity
        {
			Cost = 690,
            Damage = 1.3f,
			Description = @"Close range, spread shot. Tell the undead horde that you don’t give a “buck!”",
            GraphicOffset = new Vector3(-2.741126f, 9.86052f, -1.890358f),
            GraphicRotation = 140.03f,
            GraphicSize = 1.603131f,
            MuzzleFlashImage__path = @"Textures/weapons/muzzleFlashes/muzzleFlash1",
            Name = "Shotgun X 2",
            ReloadFinishSound__path = "audio/weapons/Shotgun_ReloadFinish",
            ReloadStartSound__path = "audio/weapons/Shotgun_ReloadFinish",
            ReloadSpeed = 3,
            ShotSound__path = "audio/weapons/Shotgun",
            ShotWidth = 2.5f,
            UnlockLevel = 10,
            WeaponImage__path = "Textures/weapons/shotgun_2",
            WeaponImageLarge__path = "Textures/weapons/shotgun_2",
            WeaponType = 1,
			Accuracy = 0.3f,
			AmmoCost = 235,
			Automatic = true,
			FireRate = 0.8f,
			InfiniteAmmo = false,
			Knockback = 0.03f,
			MagazineCapacity = 11,
			MaxAmmo = 300,
			ProjectilesPerBullet = 8,
			ID = 2005
        });
        // Sprayer tier 2. The magazine grows by 5 per tier, from 70 to 90. The GraphicOffset,
        // GraphicRotation 136.09 and GraphicSize 1.53314 set here are reused unchanged by 2009,
        // 2012 and 2015, while 2003 has its own values.
        m_specialWeapons.Add(2006, new SpecialWeaponEntity
        {
			Cost = 735,
            Damage = 1.3f,
			Description = @"Rapid shot. Spray and pray. Now with 20% less praying.",
            GraphicOffset = new Vector3(-2.603984f, 9.530679f, -1.131959f),
            GraphicRotation = 136.09f,
            GraphicSize = 1.53314f,
            MuzzleFlashImage__path = @"Textures/weapons/muzzleFlashes/muzzleFlash1",
            Name = "Sprayer X 2",
            ReloadFinishSound__path = "audio/weapons/Shotgun_ReloadFinish",
            ReloadStartSound__path = "audio/weapons/Shotgun_ReloadFinish",
            ReloadSpeed = 3,
            ShotSound__path = "audio/weapons/Chunker",
            ShotWidth = 2.5f,
            UnlockLevel = 10,
            WeaponImage__path = "Textures/weapons/sprayer_2",
            WeaponImageLarge__path = "Textures/weapons/sprayer_2",
            WeaponType = 2,
			Accuracy = 0.1f,
			AmmoCost = 250,
			Automatic = true,
			FireRate = 0.09f,
			InfiniteAmmo = false,
			Knockback = 0.02f,
			MagazineCapacity = 75,
			MaxAmmo = 120,
			ProjectilesPerBullet = 1,
			ID = 2006
        });
        // Chunker tier 3, UnlockLevel 20. AmmoCost rises each tier within the family, running 80,
        // 220, 645, 970, 1380 for the Chunker line. Accuracy 0.025, FireRate 0.25, Knockback 0.15
        // and MaxAmmo 45 stay fixed throughout.
        m_specialWeapons.Add(2007, new SpecialWeaponEntity
        {
			Cost = 1890,
            Damage = 10f,
			Description = @"Slow shooting but deals a decent amount of hurt. Say hello to my little friend.",
            GraphicOffset = new Vector3(-2.635658f, 9.65f, -1.089169f),
            GraphicRotation = 136.1f,
            GraphicSize = 1.903656f,
            MuzzleFlashImage__path = @"Textures/weapons/muzzleFlashes/muzzleFlash1",
            Name = "Chunker X 3",
            ReloadFinishSound__path = "audio/weapons/Shotgun_ReloadFinish",
            ReloadStartSound__path = "audio/weapons/Shotgun_ReloadFinish",
            ReloadSpeed = 2,
            ShotSound__path = "audio/weapons/Chunker",
            ShotWidth = 3.5f,
            UnlockLevel = 20,
            WeaponImage__path = "Textures/weapons/chunker_3",
            WeaponImageLarge__path = "Textures/weapons/chunker_3",
            WeaponType = 0,
			Accuracy = 0.025f,
			AmmoCost = 645,
			Automatic = true,
			FireRate = 0.25f,
			InfiniteAmmo = false,
			Knockback = 0.15f,
			MagazineCapacity = 19,
			MaxAmmo = 45,
			ProjectilesPerBullet = 1,
			ID = 2007
        });
        // Shotgun tier 3. Its offset, rotation and size are reused by 2011 and 2014. In every
        // tier, both Cost and AmmoCost rank Chunker below Shotgun below Sprayer; here Cost runs
        // 1890 < 1980 < 2095 and AmmoCost runs 645 < 675 < 715.
        m_specialWeapons.Add(2008, new SpecialWeaponEntity
        {
			Cost = 1980,
            Damage = 2.6f,
			Description = @"Spread shot. Make a lot of boom with this stick.",
            GraphicOffset = new Vector3(-2.7686f, 9.64f, -2.07987f),
            GraphicRotation = 140.03f,
            GraphicSize = 1.915735f,
            MuzzleFlashImage__path = @"Textures/weapons/muzzleFlashes/muzzleFlash1",
            Name = "Shotgun X 3",
            ReloadFinishSound__path = "audio/weapons/Shotgun_ReloadFinish",
            ReloadStartSound__path = "audio/weapons/Shotgun_ReloadFinish",
            ReloadSpeed = 3,
            ShotSound__path = "audio/weapons/Shotgun",
            ShotWidth = 3,
            UnlockLevel = 20,
            WeaponImage__path = "Textures/weapons/shotgun_3",
            WeaponImageLarge__path = "Textures/weapons/shotgun_3",
            WeaponType = 1,
			Accuracy = 0.3f,
			AmmoCost = 675,
			Automatic = true,
			FireRate = 0.8f,
			InfiniteAmmo = false,
			Knockback = 0.03f,
			MagazineCapacity = 12,
			MaxAmmo = 300,
			ProjectilesPerBullet = 8,
			ID = 2008
        });
        // Sprayer tier 3. Keys follow the order Chunker, Shotgun, Sprayer repeated five times, so
        // (key − 2001) mod 3 equals WeaponType. For this entry, 2009 − 2001 = 8 and 8 mod 3 = 2,
        // which matches WeaponType 2.
        m_specialWeapons.Add(2009, new SpecialWeaponEntity
        {
			Cost = 2095,
            Damage = 2.6f,
			Description = @"Rapid shot. The zombies may confuse this for a round of applause before you mow them down.",
            GraphicOffset = new Vector3(-2.603984f, 9.530679f, -1.131959f),
            GraphicRotation = 136.09f,
            GraphicSize = 1.53314f,
            MuzzleFlashImage__path = @"Textures/weapons/muzzleFlashes/muzzleFlash1",
            Name = "Sprayer X 3",
            ReloadFinishSound__path = "audio/weapons/Shotgun_ReloadFinish",
            ReloadStartSound__path = "audio/weapons/Shotgun_ReloadFinish",
            ReloadSpeed = 3,
            ShotSound__path = "audio/weapons/Chunker",
            ShotWidth = 3,
            UnlockLevel = 20,
            WeaponImage__path = "Textures/weapons/sprayer_3",
            WeaponImageLarge__path = "Textures/weapons/sprayer_3",
            WeaponType = 2,
			Accuracy = 0.1f,
			AmmoCost = 715,
			Automatic = true,
			FireRate = 0.09f,
			InfiniteAmmo = false,
			Knockback = 0.02f,
			MagazineCapacity = 80,
			MaxAmmo = 120,
			ProjectilesPerBullet = 1,
			ID = 2009
        });
        // Chunker tier 4, UnlockLevel 30, damage 20. Its offset, rotation 132.77 and size 1.973173
        // are reused by 2013, while tiers 1 to 3 each have their own placement values.
        m_specialWeapons.Add(2010, new SpecialWeaponEntity
        {
			Cost = 3345,
            Damage = 20f,
			Description = @"Slow shooting but deals a decent amount of hurt. This gun has more kick than Bruce Lee.",
            GraphicOffset = new Vector3(-2.488802f, 9.536993f, -1.472955f),
            GraphicRotation = 132.77f,
            GraphicSize = 1.973173f,
            MuzzleFlashImage__path = @"Textures/weapons/muzzleFlashes/muzzleFlash1",
            Name = "Chunker X 4",
            ReloadFinishSound__path = "audio/weapons/Shotgun_ReloadFinish",
            ReloadStartSound__path = "audio/weapons/Shotgun_ReloadFinish",
            ReloadSpeed = 2,
            ShotSound__path = "audio/weapons/Chunker",
            ShotWidth = 4,
            UnlockLevel = 30,
            WeaponImage__path = "Textures/weapons/chunker_4",
            WeaponImageLarge__path = "Textures/weapons/chunker_4",
            WeaponType = 0,
			Accuracy = 0.025f,
			AmmoCost = 970,
			Automatic = true,
			FireRate = 0.25f,
			InfiniteAmmo = false,
			Knockback = 0.15f,
			MagazineCapacity = 21,
			MaxAmmo = 45,
			ProjectilesPerBullet = 1,
			ID = 2010
        });
        // Shotgun tier 4: damage 5.2, magazine 13, shot width 3.5, with MaxAmmo still 300 like
        // every Shotgun tier.
        m_specialWeapons.Add(2011, new SpecialWeaponEntity
        {
			Cost = 3430,
            Damage = 5.2f,
			Description = @"Spread shot, with a bandolier for added ammo. The party won’t stop ‘till the last zombie drops.",
            GraphicOffset = new Vector3(-2.7686f, 9.64f, -2.07987f),
            GraphicRotation = 140.03f,
            GraphicSize = 1.915735f,
            MuzzleFlashImage__path = @"Textures/weapons/muzzleFlashes/muzzleFlash1",
            Name = "Shotgun X 4",
            ReloadFinishSound__path = "audio/weapons/Shotgun_ReloadFinish",
            ReloadStartSound__path = "audio/weapons/Shotgun_ReloadFinish",
            ReloadSpeed = 3,
            ShotSound__path = "audio/weapons/Shotgun",
            ShotWidth = 3.5f,
            UnlockLevel = 30,
            WeaponImage__path = "Textures/weapons/shotgun_4",
            WeaponImageLarge__path = "Textures/weapons/shotgun_4",
            WeaponType = 1,
			Accuracy = 0.3f,
			AmmoCost = 1000,
			Automatic = true,
			FireRate = 0.8f,
			InfiniteAmmo = false,
			Knockback = 0.03f,
			MagazineCapacity = 13,
			MaxAmmo = 300,
			ProjectilesPerBullet = 8,
			ID = 2011
        });
        // Sprayer tier 4: damage 5.2, magazine 85 and AmmoCost 1020, just above the Shotgun's 1000
        // for the same tier.
        m_specialWeapons.Add(2012, new SpecialWeaponEntity
        {
			Cost = 3490,
            Damage = 5.2f,
			Description = @"Rapid shot. Looks like today’s forecast calls for a hail of bullets followed by a shower of zombie guts.",
            GraphicOffset = new Vector3(-2.603984f, 9.530679f, -1.131959f),
            GraphicRotation = 136.09f,
            GraphicSize = 1.53314f,
            MuzzleFlashImage__path = @"Textures/weapons/muzzleFlashes/muzzleFlash1",
            Name = "Sprayer X 4",
            ReloadFinishSound__path = "audio/weapons/Shotgun_ReloadFinish",
            ReloadStartSound__path = "audio/weapons/Shotgun_ReloadFinish",
            ReloadSpeed = 3,
            ShotSound__path = "audio/weapons/Chunker",
            ShotWidth = 3.5f,
            UnlockLevel = 30,
            WeaponImage__path = "Textures/weapons/sprayer_4",
            WeaponImageLarge__path = "Textures/weapons/sprayer_4",
            WeaponType = 2,
			Accuracy = 0.1f,
			AmmoCost = 1020,
			Automatic = true,
			FireRate = 0.09f,
			InfiniteAmmo = false,
			Knockback = 0.02f,
			MagazineCapacity = 85,
			MaxAmmo = 120,
			ProjectilesPerBullet = 1,
			ID = 2012
        });
        // Chunker tier 5, UnlockLevel 40. Damage 40 = 2.5 × 2⁴. For all three families, the images
        // switch at tier 5 from numbered suffixes (_1 to _4) to _gold.
        m_specialWeapons.Add(2013, new SpecialWeaponEntity
        {
			Cost = 5290,
            Damage = 40f,
			Description = @"Slow shooting but deals a decent amount of hurt. It’s the gold standard in weaponized carnage.",
            GraphicOffset = new Vector3(-2.488802f, 9.536993f, -1.472955f),
            GraphicRotation = 132.77f,
            GraphicSize = 1.973173f,
            MuzzleFlashImage__path = @"Textures/weapons/muzzleFlashes/muzzleFlash1",
            Name = "Chunker X 5",
            ReloadFinishSound__path = "audio/weapons/Shotgun_ReloadFinish",
            ReloadStartSound__path = "audio/weapons/Shotgun_ReloadFinish",
            ReloadSpeed = 2,
            ShotSound__path = "audio/weapons/Chunker",
            ShotWidth = 4.5f,
            UnlockLevel = 40,
            WeaponImage__path = "Textures/weapons/chunker_gold",
            WeaponImageLarge__path = "Textures/weapons/chunker_gold",
            WeaponType = 0,
			Accuracy = 0.025f,
			AmmoCost = 1380,
			Automatic = true,
			FireRate = 0.25f,
			InfiniteAmmo = false,
			Knockback = 0.15f,
			MagazineCapacity = 23,
			MaxAmmo = 45,
			ProjectilesPerBullet = 1,
			ID = 2013
        });
        // Shotgun tier 5: damage 10.4 = 0.65 × 2⁴, magazine 14 and AmmoCost 1390.
        m_specialWeapons.Add(2014, new SpecialWeaponEntity
        {
			Cost = 5360,
            Damage = 10.4f,
			Description = @"Spread shot. “Upgrayedd,” with two ‘D’s, for a “double-dose of the pimping.”",
            GraphicOffset = new Vector3(-2.7686f, 9.64f, -2.07987f),
            GraphicRotation = 140.03f,
            GraphicSize = 1.915735f,
            MuzzleFlashImage__path = @"Textures/weapons/muzzleFlashes/muzzleFlash1",
            Name = "Shotgun X 5",
            ReloadFinishSound__path = "audio/weapons/Shotgun_ReloadFinish",
            ReloadStartSound__path = "audio/weapons/Shotgun_ReloadFinish",
            ReloadSpeed = 3,
            ShotSound__path = "audio/weapons/Shotgun",
            ShotWidth = 4,
            UnlockLevel = 40,
            WeaponImage__path = "Textures/weapons/shotgun_gold",
            WeaponImageLarge__path = "Textures/weapons/shotgun_gold",
            WeaponType = 1,
			Accuracy = 0.3f,
			AmmoCost = 1390,
			Automatic = true,
			FireRate = 0.8f,
			InfiniteAmmo = false,
			Knockback = 0.03f,
			MagazineCapacity = 14,
			MaxAmmo = 300,
			ProjectilesPerBullet = 8,
			ID = 2014
        });
        // Last entry added overall, under key 2015: Sprayer tier 5 with damage 10.4, a 90-round
        // magazine and Cost 5390, the highest special weapon cost.
        m_specialWeapons.Add(2015, new SpecialWeaponEntity
        {
			Cost = 5390,
            Damage = 10.4f,
			Description = @"Rapid shot. Fully automatic, equipped with coffee machine, MP3 player and 16 gigs on-board memory.",
            GraphicOffset = new Vector3(-2.603984f, 9.530679f, -1.131959f),
            GraphicRotation = 136.09f,
            GraphicSize = 1.53314f,
            MuzzleFlashImage__path = @"Textures/weapons/muzzleFlashes/muzzleFlash1",
            Name = "Sprayer X 5",
            ReloadFinishSound__path = "audio/weapons/Shotgun_ReloadFinish",
            ReloadStartSound__path = "audio/weapons/Shotgun_ReloadFinish",
            ReloadSpeed = 3,
            ShotSound__path = "audio/weapons/Chunker",
            ShotWidth = 4,
            UnlockLevel = 40,
            WeaponImage__path = "Textures/weapons/sprayer_gold",
            WeaponImageLarge__path = "Textures/weapons/sprayer_gold",
            WeaponType = 2,
			Accuracy = 0.1f,
			AmmoCost = 1400,
			Automatic = true,
			FireRate = 0.09f,
			InfiniteAmmo = false,
			Knockback = 0.02f,
			MagazineCapacity = 90,
			MaxAmmo = 120,
			ProjectilesPerBullet = 1,
			ID = 2015
        });

        // Setting the flag last means it becomes true only after every Add above has succeeded.
        // Any property read that sees true therefore finds all thirty-five entries in place.
        m_loaded = true;
    }
}
