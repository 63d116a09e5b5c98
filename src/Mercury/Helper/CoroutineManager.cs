/*
 * Runs delayed actions as coroutines on a hidden component that is kept across scene loads, so
 * callers need no MonoBehaviour of their own.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Mercury.Helper
{
    public class CoroutineManager : HiddenSingleton<CoroutineManager>
    {
        private void Awake()
        {
            DontDestroyOnLoad(gameObject);
        }

        /// <summary>
        /// Waits in scaled (game) time.
        /// </summary>
        public static void WaitAndDo(float delay, Action action)
        {
            Instance.StartCoroutine(WaitAndDoCoroutine(delay, action));
        }

        private static IEnumerator WaitAndDoCoroutine(float delay, Action action)
        {
            // If the component's GameObject is destroyed before the wait ends, the action never
            // runs.
            yield return new WaitForSeconds(delay);
            action();
        }
    }
}
