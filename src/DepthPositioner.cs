using UnityEngine;

/// <summary>
/// DepthPositioner
/// the purpose of this script is to set Z order and Scale based on Y position
/// </summary>
public class DepthPositioner : MonoBehaviour
{
    //z position range
    private const float ZMAX = 4.5f;
    private const float ZMIN = -10f;
    private const float SIZESMALL = 1.1f;
    private const float SIZELARGE = 2.0f;
    static float m_zDiff = 10f;

    Transform trans;
    float m_lastZPos = float.MinValue;

    void Awake()
    {
        trans = transform;
        m_zDiff = 14.5f;
        InvokeRepeating("UpdateSizeAndPosition", 0, 0.1f);
    }

    void UpdateSizeAndPosition()
    {
        if (trans.position.z != m_lastZPos)
        {
            SetScale(trans);
            SetZOrder(trans);

            m_lastZPos = trans.position.z;
        }
    }

    public static Vector3 GetScale(Vector3 location)
    {
        //we'll have a standard size at 1.1
        //and an increased size at 2.0

        float percent = (Mathf.Clamp(location.z, ZMIN, ZMAX) - ZMIN) / m_zDiff;
        float scaleFactor = Mathf.Lerp(SIZELARGE, SIZESMALL, percent);

        return new Vector3(scaleFactor, scaleFactor, scaleFactor);
    }

    public static void SetScale(Transform obj)
    {
        float percent = (Mathf.Clamp(obj.position.z, ZMIN, ZMAX) - ZMIN) / m_zDiff;
        float scaleFactor = Mathf.Lerp(SIZELARGE, SIZESMALL, percent);

        obj.localScale = new Vector3(scaleFactor, scaleFactor, scaleFactor);
    }

    public static void SetZOrder(Transform obj)
    {
        float percent = (Mathf.Clamp(obj.position.z, ZMIN, ZMAX) - ZMIN) / m_zDiff;
        //we need to make sure that the drawing order is correct
        obj.position = new Vector3(
            obj.position.x,
            (1 - percent) * m_zDiff - ZMIN,
            obj.position.z);
    }
}
