/*
 * Plays one category of game sound with its own mute flag, volume and minimum gap between plays.
 * Play drops a call when the channel is muted, silent or still inside its delay, and otherwise
 * records the time. It then sets a pitch from the Cheats flags and plays the clip once on the
 * shared AudioManager source that matches the priority.
 */
using UnityEngine;

public class AudioChannel
{
    private bool m_muted = false;
    private string m_name = "Channel 00";
    /// <summary>
    /// Starting at float.MinValue makes Time.time minus this value huge, so the very first Play
    /// always passes CanPlay.
    /// </summary>
    private float m_lastPlay = float.MinValue;
    private float m_delayTime = 0.1f;
    private float m_volume = 1f;

    /// <summary>
    /// private variables must be set using the constructor
    /// </summary>
    /// <param name="channelName">Name of the channel for refence</param>
    /// <param name="delayTime">Delay between sounds being able to play</param>
    public AudioChannel(string channelName, float delayTime)
    {
        m_name = channelName;
        m_delayTime = delayTime;
    }

    public void Play(AudioClip audio, AudioPriority priority)
    {
        // The timestamp is only stamped after this check, so rejected calls do not push back the
        // next allowed play.
        if (m_muted || Volume <= 0 || !CanPlay) return;

        m_lastPlay = Time.time;

        float pitch = 1f;
        // SqueakyMode is tested first, so it wins when both pitch cheats are on; with neither on,
        // pitch stays at 1.
        if (Cheats.SqueakyMode)
        {
            pitch = Cheats.SqueakyModePitch;
        }
        else if (Cheats.BeefyMode)
        {
            pitch = Cheats.BeefyModePitch;
        }

        switch (priority)
        {
            // Pitch is written to the shared source before each one-shot, because every channel of
            // the same priority uses that one source.
            case AudioPriority.VeryHigh: AudioManager.AudioSourceVeryHigh.pitch = pitch; AudioManager.AudioSourceVeryHigh.PlayOneShot(audio, m_volume); break;
            case AudioPriority.High: AudioManager.AudioSourceHigh.pitch = pitch; AudioManager.AudioSourceHigh.PlayOneShot(audio, m_volume); break;
            case AudioPriority.Medium: AudioManager.AudioSourceMedium.pitch = pitch; AudioManager.AudioSourceMedium.PlayOneShot(audio, m_volume); break;
            case AudioPriority.Low: AudioManager.AudioSourceLow.pitch = pitch; AudioManager.AudioSourceLow.PlayOneShot(audio, m_volume); break;
        }
    }

    public void Mute()
    {
        // This toggles the flag rather than setting it, so two calls restore the old state; use
        // Muted to force a value.
        m_muted = !m_muted;
    }

    public string Name { get { return m_name; } }
    /// <summary>
    /// Example with a 0.2 delay and the last play at 10.0: at 10.15 the gap is 0.15 and this is
    /// false; at 10.25 it is true.
    /// </summary>
    public bool CanPlay { get { return Time.time - m_lastPlay > m_delayTime; } }
    public float DelayTime { get { return m_delayTime; } }
    public float Volume { get { return m_volume; } }
    public bool Muted { get { return m_muted; } set { m_muted = value; } }
}
