// Stand-in for the Spine runtime's AnimationState: plays animations on tracks over time and raises their events and completions.
using System;
using System.Collections.Generic;

namespace Spine
{
    public class AnimationState
    {
        // Frame times add up in float, so 50 steps of 0.02 may fall just short of 1 second.
        private const float c_timeTolerance = 1e-4f;

        private readonly Func<string, Animation> m_findAnimation;
        private readonly List<TrackEntry> m_tracks = new List<TrackEntry>();

        public event AnimationState.CompleteDelegate Complete;
        public event AnimationState.EventDelegate Event;

        internal AnimationState(Func<string, Animation> findAnimation)
        {
            m_findAnimation = findAnimation;
        }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            TrackEntry entry = new TrackEntry(FindAnimation(animationName), loop, 0f);
            SetCurrent(trackIndex, entry);
            return entry;
        }

        /// <summary>
        /// Queues after the last entry; a delay of 0 or less is added to its duration, so it follows its end.
        /// </summary>
        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            TrackEntry last = GetCurrent(trackIndex);
            if (last == null)
            {
                return SetAnimation(trackIndex, animationName, loop);
            }
            while (last.m_next != null)
            {
                last = last.m_next;
            }
            if (delay <= 0f)
            {
                // No mixing here: the new entry starts at the previous animation's duration plus
                // delay, whereas Spine also subtracts the mix duration.
                delay += last.Animation.m_duration;
            }
            TrackEntry entry = new TrackEntry(FindAnimation(animationName), loop, delay);
            last.m_next = entry;
            return entry;
        }

        public void ClearTrack(int trackIndex)
        {
            if (trackIndex < m_tracks.Count)
            {
                // Nothing is raised when the track clears, whereas Spine's ClearTrack raises End
                // for the cleared entry.
                m_tracks[trackIndex] = null;
            }
        }

        public TrackEntry GetCurrent(int trackIndex)
        {
            return trackIndex < m_tracks.Count ? m_tracks[trackIndex] : null;
        }

        /// <summary>
        /// Events and completions are raised here as time advances; Spine only raises them when the
        /// state is applied to a skeleton.
        /// </summary>
        internal void Update(float deltaTime)
        {
            for (int trackIndex = 0; trackIndex < m_tracks.Count; trackIndex++)
            {
                TrackEntry entry = m_tracks[trackIndex];
                if (entry == null)
                {
                    continue;
                }
                float lastTime = entry.m_time;
                entry.m_time += deltaTime;
                Raise(trackIndex, entry, lastTime);

                TrackEntry next = entry.m_next;
                if (m_tracks[trackIndex] == entry && next != null && entry.m_time + c_timeTolerance >= next.m_delay)
                {
                    m_tracks[trackIndex] = next;
                    next.m_time = System.Math.Max(0f, entry.m_time - next.m_delay);
                    Raise(trackIndex, next, 0f);
                }
            }
        }

        private Animation FindAnimation(string animationName)
        {
            Animation animation = m_findAnimation(animationName);
            if (animation == null)
            {
                throw new ArgumentException("Animation not found: " + animationName);
            }
            return animation;
        }

        private void SetCurrent(int trackIndex, TrackEntry entry)
        {
            while (m_tracks.Count <= trackIndex)
            {
                m_tracks.Add(null);
            }
            m_tracks[trackIndex] = entry;
        }

        /// <summary>
        /// A non-looping animation completes once and then holds its last pose.
        /// </summary>
        private void Raise(int trackIndex, TrackEntry entry, float lastTime)
        {
            float time = entry.m_time + c_timeTolerance;
            if (entry.m_started)
            {
                lastTime += c_timeTolerance;
            }
            entry.m_started = true;
            float duration = entry.Animation.m_duration;
            bool loop = entry.m_loop && duration > 0f;
            int firstLoop = loop ? (int)(lastTime / duration) : 0;
            int lastLoop = loop ? (int)(time / duration) : 0;
            for (int loopIndex = firstLoop; loopIndex <= lastLoop; loopIndex++)
            {
                float offset = loopIndex * duration;
                foreach (Event e in entry.Animation.m_events)
                {
                    float eventTime = offset + e.Time;
                    if (eventTime >= lastTime && eventTime < time && e.Time <= duration)
                    {
                        if (Event != null)
                        {
                            Event(this, trackIndex, e);
                        }
                        if (m_tracks[trackIndex] != entry)
                        {
                            return;
                        }
                    }
                }
                bool completed = loop ? loopIndex < lastLoop : !entry.m_completed && time >= duration;
                if (completed)
                {
                    entry.m_completed = true;
                    if (Complete != null)
                    {
                        Complete(this, trackIndex, loop ? loopIndex + 1 : 1);
                    }
                    if (m_tracks[trackIndex] != entry)
                    {
                        return;
                    }
                }
            }
        }

        public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);

        public delegate void EventDelegate(AnimationState state, int trackIndex, Event e);
    }
}
