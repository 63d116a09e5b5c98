using System;

namespace Spine
{
    public class AnimationState
    {
        public event AnimationState.CompleteDelegate Complete;
        public event AnimationState.EventDelegate Event;
        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay) { throw new NotImplementedException(); }
        public void ClearTrack(int trackIndex) { throw new NotImplementedException(); }
        public TrackEntry GetCurrent(int trackIndex) { throw new NotImplementedException(); }
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop) { throw new NotImplementedException(); }

        public delegate void CompleteDelegate(AnimationState state, int trackIndex, int loopCount);

        public delegate void EventDelegate(AnimationState state, int trackIndex, Event e);
    }
}
