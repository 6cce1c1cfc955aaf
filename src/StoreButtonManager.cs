/*
 * Copies saved weapon choices from the HANDGUN, RIFLE and MELEE preferences into GameManager when
 * the scene starts. A value of 0 or less is skipped, which leaves GameManager's current ID in
 * place. The store button opens the store with LoadStore(true).
 */
using UnityEngine;

public class StoreButtonManager : MonoBehaviour {
    void Start()
    {
        int handgun = PlayerPrefs.GetInt("HANDGUN", 0);
        int rifle = PlayerPrefs.GetInt("RIFLE", 0);
        int melee = PlayerPrefs.GetInt("MELEE", 0);

        if(handgun > 0)
        {
            GameManager.CurrentHandgunID = handgun;
        }

        if(rifle > 0)
        {
            // The RIFLE preference fills the special-weapon slot.
            GameManager.CurrentSpecialWeaponID = rifle;
        }

        if(melee > 0)
        {
            GameManager.CurrentMeleeWeaponID = melee;
        }
    }

    private void StoreButton_Clicked()
    {
        LoadingManager.LoadStore(true);
    }
}
