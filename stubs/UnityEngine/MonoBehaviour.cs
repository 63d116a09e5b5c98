using System;
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : UnityEngine.Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { throw new NotImplementedException(); }
    }
}
