// Stand-in for ClockStone Audio Toolkit's AudioObject: one sound playing; its clip is blank, so a sound ends after its delay (music loops), when stopped, or after a fade-out.
using UnityEngine;

public class AudioObject : UnityEngine.MonoBehaviour
{
    internal string m_audioID;
    private AudioController m_controller;
    private float m_delay;
    private bool m_loop;
    private float m_fadeOutLeft = -1f;

    internal void Init(AudioController controller, string audioID, float delay, bool loop)
    {
        m_controller = controller;
        m_audioID = audioID;
        m_delay = delay;
        m_loop = loop;
    }

    public void FadeOut(float fadeOutLength)
    {
        if (m_controller == null || m_fadeOutLeft >= 0f)
        {
            return;
        }
        Debug.Log("AudioController: fade out " + m_audioID + " over " + fadeOutLength + " s");
        m_controller.Ended(this);
        // Volume is not lowered here before the sound ends; the toolkit fades it over this time.
        m_fadeOutLeft = fadeOutLength;
        if (fadeOutLength <= 0f)
        {
            End();
        }
    }

    internal void Stop()
    {
        if (m_controller != null)
        {
            m_controller.Ended(this);
            End();
        }
    }

    private void End()
    {
        if (m_controller != null)
        {
            m_controller = null;
            Destroy(gameObject);
        }
    }

    private void Update()
    {
        float deltaTime = Time.unscaledDeltaTime;
        if (m_fadeOutLeft >= 0f)
        {
            m_fadeOutLeft -= deltaTime;
            if (m_fadeOutLeft <= 0f)
            {
                End();
            }
            return;
        }
        if (m_delay > 0f)
        {
            m_delay -= deltaTime;
            return;
        }
        if (!m_loop)
        {
            Stop();
        }
    }
}
