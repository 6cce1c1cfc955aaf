// Stand-in for the iTween plug-in: a small working replacement. Each call adds a tween component to
// its target that runs over time, after its delay, with its ease type: MoveTo, MoveAdd (in the
// object's own space unless "space" says World), RotateTo, ValueTo (sends "onupdate" with the
// value), FadeTo (alpha of the object's materials), PunchScale and ShakePosition (back to the start
// when done) and AudioTo (volume and pitch of the source).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeInQuad, easeOutExpo }

    private enum Kind { MoveTo, MoveAdd, RotateTo, ValueTo, FadeTo, PunchScale, ShakePosition, AudioTo }

    private Kind m_kind;
    private Hashtable m_args;
    private float m_start, m_delay, m_time;
    /// <summary>
    /// Tweens without an easetype run linear here; iTween's own default ease is easeOutExpo.
    /// </summary>
    private EaseType m_ease = EaseType.linear;
    private bool m_begun, m_done;
    private Vector3 m_from, m_to;
    private float m_fromValue, m_toValue, m_fromPitch, m_toPitch;

    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        // An odd trailing argument is dropped; iTween's Hash logs an error and returns null
        // instead.
        for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
        return table;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, Kind.MoveTo, args); }
    public static void MoveAdd(GameObject target, Hashtable args) { Launch(target, Kind.MoveAdd, args); }
    public static void RotateTo(GameObject target, Hashtable args) { Launch(target, Kind.RotateTo, args); }
    public static void ValueTo(GameObject target, Hashtable args) { Launch(target, Kind.ValueTo, args); }
    public static void FadeTo(GameObject target, Hashtable args) { Launch(target, Kind.FadeTo, args); }
    public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, Kind.ShakePosition, args); }
    public static void PunchScale(GameObject target, Vector3 amount, float time) { Launch(target, Kind.PunchScale, Hash("amount", amount, "time", time)); }
    public static void ShakePosition(GameObject target, Vector3 amount, float time) { Launch(target, Kind.ShakePosition, Hash("amount", amount, "time", time)); }
    public static void AudioTo(GameObject target, float volume, float pitch, float time) { Launch(target, Kind.AudioTo, Hash("volume", volume, "pitch", pitch, "time", time)); }

    private static void Launch(GameObject target, Kind kind, Hashtable args)
    {
        if (!target) return;
        // A new shake or punch replaces a running one of its kind, which first puts the object back.
        foreach (iTween running in target.GetComponents<iTween>())
            if (running.m_kind == kind && (kind == Kind.ShakePosition || kind == Kind.PunchScale))
            {
                running.Finish();
                Destroy(running);
            }
        iTween tween = target.AddComponent<iTween>();
        tween.m_kind = kind;
        tween.m_args = args;
        tween.m_start = Time.time;
        tween.m_delay = Number(args, "delay", 0f);
        tween.m_time = Number(args, "time", 1f);
        // Only delay, time and easetype are read here, plus the per-kind keys in Begin and Apply;
        // keys such as oncomplete, onstart and looptype are ignored, unlike iTween.
        object ease = args["easetype"];
        if (ease is EaseType) tween.m_ease = (EaseType)ease;
        else if (ease is string) Enum.TryParse((string)ease, out tween.m_ease);
        if (tween.m_delay <= 0f) tween.Begin();
    }

    private static float Number(Hashtable args, string key, float fallback)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
    }

    private static Vector3 Vector(Hashtable args, string key) { return args.ContainsKey(key) ? (Vector3)args[key] : Vector3.zero; }

    private void Begin()
    {
        m_begun = true;
        m_start = Time.time;
        switch (m_kind)
        {
            // Only position is read; iTween's x, y, z and path keys are ignored, so without
            // position the object moves to the origin.
            case Kind.MoveTo: m_from = transform.position; m_to = Vector(m_args, "position"); break;
            case Kind.MoveAdd: m_from = Vector3.zero; m_to = Vector(m_args, "amount"); break;
            case Kind.RotateTo: m_from = transform.eulerAngles; m_to = Vector(m_args, "rotation"); break;
            case Kind.ValueTo: m_fromValue = Number(m_args, "from", 0f); m_toValue = Number(m_args, "to", 1f); break;
            case Kind.FadeTo: m_fromValue = Alpha(); m_toValue = Number(m_args, "alpha", 0f); break;
            case Kind.PunchScale: m_from = transform.localScale; m_to = Vector(m_args, "amount"); break;
            case Kind.ShakePosition: m_from = transform.position; m_to = m_args.ContainsKey("amount") ? Vector(m_args, "amount") : new Vector3(Number(m_args, "x", 0f), Number(m_args, "y", 0f), Number(m_args, "z", 0f)); break;
            case Kind.AudioTo:
                AudioSource source = GetComponent<AudioSource>();
                m_fromValue = source != null ? source.volume : 1f;
                m_fromPitch = source != null ? source.pitch : 1f;
                m_toValue = Number(m_args, "volume", 1f);
                m_toPitch = Number(m_args, "pitch", 1f);
                break;
        }
        Apply(m_time <= 0f ? 1f : 0f);
        if (m_time <= 0f) { Finish(); Destroy(this); }
    }

    private void Update()
    {
        if (m_done) return;
        if (!m_begun)
        {
            if (Time.time - m_start < m_delay) return;
            Begin();
            if (!this || m_time <= 0f) return;
        }
        float t = Mathf.Clamp01((Time.time - m_start) / m_time);
        Apply(t);
        if (t >= 1f) { Finish(); Destroy(this); }
    }

    private float Ease(float t)
    {
        switch (m_ease)
        {
            case EaseType.easeInQuad: return t * t;
            case EaseType.easeOutExpo: return t >= 1f ? 1f : 1f - (float)Math.Pow(2, -10 * t);
            default: return t;
        }
    }

    private void Apply(float t)
    {
        float e = Ease(t);
        switch (m_kind)
        {
            case Kind.MoveTo: transform.position = m_from + (m_to - m_from) * e; break;
            case Kind.MoveAdd:
                // As iTween does, the amount is added step by step in the object's own space unless its space is World.
                Vector3 step = m_to * e - m_from;
                m_from += step;
                transform.Translate(step, m_args["space"] is Space ? (Space)m_args["space"] : Space.Self);
                break;
            case Kind.RotateTo:
                transform.eulerAngles = new Vector3(LerpAngle(m_from.x, m_to.x, e), LerpAngle(m_from.y, m_to.y, e), LerpAngle(m_from.z, m_to.z, e));
                break;
            case Kind.ValueTo:
                if (m_args.ContainsKey("onupdate")) gameObject.SendMessage((string)m_args["onupdate"], m_fromValue + (m_toValue - m_fromValue) * e, SendMessageOptions.DontRequireReceiver);
                break;
            case Kind.FadeTo:
                foreach (Renderer r in GetComponentsInChildren<Renderer>(true))
                {
                    Color c = r.material.color;
                    r.material.color = new Color(c.r, c.g, c.b, m_fromValue + (m_toValue - m_fromValue) * e);
                }
                break;
            case Kind.PunchScale:
                float punch = (float)Math.Sin(t * Math.PI * 4) * (1f - t);
                transform.localScale = m_from + m_to * punch;
                break;
            case Kind.ShakePosition:
                float fall = 1f - t;
                transform.position = m_from + new Vector3(UnityEngine.Random.Range(-1f, 1f) * m_to.x, UnityEngine.Random.Range(-1f, 1f) * m_to.y, UnityEngine.Random.Range(-1f, 1f) * m_to.z) * fall;
                break;
            case Kind.AudioTo:
                AudioSource source = GetComponent<AudioSource>();
                if (source != null)
                {
                    source.volume = m_fromValue + (m_toValue - m_fromValue) * e;
                    source.pitch = m_fromPitch + (m_toPitch - m_fromPitch) * e;
                }
                break;
        }
    }

    private float Alpha()
    {
        Renderer r = GetComponentInChildren<Renderer>();
        return r != null ? r.material.color.a : 1f;
    }

    private static float LerpAngle(float a, float b, float t) { return a + Mathf.DeltaAngle(a, b) * t; }

    /// <summary>Puts a shake or a punch back where it began; other tweens end on their target.</summary>
    private void Finish()
    {
        m_done = true;
        if (!m_begun) return;
        if (m_kind == Kind.ShakePosition) transform.position = m_from;
        else if (m_kind == Kind.PunchScale) transform.localScale = m_from;
        else Apply(1f);
        m_begun = false;
    }
}
