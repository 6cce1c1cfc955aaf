// Stand-in for Unity's sound, animation and particles (UnityEngine): sources and clips that keep
// their settings and play nothing but tell the host when a sound starts, named animation states
// whose clips advance each frame and fire their events, and particle systems that keep Play, Pause
// and Emit.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AudioRolloffMode { Linear = 1 }

    public class AudioClip : Object
    {
        public AudioClip(string name, float length) { this.name = name; this.length = length; }
        public float length { get; private set; }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class AudioSource : Behaviour
    {
        [SerializeField] private AudioClip m_clip;
        [SerializeField] private float m_volume = 1f;
        [SerializeField] private float m_pitch = 1f;
        private float m_playingUntil = float.MinValue;

        public AudioClip clip { get { return m_clip; } set { m_clip = value; } }
        public float volume { get { return m_volume; } set { m_volume = value; } }
        public float pitch { get { return m_pitch; } set { m_pitch = value; } }
        public int priority { get; set; }
        public bool ignoreListenerVolume { get; set; }
        public AudioRolloffMode rolloffMode { get; set; }

        /// <summary>The clips started by PlayOneShot, latest last.</summary>
        public readonly List<AudioClip> OneShots = new List<AudioClip>();

        public bool isPlaying { get { return m_clip != null && Time.time < m_playingUntil; } }
        public void Play()
        {
            if (m_clip == null) return;
            m_playingUntil = Time.time + m_clip.length;
            EngineHost.Sound(m_clip);
        }

        /// <summary>
        /// The delay is ignored and the clip starts at once, whereas Unity delays the start by that
        /// many samples.
        /// </summary>
        public void Play(ulong delay) { Play(); }
        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
        /// <summary>
        /// volumeScale is ignored here, whereas Unity scales the one-shot's volume by it.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            OneShots.Add(clip);
            EngineHost.Sound(clip);
        }
    }

    public enum WrapMode { Once = 1, Loop = 2, PingPong = 4 }

    public sealed class AnimationEvent
    {
        public float time { get; set; }
        public string functionName { get; set; }
    }

    public class AnimationClip : Object
    {
        private readonly List<AnimationEvent> m_events = new List<AnimationEvent>();
        public AnimationClip(string name, float length) { this.name = name; this.length = length; }
        public float length { get; private set; }
        public void AddEvent(AnimationEvent evt) { m_events.Add(evt); }
        internal IEnumerable<AnimationEvent> events { get { return m_events; } }
    }

    public class AnimationState
    {
        internal AnimationState(AnimationClip clip, string name) { this.clip = clip; this.name = name; speed = 1f; }
        public AnimationClip clip { get; private set; }
        public string name { get; private set; }
        public float speed { get; set; }
        public int layer { get; set; }
        public WrapMode wrapMode { get; set; }
        public float time { get; set; }
        public bool enabled { get; set; }
        public float length { get { return clip.length; } }
    }

    public class Animation : Behaviour
    {
        [SerializeField] private AnimationClip m_clip;
        private readonly List<AnimationState> m_states = new List<AnimationState>();

        public AnimationClip clip { get { return m_clip; } set { m_clip = value; } }

        /// <summary>The state of that name, or null for a name never added.</summary>
        public AnimationState this[string name]
        {
            get { foreach (AnimationState s in m_states) if (s.name == name) return s; return null; }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            m_states.Add(new AnimationState(clip, newName));
            if (m_clip == null) m_clip = clip;
        }

        public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }

        public bool Play() { return m_clip != null && Play(m_clip.name); }

        public bool Play(string name)
        {
            AnimationState state = this[name];
            if (state == null) return false;
            foreach (AnimationState s in m_states) if (s != state && s.layer == state.layer) s.enabled = false;
            state.enabled = true;
            state.time = 0f;
            return true;
        }

        /// <summary>
        /// fadeLength is ignored: the state starts at once and other states on its layer stop at
        /// once, whereas Unity fades them over that time.
        /// </summary>
        public void CrossFade(string name, float fadeLength) { Play(name); }

        public void Blend(string name)
        {
            AnimationState state = this[name];
            if (state != null && !state.enabled) { state.enabled = true; state.time = 0f; }
        }

        public void Stop(string name) { AnimationState s = this[name]; if (s != null) { s.enabled = false; s.time = 0f; } }

        /// <summary>Moves each playing state on and fires the events it passes.</summary>
        internal void Advance(float deltaTime)
        {
            if (!enabled) return;
            foreach (AnimationState s in m_states.ToArray())
            {
                if (!s.enabled || s.length <= 0f) continue;
                float from = s.time, to = s.time + deltaTime * s.speed;
                bool loops = s.wrapMode == WrapMode.Loop || s.wrapMode == WrapMode.PingPong;
                foreach (AnimationEvent e in s.clip.events)
                {
                    float t = e.time;
                    while (t <= to)
                    {
                        if (t > from || (from == 0f && t == 0f)) gameObject.SendMessage(e.functionName, null, SendMessageOptions.DontRequireReceiver);
                        if (!loops || !this || !s.enabled) break;
                        t += s.length;
                    }
                }
                if (to >= s.length && !loops) { s.enabled = false; s.time = 0f; }
                else s.time = loops ? to % s.length : to;
            }
        }

        internal override void CopyFrom(Component original)
        {
            foreach (AnimationState s in ((Animation)original).m_states)
                m_states.Add(new AnimationState(s.clip, s.name) { speed = s.speed, layer = s.layer, wrapMode = s.wrapMode });
        }
    }

    public class ParticleSystem : Component
    {
        public bool playOnAwake { get; set; }
        public float startSpeed { get; set; }
        public bool isPlaying { get; private set; }
        public int particleCount { get; private set; }
        public void Play() { isPlaying = true; }
        public void Pause() { isPlaying = false; }
        public void Emit(int count) { particleCount += count; }
    }

    public class ParticleEmitter : Component
    {
        public bool emit { get; set; }
        public float minSize { get; set; }
        public float maxSize { get; set; }
        public float minEnergy { get; set; }
        public float maxEnergy { get; set; }
        /// <summary>
        /// The body is empty, so nothing is emitted here, unlike Unity, where each call adds one
        /// particle with these values.
        /// </summary>
        public void Emit(Vector3 pos, Vector3 velocity, float size, float energy, Color color) { }
    }
}
