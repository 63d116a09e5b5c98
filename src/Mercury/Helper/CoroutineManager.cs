using System;
using System.Collections;
using UnityEngine;

namespace Mercury.Helper
{
    /// <summary>
    /// Runs coroutines for code that has no MonoBehaviour of its own, on a hidden object that
    /// survives scene loads.
    /// </summary>
    public class CoroutineManager : HiddenSingleton<CoroutineManager>
    {
        private void Awake()
        {
            DontDestroyOnLoad(gameObject);
        }

        /// <summary>
        /// Runs action once `delay` seconds of scaled (game) time have passed, as WaitForSeconds
        /// counts them.
        /// </summary>
        public static void WaitAndDo(float delay, Action action)
        {
            Instance.StartCoroutine(WaitAndDoCoroutine(delay, action));
        }

        private static IEnumerator WaitAndDoCoroutine(float delay, Action action)
        {
            yield return new WaitForSeconds(delay);
            action();
        }
    }
}
