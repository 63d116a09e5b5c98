// Stand-in for the Unity engine's StateMachineBehaviour: a script on an animator state, told when the state is entered.
namespace UnityEngine
{
    public class StateMachineBehaviour : UnityEngine.ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }
}
