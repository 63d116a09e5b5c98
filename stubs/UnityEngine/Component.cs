// Stand-in for the Unity engine's Component: the link to its GameObject and the component lookups it forwards there.
using System;

namespace UnityEngine
{
    public class Component : UnityEngine.Object
    {
        [NonSerialized]
        internal GameObject m_gameObject;
        [NonSerialized]
        internal bool m_awoken;
        [NonSerialized]
        internal bool m_enableSent;
        [NonSerialized]
        internal bool m_started;

        /// <summary>
        /// The stored GameObject is returned with no check for destruction; Unity throws
        /// MissingReferenceException once the component is destroyed.
        /// </summary>
        public GameObject gameObject
        {
            get { return m_gameObject; }
        }

        public Transform transform
        {
            get { return m_gameObject.m_transform; }
        }

        public override string name
        {
            get { return m_gameObject.name; }
            set { m_gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return m_gameObject.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return m_gameObject.GetComponents<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return m_gameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return m_gameObject.GetComponentsInChildren<T>(false);
        }

        public T GetComponentInParent<T>()
        {
            return m_gameObject.GetComponentInParent<T>();
        }
    }
}
