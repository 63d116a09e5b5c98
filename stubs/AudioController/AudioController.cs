// Stand-in for ClockStone Audio Toolkit's AudioController: plays sound effects and music by audio ID (the clips are blank), and logs what plays and stops.
using System.Collections.Generic;
using UnityEngine;

public class AudioController : SingletonMonoBehaviour<AudioController>
{
    private const int c_sampleRate = 44100;

    public float musicCrossFadeTime;

    private readonly List<AudioObject> m_playing = new List<AudioObject>();
    private AudioObject m_currentMusic;

    /// <summary>
    /// The clips are art that is not here: every item has one blank clip (length 0).
    /// </summary>
    public static AudioItem GetAudioItem(string audioID)
    {
        AudioSubItem subItem = new AudioSubItem();
        subItem.Clip = AudioClip.Create(audioID, 0, 1, c_sampleRate, false);
        AudioItem item = new AudioItem();
        item.subItems = new AudioSubItem[] { subItem };
        return item;
    }

    public static AudioObject Play(string audioID)
    {
        Debug.Log("AudioController: play " + audioID);
        return Instance.StartAudio(audioID, 0f, false);
    }

    public static AudioObject PlayMusic(string audioID)
    {
        return PlayMusic(audioID, 1f, 0f, 0f);
    }

    public static AudioObject PlayMusic(string audioID, float volume, float delay, float startTime)
    {
        // volume and startTime are only logged; the toolkit plays the music at that volume from
        // that time.
        Debug.Log("AudioController: play music " + audioID + " (volume " + volume + ", delay " + delay + " s, from " + startTime + " s)");
        AudioController controller = Instance;
        if (controller.m_currentMusic != null)
        {
            controller.m_currentMusic.FadeOut(controller.musicCrossFadeTime);
        }
        controller.m_currentMusic = controller.StartAudio(audioID, delay, true);
        return controller.m_currentMusic;
    }

    public static AudioObject GetCurrentMusic()
    {
        return Instance.m_currentMusic;
    }

    public static bool Stop(string audioID)
    {
        Debug.Log("AudioController: stop " + audioID);
        bool stopped = false;
        foreach (AudioObject audioObject in Instance.m_playing.ToArray())
        {
            if (audioObject.m_audioID == audioID)
            {
                audioObject.Stop();
                stopped = true;
            }
        }
        return stopped;
    }

    public static bool StopMusic(float fadeOut)
    {
        AudioController controller = Instance;
        if (controller.m_currentMusic == null)
        {
            return false;
        }
        controller.m_currentMusic.FadeOut(fadeOut);
        return true;
    }

    internal void Ended(AudioObject audioObject)
    {
        m_playing.Remove(audioObject);
        if (m_currentMusic == audioObject)
        {
            m_currentMusic = null;
        }
    }

    private AudioObject StartAudio(string audioID, float delay, bool loop)
    {
        GameObject audioGameObject = new GameObject("AudioObject " + audioID);
        audioGameObject.transform.SetParent(transform);
        AudioObject audioObject = audioGameObject.AddComponent<AudioObject>();
        audioObject.Init(this, audioID, delay, loop);
        m_playing.Add(audioObject);
        return audioObject;
    }
}
