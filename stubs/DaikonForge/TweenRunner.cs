// Stand-in for DaikonForge Tween's tween manager: a hidden object, made on demand, that moves every playing tween once a frame.
using System.Collections.Generic;
using UnityEngine;

namespace DaikonForge.Tween
{
    internal class TweenRunner : MonoBehaviour
    {
        private static TweenRunner s_instance;

        private readonly List<TweenBase> m_playing = new List<TweenBase>();

        internal static void Add(TweenBase tween)
        {
            if (s_instance == null)
            {
                GameObject runnerObject = new GameObject("DaikonForge.TweenRunner");
                DontDestroyOnLoad(runnerObject);
                s_instance = runnerObject.AddComponent<TweenRunner>();
            }
            if (!s_instance.m_playing.Contains(tween))
            {
                s_instance.m_playing.Add(tween);
            }
        }

        internal static void Remove(TweenBase tween)
        {
            if (s_instance != null)
            {
                s_instance.m_playing.Remove(tween);
            }
        }

        private void Update()
        {
            foreach (TweenBase tween in m_playing.ToArray())
            {
                // A callback earlier in this frame may have stopped or released it.
                if (!m_playing.Contains(tween))
                {
                    continue;
                }
                float deltaTime = tween.m_updateType == TweenUpdateType.TimeScaleIndependent ? Time.unscaledDeltaTime : Time.deltaTime;
                if (tween.Advance(deltaTime) < 0f)
                {
                    continue;
                }
                m_playing.Remove(tween);
                tween.m_isPlaying = false;
                tween.Complete();
                // OnCompleted may have played it again.
                if (tween.m_autoCleanup && !tween.m_isPlaying)
                {
                    tween.Release();
                }
            }
        }
    }
}
