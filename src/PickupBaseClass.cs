/*
 * Tapping makes the collider a trigger, then runs the overridable OnPickup hook.
 */
using UnityEngine;

public class PickupBaseClass : MonoBehaviour
{
    public void OnTap()
    {
        collider.isTrigger = true;

        OnPickup();
    }

    public virtual void OnPickup()
    {
    }
}
