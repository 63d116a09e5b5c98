// Stand-in for spine-unity's SkeletonGraphic: a UI graphic that plays its skeleton's animations each frame.
using System.Collections.Generic;
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonGraphic : UnityEngine.UI.MaskableGraphic
    {
        private readonly Dictionary<string, Animation> m_animations = new Dictionary<string, Animation>();
        private AnimationState m_animationState;

        public string startingAnimation;
        public bool startingLoop;

        public AnimationState AnimationState
        {
            get
            {
                if (m_animationState == null)
                {
                    m_animationState = new AnimationState(FindAnimation);
                }
                return m_animationState;
            }
        }

        /// <summary>
        /// Stand-in extra: the skeleton data is art that is not here.
        /// </summary>
        public void DefineAnimation(string animationName, float duration, params Spine.Event[] events)
        {
            Spine.Event[] sortedEvents = (Spine.Event[])events.Clone();
            System.Array.Sort(sortedEvents, (a, b) => a.Time.CompareTo(b.Time));
            m_animations[animationName] = new Animation(animationName, duration, sortedEvents);
        }

        private Animation FindAnimation(string animationName)
        {
            Animation animation;
            m_animations.TryGetValue(animationName, out animation);
            return animation;
        }

        protected override void Awake()
        {
            base.Awake();
            if (!string.IsNullOrEmpty(startingAnimation))
            {
                AnimationState.SetAnimation(0, startingAnimation, startingLoop);
            }
        }

        private void Update()
        {
            // Only time advances here; nothing is applied to a skeleton or drawn, unlike
            // spine-unity, which updates and renders the mesh each frame.
            AnimationState.Update(Time.deltaTime);
        }
    }
}
