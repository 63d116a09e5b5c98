using System;

public class AudioController : SingletonMonoBehaviour<AudioController>
{
    public float musicCrossFadeTime;
    public static AudioItem GetAudioItem(string audioID) { throw new NotImplementedException(); }
    public static AudioObject GetCurrentMusic() { throw new NotImplementedException(); }
    public static AudioObject Play(string audioID) { throw new NotImplementedException(); }
    public static AudioObject PlayMusic(string audioID) { throw new NotImplementedException(); }
    public static AudioObject PlayMusic(string audioID, float volume, float delay, float startTime) { throw new NotImplementedException(); }
    public static bool Stop(string audioID) { throw new NotImplementedException(); }
    public static bool StopMusic(float fadeOut) { throw new NotImplementedException(); }
}
