// Stand-in for Unity's physics queries (UnityEngine): box colliders on their object's layer and
// Physics.RaycastAll, which returns every box a ray crosses.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        [SerializeField] private bool m_enabled = true;
        [SerializeField] private bool m_isTrigger;
        public bool enabled { get { return m_enabled; } set { m_enabled = value; } }
        public bool isTrigger { get { return m_isTrigger; } set { m_isTrigger = value; } }
    }

    public class BoxCollider : Collider
    {
        [SerializeField] private Vector3 m_size = Vector3.one;
        public Vector3 size { get { return m_size; } set { m_size = value; } }

        /// <summary>Distance along the ray to where it enters the box, or null.</summary>
        internal float? Intersect(Ray ray, float maxDistance)
        {
            Matrix4x4 toLocal = transform.worldToLocalMatrix;
            Vector3 o = toLocal.MultiplyPoint(ray.origin);
            Vector3 d = toLocal.MultiplyVector(ray.direction);
            float tMin = 0f, tMax = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                // The box has no center offset, unlike Unity's BoxCollider, and a ray that starts
                // inside it hits at distance 0, which Unity does not report.
                float min = -m_size[i] / 2f, max = m_size[i] / 2f;
                if (Math.Abs(d[i]) < 1e-9f)
                {
                    if (o[i] < min || o[i] > max) return null;
                    continue;
                }
                float t1 = (min - o[i]) / d[i], t2 = (max - o[i]) / d[i];
                if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
                tMin = Math.Max(tMin, t1);
                tMax = Math.Min(tMax, t2);
                if (tMin > tMax) return null;
            }
            Vector3 world = transform.localToWorldMatrix.MultiplyPoint(o + d * tMin);
            float distance = Vector3.Distance(world, ray.origin);
            return distance <= maxDistance ? (float?)distance : null;
        }
    }

    public struct LayerMask
    {
        private int m_mask;
        public int value { get { return m_mask; } set { m_mask = value; } }
        public static implicit operator int(LayerMask mask) { return mask.m_mask; }
        public static implicit operator LayerMask(int mask) { LayerMask m = new LayerMask(); m.m_mask = mask; return m; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Collider collider { get; internal set; }
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public static class Physics
    {
        /// <summary>
        /// All bits are set, so objects on the Ignore Raycast layer are hit too; Unity's
        /// DefaultRaycastLayers is -5, which leaves that layer out.
        /// </summary>
        public const int DefaultRaycastLayers = -1;

        public static RaycastHit[] RaycastAll(Ray ray) { return RaycastAll(ray, float.PositiveInfinity, DefaultRaycastLayers); }
        public static RaycastHit[] RaycastAll(Ray ray, float distance) { return RaycastAll(ray, distance, DefaultRaycastLayers); }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction) { return RaycastAll(new Ray(origin, direction)); }

        public static RaycastHit[] RaycastAll(Ray ray, float distance, int layerMask)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            foreach (GameObject go in EngineHost.LiveObjects())
            {
                if (!go.active || (layerMask & (1 << go.layer)) == 0) continue;
                foreach (Component c in go.m_components)
                {
                    // Other collider types are never hit here, unlike Unity.
                    BoxCollider box = c as BoxCollider;
                    if (box == null || !box || !box.enabled) continue;
                    float? d = box.Intersect(ray, distance);
                    if (d.HasValue) hits.Add(new RaycastHit { point = ray.GetPoint(d.Value), distance = d.Value, collider = box });
                }
            }
            return hits.ToArray();
        }
    }
}
