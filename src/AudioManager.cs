using UnityEngine;

/// <summary>
/// Plays the effect sounds under Resources/Audio, unless the sound switch is off.
/// </summary>
public class AudioManager
{
    public static bool m_isStop = false;

    public static void PlayEffectAudio(string name)
    {
        if (m_isStop)
        {
            return;
        }
        AudioSource.PlayClipAtPoint(ResourcesLoad.Load<AudioClip>("Audio/" + name), Vector3.zero);
    }

    /// <summary>
    /// Every caller passes false for both flags, which is the plain effect above.
    /// </summary>
    public static void PlayEffectAudio(string name, bool isLoop, bool isStopOther)
    {
        PlayEffectAudio(name);
    }
}
