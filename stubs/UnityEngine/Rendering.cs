// Stand-in for Unity's cameras and drawing (UnityEngine): an orthographic Camera projection, and
// renderers, materials, textures, GUI and Gizmos that keep what they are given and draw nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TransparencySortMode { Orthographic = 2 }

    public class Camera : Behaviour
    {
        [SerializeField] private float m_orthographicSize = 5f;
        [SerializeField] private float m_nearClipPlane = 0.3f;
        public TransparencySortMode transparencySortMode { get; set; }
        public float orthographicSize { get { return m_orthographicSize; } set { m_orthographicSize = value; } }
        public float nearClipPlane { get { return m_nearClipPlane; } set { m_nearClipPlane = value; } }
        /// <summary>
        /// Follows the Screen size and cannot be set, unlike Unity's Camera.aspect.
        /// </summary>
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        public static Camera main
        {
            get
            {
                foreach (GameObject go in EngineHost.LiveObjects())
                {
                    if (!go.active || go.tag != "MainCamera") continue;
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && c.enabled) return c;
                }
                return null;
            }
        }

        public static Camera mainCamera { get { return main; } }

        /// <summary>
        /// Only an orthographic projection exists here; Unity's Camera can also be perspective,
        /// where these conversions differ.
        /// </summary>
        private Vector3 ViewOffset(Vector3 screen, float depth)
        {
            float nx = screen.x / Screen.width * 2f - 1f, ny = screen.y / Screen.height * 2f - 1f;
            return new Vector3(nx * m_orthographicSize * aspect, ny * m_orthographicSize, depth);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Quaternion q = transform.rotation;
            return new Ray(transform.position + q * ViewOffset(position, m_nearClipPlane), q * Vector3.forward);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + transform.rotation * ViewOffset(position, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3((local.x / (m_orthographicSize * aspect) + 1f) / 2f * Screen.width,
                               (local.y / m_orthographicSize + 1f) / 2f * Screen.height, local.z);
        }
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }

    public class Shader : Object
    {
        /// <summary>
        /// Always returns a new shader with the given name; Unity's Shader.Find returns null when
        /// no shader has that name.
        /// </summary>
        public static Shader Find(string name) { Shader s = new Shader(); s.name = name; return s; }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Color> m_colors = new Dictionary<string, Color>();
        private readonly Dictionary<string, Texture> m_textures = new Dictionary<string, Texture>();
        private readonly Dictionary<string, Vector2> m_offsets = new Dictionary<string, Vector2>();

        public Material(Shader shader) { this.shader = shader; color = Color.white; }

        public Material(Material source)
        {
            shader = source.shader;
            foreach (var p in source.m_colors) m_colors[p.Key] = p.Value;
            foreach (var p in source.m_textures) m_textures[p.Key] = p.Value;
            foreach (var p in source.m_offsets) m_offsets[p.Key] = p.Value;
        }

        public Shader shader { get; set; }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public void SetColor(string propertyName, Color value) { m_colors[propertyName] = value; }
        public Color GetColor(string propertyName) { Color c; return m_colors.TryGetValue(propertyName, out c) ? c : Color.white; }
        public void SetTexture(string propertyName, Texture value) { m_textures[propertyName] = value; }
        public Texture GetTexture(string propertyName) { Texture t; return m_textures.TryGetValue(propertyName, out t) ? t : null; }
        public void SetTextureOffset(string propertyName, Vector2 offset) { m_offsets[propertyName] = offset; }
        public Vector2 GetTextureOffset(string propertyName) { Vector2 v; return m_offsets.TryGetValue(propertyName, out v) ? v : Vector2.zero; }
    }

    public class Renderer : Component
    {
        [SerializeField] private bool m_enabled = true;
        [SerializeField] private Material m_material;
        private bool m_instanced;

        public bool enabled { get { return m_enabled; } set { m_enabled = value; } }
        public bool castShadows { get; set; }
        public bool receiveShadows { get; set; }

        /// <summary>As in Unity, reading material gives this renderer its own copy.</summary>
        public Material material
        {
            get
            {
                if (!m_instanced)
                {
                    m_material = m_material != null ? new Material(m_material) : new Material(Shader.Find("Diffuse"));
                    m_instanced = true;
                }
                return m_material;
            }
            set { m_material = value; m_instanced = true; }
        }

        /// <summary>
        /// Holds a single material, so this array always has one element; Unity returns one
        /// material for each slot of the renderer.
        /// </summary>
        public Material[] materials { get { return new Material[] { material }; } }
    }

    public class MeshRenderer : Renderer { }

    public class TrailRenderer : Renderer
    {
        public float time { get; set; }
        public float startWidth { get; set; }
        public float endWidth { get; set; }
    }

    public class GUIStyleState
    {
        public Texture2D background { get; set; }
        public Color textColor { get; set; }
    }

    public class GUIStyle
    {
        private readonly GUIStyleState m_normal = new GUIStyleState();
        public GUIStyleState normal { get { return m_normal; } }

        /// <summary>A size from the text: 7 pixels a character, 16 a line.</summary>
        public Vector2 CalcSize(GUIContent content)
        {
            string text = content.text ?? string.Empty;
            return new Vector2(7f * text.Length, 16f);
        }
    }

    public class GUIContent
    {
        public GUIContent(string text) { this.text = text; }
        public string text { get; set; }
    }

    public class GUISkin
    {
        private readonly GUIStyle m_label = new GUIStyle();
        public GUIStyle label { get { return m_label; } }
    }

    public static class GUI
    {
        private static readonly GUISkin s_skin = new GUISkin();
        public static GUISkin skin { get { return s_skin; } }

        /// <summary>The boxes and labels drawn in the last frame's OnGUI, in order.</summary>
        public static readonly List<KeyValuePair<Rect, string>> Drawn = new List<KeyValuePair<Rect, string>>();

        /// <summary>
        /// The style is ignored and nothing is drawn; only the rectangle and text are recorded.
        /// </summary>
        public static void Box(Rect position, string text, GUIStyle style) { Drawn.Add(new KeyValuePair<Rect, string>(position, text)); }
        public static void Label(Rect position, string text, GUIStyle style) { Drawn.Add(new KeyValuePair<Rect, string>(position, text)); }
    }

    public static class Gizmos
    {
        /// <summary>
        /// The color is kept, but DrawLine does not use it.
        /// </summary>
        public static Color color { get; set; }
        public static Matrix4x4 matrix = Matrix4x4.identity;
        public static void DrawLine(Vector3 from, Vector3 to) { EngineHost.GizmoLines.Add(new KeyValuePair<Vector3, Vector3>(matrix.MultiplyPoint(from), matrix.MultiplyPoint(to))); }

        /// <summary>
        /// Draws one 16-segment circle in the XZ plane rather than Unity's full wire sphere.
        /// </summary>
        public static void DrawWireSphere(Vector3 center, float radius)
        {
            for (int i = 0; i < 16; i++)
            {
                float a = i * Mathf.PI / 8f, b = (i + 1) * Mathf.PI / 8f;
                DrawLine(center + new Vector3(Mathf.Cos(a), 0, Mathf.Sin(a)) * radius, center + new Vector3(Mathf.Cos(b), 0, Mathf.Sin(b)) * radius);
            }
        }
    }
}
