/*
 * Makes a scene object destructible by pairing it with a Health component on the same GameObject.
 * In Awake the object registers itself with that component. OnHurt shakes the object sideways, and
 * OnDeath spawns an optional gibs prefab one unit above it before destroying the GameObject.
 */
using UnityEngine;

public class BreakableObject : MonoBehaviour, ILivingObject
{
    [SerializeField]
    private PickupWeaponItem m_item;
    [SerializeField]
    private GameObject m_gibs = null;
    [SerializeField]
    private float m_shakeAmount = 1f;
    [SerializeField]
    private float m_shakeTime = 0.3f;

    private Health m_health = null;

    public void Awake()
    {
        if (!m_health)
        {
            // The Health component must be on the same GameObject; otherwise the registration
            // below throws a NullReferenceException.
            m_health = gameObject.GetComponent<Health>();
        }

        m_health.RegisterILivingObject(this);
    }

    public void OnHurt()
    {
        // The shake runs only along x, by m_shakeAmount for m_shakeTime seconds, and is tagged
        // "shaker".
        iTween.ShakePosition(gameObject, iTween.Hash(new object[] {
																"name", "shaker",
																"x", m_shakeAmount,
																"y", 0,
																"z", 0,
																"time", m_shakeTime
															})
		);
    }

    public void OnDeath()
    {
        if (Gibs)
        {
            // The gibs are raised by Vector3.up, so they appear one unit above the object's pivot.
            Instantiate(Gibs, transform.position + Vector3.up, Quaternion.identity);
        }

        Destroy(gameObject);
    }

    public float ShakeAmount { get { return m_shakeAmount; } set { m_shakeAmount = value; } }
    public float ShakeTime { get { return m_shakeTime; } set { m_shakeTime = value; } }
    public PickupWeaponItem Item { get { return m_item; } set { m_item = value; } }
    public GameObject Gibs { get { return m_gibs; } set { m_gibs = value; } }
}
