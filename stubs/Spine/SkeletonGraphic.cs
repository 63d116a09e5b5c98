using System;

namespace Spine.Unity
{
    public class SkeletonGraphic : UnityEngine.UI.MaskableGraphic
    {
        public AnimationState AnimationState { get { throw new NotImplementedException(); } }
    }
}
