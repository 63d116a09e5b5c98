// Stand-in for the Unity engine's AudioClip: a sound's length in samples at its frequency (the sound itself is not kept).
namespace UnityEngine
{
    public sealed class AudioClip : UnityEngine.Object
    {
        private int m_samples;
        private int m_frequency;

        private AudioClip()
        {
        }

        public float length
        {
            get { return m_frequency > 0 ? (float)m_samples / m_frequency : 0f; }
        }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            AudioClip clip = new AudioClip();
            clip.name = name;
            clip.m_samples = lengthSamples;
            clip.m_frequency = frequency;
            return clip;
        }
    }
}
