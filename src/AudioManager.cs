/*
 * Keeps all audio state in statics: the main camera's source, four priority sources that are
 * created on first use, and a fixed table of seven named channels. Each priority getter makes a
 * new GameObject with an AudioSource at the main camera's position, stores it in its slot and sets
 * its Unity priority from the AudioPriority value. AudioChannel.Play calls these getters, so a
 * source first appears when a sound of that priority plays. The instance indexer and the named
 * channel accessors all read the same shared array.
 */
using UnityEngine;

public class AudioManager
{
    /// <summary>
    /// Cache for MainAudioSource; it is filled from Camera.main on first access.
    /// </summary>
    public static AudioSource m_mainAudioSource = null;
    /// <summary>
    /// The slots run from VeryHigh at index 0 down to Low at index 3, matching the four getters
    /// below.
    /// </summary>
    public static AudioSource[] m_audioSources = new AudioSource[4];
    /// <summary>
    /// The named accessors below read this table by position, so reordering entries changes which
    /// channel each of them returns. Index 3 has no named accessor.
    /// </summary>
    public static AudioChannel[] m_channels =
    {
        new AudioChannel("Zombies", 0.2f),
        new AudioChannel("Swipe", 0.05f),
        new AudioChannel("Gun", 0.01f),
        new AudioChannel("Explosions", 0.01f),
        new AudioChannel("User Interface", 0.01f),
        new AudioChannel("Gibs", 0.01f),
        new AudioChannel("Zombie Deaths", 0.01f),
    };

    public static AudioSource MainAudioSource
    {
        get
        {
            // Unity's bool conversion treats a destroyed source as false, so the cache is fetched
            // again from the main camera after the source is destroyed.
            if (!m_mainAudioSource)
                m_mainAudioSource = Camera.main.audio;

            return m_mainAudioSource;
        }
    }

    public static AudioSource AudioSourceLow
    {
        get
        {
            // UnityEngine.Object equality reports a destroyed source as null, so a destroyed slot
            // is recreated on the next access.
            if (m_audioSources[3] == null)
            {
                GameObject obj = new GameObject("_Audio Source: Low", typeof(AudioSource));

                // The position is set once at creation and does not follow the camera afterwards.
                obj.transform.position = Camera.main.transform.position;
                m_audioSources[3] = obj.GetComponent<AudioSource>();
                // The enum's numeric value becomes Unity's priority, where Unity treats lower
                // numbers as more important.
                m_audioSources[3].priority = (int)AudioPriority.Low;
            }

            return m_audioSources[3];
        }
    }

    public static AudioSource AudioSourceMedium
    {
        get
        {
            if (m_audioSources[2] == null)
            {
                GameObject obj = new GameObject("_Audio Source: Medium", typeof(AudioSource));

                obj.transform.position = Camera.main.transform.position;
                m_audioSources[2] = obj.GetComponent<AudioSource>();
                m_audioSources[2].priority = (int)AudioPriority.Medium;
            }

            return m_audioSources[2];
        }
    }

    public static AudioSource AudioSourceHigh
    {
        get
        {
            if (m_audioSources[1] == null)
            {
                GameObject obj = new GameObject("_Audio Source: High", typeof(AudioSource));

                obj.transform.position = Camera.main.transform.position;
                m_audioSources[1] = obj.GetComponent<AudioSource>();
                m_audioSources[1].priority = (int)AudioPriority.High;
            }

            return m_audioSources[1];
        }
    }

    public static AudioSource AudioSourceVeryHigh
    {
        get
        {
            if (m_audioSources[0] == null)
            {
                GameObject obj = new GameObject("_Audio Source: Very High", typeof(AudioSource));

                obj.transform.position = Camera.main.transform.position;
                m_audioSources[0] = obj.GetComponent<AudioSource>();
                m_audioSources[0].priority = (int)AudioPriority.VeryHigh;
            }

            return m_audioSources[0];
        }
    }

    /// <summary>
    /// This is an instance indexer over the static array, so writing through any instance replaces
    /// the shared channel that the named accessors return.
    /// </summary>
    public AudioChannel this[int i]
    {
        get { return m_channels[i]; }
        set { m_channels[i] = value; }
    }

    public static AudioChannel[] Channels { get { return m_channels; } }

    public static AudioChannel ChZombies { get { return m_channels[0]; } }
    public static AudioChannel ChSwipe { get { return m_channels[1]; } }
    public static AudioChannel ChGun { get { return m_channels[2]; } }
    public static AudioChannel ChUI { get { return m_channels[4]; } }
    public static AudioChannel ChGibs { get { return m_channels[5]; } }
    public static AudioChannel ChZombieDeaths { get { return m_channels[6]; } }
}
