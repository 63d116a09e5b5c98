// Stand-in for the Unity engine's MonoBehaviour: the base of scripts, with coroutines.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : UnityEngine.Behaviour
    {
        /// <summary>
        /// Runs the routine at once up to its first yield; an inactive GameObject cannot start one.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.IsLive)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine coroutine = new Coroutine(this, routine);
            PlayerLoop.AddCoroutine(coroutine);
            coroutine.MoveNext();
            return coroutine;
        }
    }
}
