/*
 * Counts elapsed scaled or unscaled time toward a duration. Start registers the timer with a
 * hidden Ticker component that is kept across scene loads. Each frame the Ticker ticks every
 * running timer and drops from its list any timer that is no longer running, so a stopped timer
 * costs nothing until Start adds it again. Elapsed time carries over through Stop and Start; only
 * Reset clears it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Mercury.Helper
{
    /// <summary>
    /// Stop pauses, Start goes on; on reaching duration it stops and raises onComplete once.
    /// </summary>
    public class Timer
    {
        public enum UpdateType
        {
            Scaled,
            Unscaled,
        }

        private class Ticker : HiddenSingleton<Ticker>
        {
            public List<Timer> timers = new List<Timer>();

            private void Awake()
            {
                DontDestroyOnLoad(gameObject);
            }

            private void Update()
            {
                // Looping over a copy lets onComplete handlers start or stop timers during the
                // loop. A timer dropped here still keeps its m_elapsed value.
                foreach (Timer timer in timers.ToArray())
                {
                    if (timer.m_running)
                    {
                        timer.Tick();
                    }
                    if (!timer.m_running)
                    {
                        timers.Remove(timer);
                    }
                }
            }
        }

        private float m_duration;
        private float m_elapsed;
        private bool m_running;
        private UpdateType m_updateType;

        public event Action onComplete;

        public Timer(float duration) : this(duration, false, UpdateType.Scaled)
        {
        }

        public Timer(float duration, bool autoStart, UpdateType updateType)
        {
            m_duration = duration;
            m_updateType = updateType;
            if (autoStart)
            {
                Start();
            }
        }

        public float NormalizedTime
        {
            // A zero or negative duration reads as complete. Example: 1.5 of 3 seconds gives 0.5,
            // and any overshoot is clamped to 1.
            get { return m_duration > 0f ? Mathf.Clamp01(m_elapsed / m_duration) : 1f; }
        }

        public void Start()
        {
            if (!m_running)
            {
                m_running = true;
                List<Timer> timers = Ticker.Instance.timers;
                if (!timers.Contains(this))
                {
                    timers.Add(this);
                }
            }
        }

        public void Stop()
        {
            m_running = false;
        }

        public void Reset()
        {
            m_elapsed = 0f;
        }

        private void Tick()
        {
            m_elapsed += m_updateType == UpdateType.Unscaled ? Time.unscaledDeltaTime : Time.deltaTime;
            // A completed timer keeps m_elapsed at or past its duration, so calling Start without
            // Reset completes it again on the next tick.
            if (m_elapsed >= m_duration)
            {
                m_running = false;
                if (onComplete != null)
                {
                    onComplete();
                }
            }
        }
    }
}
