/*
 * Shows the active weapon on the HUD: its large image, plus either a stamina bar for melee or
 * bullet and magazine counts for guns. The one live instance is published through Instance from
 * Start until OnDestroy. Weapon code pushes new counts in through SetBullets and
 * SetBulletsAndMagazines. SetWeapon rebuilds the whole panel from MainPlayer's active weapon, and
 * Reload passes a reload request to the equipped special weapon.
 */
using UnityEngine;

public class BulletDisplay : MonoBehaviour
{
    private static BulletDisplay instance = null;
	
    public static BulletDisplay Instance
	{
        get
		{
            return instance;
        }
    }
	
	[SerializeField]
    private GameObject m_staminaBar;
	
	[SerializeField]
	private MeshRenderer m_weaponGraphic;
	
	[SerializeField]
	private SpriteText m_bullets, m_magazines;

    void Start()
    {
        instance = this;
		// Runs after instance is set. MainPlayer.Instance must already exist here, because
		// SetWeapon reads its equipped weapons.
		SetWeapon();
    }
	
    void OnDestroy()
    {
        instance = null;
    }

    /// <summary>
    /// Picks the layout from MainPlayer.Instance.ActiveWeapon. Any type other than melee or special
    /// weapon gets the handgun layout, which shows the handgun's bullets and leaves the magazine
    /// text empty. The weapon image is written into the material's _MainTex slot.
    /// </summary>
    public void SetWeapon()
    {
        switch(MainPlayer.Instance.ActiveWeapon)
        {
            case MainPlayer.WeaponType.Melee:
                m_staminaBar.SetActiveRecursively(true);
				m_bullets.gameObject.active = 	false;
				m_magazines.gameObject.active = false;
                m_weaponGraphic.material.SetTexture("_MainTex", MainPlayer.Instance.EquippedMeleeWeapon.Properties.WeaponImageLarge);	
                break;
            case MainPlayer.WeaponType.SpecialWeapon:
                m_staminaBar.SetActiveRecursively(false);
				m_bullets.gameObject.active = 	true;
				m_magazines.gameObject.active = true;
                m_bullets.Text = "" + MainPlayer.Instance.EquippedSpecialWeapon.BulletsInMagazine;
                // Magazines are shown as "X n", so 3 spare magazines gives "X 3".
                m_magazines.Text = "X " + MainPlayer.Instance.EquippedSpecialWeapon.MagazinesRemaining;
                m_weaponGraphic.material.SetTexture("_MainTex", MainPlayer.Instance.EquippedSpecialWeapon.Properties.WeaponImageLarge);	
                break;
            default:
                m_staminaBar.SetActiveRecursively(false);
				m_bullets.gameObject.active = 	true;
				m_magazines.gameObject.active = true;
                m_bullets.Text = "" + MainPlayer.Instance.EquippedHandgun.BulletsInMagazine;
                m_magazines.Text = string.Empty;
                m_weaponGraphic.material.SetTexture("_MainTex", MainPlayer.Instance.EquippedHandgun.Properties.WeaponImageLarge);
                break;
        }
    }

    public void SetBullets(int bulletCount)
    {
        m_bullets.Text = "" + bulletCount;
    }

    public void SetBulletsAndMagazines(int bulletCount, int magazineCount)
    {
        m_bullets.Text = "" + bulletCount;
        m_magazines.Text = "X " + magazineCount;
    }

    public void Reload()
    {
		// Ignored while the game is paused. Only a special weapon starts a reload; a handgun or
		// melee weapon is left as it is.
		if (GameManager.Paused) 
		{
			return;
		}

        switch(MainPlayer.Instance.ActiveWeapon)
        {
            case MainPlayer.WeaponType.HandGun:
                break;
            case MainPlayer.WeaponType.SpecialWeapon:
                MainPlayer.Instance.EquippedSpecialWeapon.StartReload();
                break;
        }
    }
}
