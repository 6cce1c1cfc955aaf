/*
 * Passes a press on to the sibling list item, showing its weapon in the detail panel four levels
 * up and marking that item selected.
 */
using UnityEngine;

public class WeaponButton : MonoBehaviour {

    
    void SelectedItem()
    {
        
        WeaponListItem item = gameObject.transform.parent.GetComponentInChildren<WeaponListItem>();
        WeaponDetailHandler detail = item.transform.parent.parent.parent.parent.GetComponentInChildren<WeaponDetailHandler>();
        
        detail.SetupDetails(item, item.Weapon, item.Type);

        item.SetSelected(item.Index);
    }
}
