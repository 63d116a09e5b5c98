using System;

namespace UnityEngine
{
    public class Transform : UnityEngine.Component
    {
        public int childCount { get { throw new NotImplementedException(); } }
        public Vector3 localPosition { get { throw new NotImplementedException(); } set { } }
        public Vector3 localScale { get { throw new NotImplementedException(); } set { } }
        public Matrix4x4 localToWorldMatrix { get { throw new NotImplementedException(); } }
        public Transform parent { get { throw new NotImplementedException(); } set { } }
        public Vector3 position { get { throw new NotImplementedException(); } set { } }
        public Quaternion rotation { get { throw new NotImplementedException(); } set { } }
        public Transform Find(string name) { throw new NotImplementedException(); }
        public Transform GetChild(int index) { throw new NotImplementedException(); }
        public int GetSiblingIndex() { throw new NotImplementedException(); }
        public void SetAsFirstSibling() { throw new NotImplementedException(); }
        public void SetAsLastSibling() { throw new NotImplementedException(); }
        public void SetParent(Transform parent) { throw new NotImplementedException(); }
        public void SetParent(Transform parent, bool worldPositionStays) { throw new NotImplementedException(); }
        public void SetSiblingIndex(int index) { throw new NotImplementedException(); }
        public Vector3 TransformPoint(Vector3 position) { throw new NotImplementedException(); }
    }
}
