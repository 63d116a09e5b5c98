using System;

namespace UnityEngine
{
    public class StateMachineBehaviour : UnityEngine.ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { throw new NotImplementedException(); }
    }
}
