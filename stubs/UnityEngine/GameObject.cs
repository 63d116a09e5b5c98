using System;

namespace UnityEngine
{
    public sealed class GameObject : UnityEngine.Object
    {
        public GameObject(string name) { throw new NotImplementedException(); }
        public bool activeInHierarchy { get { throw new NotImplementedException(); } }
        public int layer { get { throw new NotImplementedException(); } set { } }
        public Transform transform { get { throw new NotImplementedException(); } }
        public T AddComponent<T>() where T : Component { throw new NotImplementedException(); }
        public T GetComponent<T>() { throw new NotImplementedException(); }
        public void SetActive(bool value) { throw new NotImplementedException(); }
    }
}
